/*
 * Checks the ambient sound manager and several self-running audio components by driving the engine
 * clock and counting prefab clones or reading source settings. The first test moves a player in
 * and out of one trigger zone. Between visits it changes the zone id and the hell handler's
 * circle, so each visit is expected to spawn a different prefab. The second test lets timed
 * destroyers expire, lets the bird handler fire one-shots, and lets the theme fade in and then
 * slide its pitch down. State carries from each Engine.Run to the next, so the order of steps
 * matters.
 */
using UnityEngine;
using Xunit;

public class SoundTests : Host {
    [Fact]
    public void ZonesSpawnTheirSoundByCircleAndDropItOnLeaving() {
        var sfx = Wire(Add<_sfx_manager>());
        var hell = sfx._script_hell_handler;
        // Starting with no zone sound means the null check after the zone 4 visit reflects that
        // visit alone.
        sfx._zone_tr = null;
        sfx._pivots = new[] { new GameObject("p0").transform, new GameObject("p1").transform };
        GameObject window = sfx._window_ambient_prefab = Sound("window"), low = sfx._window_ambient_prefab_low = Sound("low");
        GameObject rain = sfx._window_rain_ambient_prefab = Sound("rain"), radio = sfx._radio_prefab = Sound("radio");
        GameObject ufo = sfx._radio_ufo_prefab = Sound("ufo"), bulb = sfx._sfx_mini_cor_bulb = Sound("bulb");
        var zone = Trigger<_sfx_trigger>(Vector3.zero);
        zone._sfx_maanger_script = sfx;
        var player = Player(new Vector3(0, 0, 5));
        // Sets the zone id and circle before moving the player onto the zone at the origin, then
        // runs 0.1 s so entry is handled with both values in place.
        void Visit(int id, int circle) {
            zone._my_zone = id;
            hell._circles = circle;
            player.position = Vector3.zero;
            Engine.Run(0.1f);
        }
        // z = 5 is outside the zone at the origin, so this run lets exit handling drop the spawned
        // sound.
        void Leave() { player.position = new Vector3(0, 0, 5); Engine.Run(0.1f); }
        Visit(2, 0);
        Assert.True(sfx._in_zone && sfx._zone_active == 2);
        Assert.Single(Clones(window));
        // While _birds_urusai is raised for 1 s, the zone sound's pitch should fall below 0.9 and
        // the static noise below 0.95. The flag is lowered before leaving so later visits start
        // unaffected.
        hell._birds_urusai = true;
        Engine.Run(1);
        Assert.True(sfx._zone_tr.GetComponent<AudioSource>().pitch < 0.9f && sfx._static_noise.pitch < 0.95f);
        hell._birds_urusai = false;
        Leave();
        Assert.False(sfx._in_zone || sfx._zone_active != 0);
        Assert.Empty(Clones(window));
        // Circle 1 in zone 2 expects the low window prefab. Circle 3 with _rain at 1 expects the
        // rain prefab.
        Visit(2, 1);
        Assert.Single(Clones(low));
        Leave();
        sfx._rain = 1;
        Visit(2, 3);
        Assert.Single(Clones(rain));
        // Raising _rain_stop removes the rain clone while the player is still inside the zone.
        sfx._rain_stop = true;
        Engine.Run(0.1f);
        Assert.Empty(Clones(rain));
        Leave();
        // Zone 4 spawns nothing on entry. Only after _radio_awake is set does a radio clone
        // appear, under the radio pivot.
        Visit(4, 3);
        Assert.True(sfx._zone_tr == null);
        sfx._radio_awake = true;
        Engine.Run(0.1f);
        Assert.Same(sfx._radio_pivot, Assert.Single(Clones(radio)).transform.parent);
        Leave();
        // With _radio_ufo set, the same zone 4 visit is expected to spawn one ufo clone.
        sfx._radio_ufo = true;
        Visit(4, 3);
        Assert.Single(Clones(ufo));
        Leave();
        // Zone id 99 at circle 0 is expected to spawn one bulb clone.
        Visit(99, 0);
        Assert.Single(Clones(bulb));
    }

    [Fact]
    public void ThemeFadesInFlatThenSlidesDownAndSoundsEnd() {
        var sfx = Wire(Add<_sfx_manager>());
        sfx._zone_tr = null;
        sfx._ost_1 = true;
        var theme = sfx._ost_1_prefab = Sound("theme");
        var source = theme.GetComponent<AudioSource>();
        // The theme starts at half volume and pitch and fully 3D, so the later checks show it
        // rising to volume 1, pitch near 1 and blend near 0.
        source.volume = source.pitch = 0.5f;
        source.spatialBlend = 1;
        sfx._pitch_smooth = sfx._3d_2d_smooth = 2;
        var plain = Add<_audio_destroyer>();
        var plainSound = plain.gameObject.AddComponent<AudioSource>();
        // The 0.5 s clip outlives the 0.4 s run and is gone by 0.7 s.
        plainSound.clip = new AudioClip("plain", 0.5f);
        var late = Add<_audio_destroyer>();
        late.gameObject.AddComponent<AudioSource>().clip = new AudioClip("late", 0.2f);
        // A 0.2 s clip plus a 1 s delay keeps this one alive at 0.7 s, and it is gone by 1.2 s.
        late._delay = true;
        late._delay_val = 1;
        var timed = Add<_audio_destroyer>();
        var timedSound = timed.gameObject.AddComponent<AudioSource>();
        timedSound.clip = new AudioClip("timed", 0.2f);
        // The clip loops, so removal by 1.2 s comes from the 1 s timer limit rather than the clip
        // length.
        timedSound.loop = timed._timer_enabled = true;
        timed._timer_limit = 1;
        var birds = Add<_birds_handler>();
        birds._audio_source = birds.gameObject.AddComponent<AudioSource>();
        // Nine volumes, indices 0 to 8. The first one-shot is the glass hit at _volume[1], and
        // over the full run the one-shots match _volume[1..] in order.
        birds._volume = new[] { 0, 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f };
        birds._timer = 1;
        var test = Add<AudioSource>().gameObject.AddComponent<_TEST>();
        test._sfx = new AudioClip("test", 0.5f);
        test._add = true;
        Engine.Run(0.4f);
        Assert.True(plain != null && timed != null);
        Engine.Run(0.3f);
        Assert.True(plain == null && late != null && timed != null);
        Engine.Run(0.5f);
        Assert.True(timed == null && late == null);
        Assert.Equal((birds._sfx_birds_glass_hit, 0.1f), Assert.Single(birds._audio_source.oneShots));
        Engine.Run(3);
        // After about 4.2 s the single theme clone sits under the OST pivot at full volume.
        Assert.Same(sfx._ost_sfx_pivot, Assert.Single(Clones(theme)).transform.parent);
        Assert.True(sfx._ost_tr.volume == 1 && sfx._ost_tr.pitch > 0.95f && sfx._ost_tr.spatialBlend < 0.05f);
        Assert.True(test._audio.isPlaying && test._audio.loop && test._audio.clip == test._sfx);
        // Over 30 s, _ost_1_pitch drives the theme pitch below 0.01 without spawning a second
        // clone.
        sfx._ost_1_pitch = true;
        Engine.Run(30);
        Assert.True(sfx._ost_tr.pitch < 0.01f);
        Assert.Single(Clones(theme));
        Assert.Equal(birds._volume[1..], birds._audio_source.oneShots.ConvertAll(s => s.volume));
    }
}
