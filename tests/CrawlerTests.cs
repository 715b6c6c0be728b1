/*
 * Checks the crawling figure and its triggers. The figure steps back only while a raycast behind
 * it finds nothing, plays a step clip, and in berserk mode catches the player and hands off to the
 * pre-screamer. The triggers switch crawling on, count time near the radio, sense the player and
 * end the demo. Player bodies move by velocities set between timed runs.
 */
using UnityEngine;
using Xunit;

public class CrawlerTests : Host {
    [Fact]
    public void CrawlerStepsOnlyWhileNothingIsBehindAndCatchesThePlayer() {
        var ai = Add<_lisa_crawling_ai>();
        ai._crawl = true;
        ai._player = Player().transform;
        var wall = Add<BoxCollider>(new Vector3(0, 0, -1.5f));
        // Mask 1 selects layer 0, where the wall sits 1.5 units behind the figure, so the back
        // raycast hits it.
        ai._layer_mask = 1;
        ai._back = new GameObject("back").transform;
        ai._back.localPosition = new Vector3(0, 0, -1);
        ai._sfx = new[] { new AudioClip("crawl", 0.2f) };
        ai._prefab_audiosource = Sound("step", 0.2f);
        ai._prefab_audiosource.AddComponent<_audio_destroyer>();
        ai._script_pre_screamer = Add<_pre_screamer>();
        ai._script_pre_screamer.enabled = false;
        Engine.Run(4);
        Assert.True(ai._raycast);
        Assert.Equal(-1, ai._back.localPosition.z);
        Object.Destroy(wall.gameObject);
        while (ai._back.localPosition.z == -1) Engine.Frame();
        Assert.True(ai._audiosource.isPlaying && ai._audiosource.clip == ai._sfx[0]);
        ai._berserk = true;
        Engine.Run(8);
        Assert.True(ai._caught && ai._script_pre_screamer._pre_kill);
        // When caught, the back marker has moved from -1 to -0.1 and the reset timer is 0.5.
        Assert.Equal(-0.1f, ai._back.localPosition.z, 3);
        Assert.Equal(0.5f, ai._timer_reset);
    }

    [Fact]
    public void CrawlTriggersToggleCountAndSenseTheWall() {
        var hell = Add<_hell_handler>();
        var ai = Add<_lisa_crawling_ai>();
        hell.enabled = ai.enabled = false;
        var crawl = Trigger<_trigger_crawl>(new Vector3(0, 0, 2));
        crawl._script_lisa_crawling_ai = ai;
        crawl._max = 2;
        crawl._destroy = true;
        var time = Trigger<_trigger_time>(new Vector3(0, 0, 5));
        time._script_hell_handler = hell;
        time._scirpt_lisa_crawling_ai = ai;
        time._limit = 2;
        var sensor = Add<_crawl_raycast>(new Vector3(0, 0, 7));
        // Mask 1 << 8 selects only layer 8, which the player is moved to.
        sensor._mask = 1 << 8;
        var player = Player();
        player.gameObject.layer = 8;
        player.velocity = new Vector3(0, 0, 2);
        Engine.Run(2);
        Assert.True(ai._crawl);
        // Moving at 2 the player reaches the crawl trigger at z 2 after about 1 s, which starts
        // the crawl and raises _max from 2 to 6.
        Assert.Equal(6, crawl._max);
        Engine.Run(0.5f);
        player.velocity = Vector3.zero;
        Engine.Run(0.5f);
        // After 2.5 s at speed 2 the player is at z 5, inside the time trigger, and the sensor at
        // z 7 sees it.
        Assert.True(hell._radio_ufo && time._timer > 0);
        Assert.True(sensor._bool);
        player.velocity = new Vector3(0, 0, -4);
        Engine.Run(0.5f);
        // Backing off at -4 for 0.5 s puts the player at z 3, out of the trigger, and the timer
        // resets to 0.
        Assert.Equal(0, time._timer);
        Assert.False(sensor._bool);
        player.velocity = new Vector3(0, 0, 4);
        Engine.Run(0.5f);
        player.velocity = Vector3.zero;
        Engine.Run(2.5f);
        // After returning to z 5, the 2.5 s stay passes the limit of 2, which ends the demo, makes
        // the figure berserk and destroys the time trigger.
        Assert.True(hell._demo_end && ai._berserk);
        Assert.True(time == null);
    }
}
