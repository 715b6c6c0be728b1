/*
 * Runs the hell handler through the scripted stages of circles two and three. Each test writes
 * _circles, _in_circle and _in_loop directly, then checks which objects, scripts, sounds and flags
 * each stage switches. xUnit builds a new instance per test, so each test gets its own handler
 * from the constructor. The stage counters rise in order, and each write is followed by a frame or
 * a timed run before its asserts, so later checks rely on the earlier stages having already acted.
 */
using UnityEngine;
using Xunit;

public class CircleTests : Host {
    readonly _hell_handler hell;

    public CircleTests() {
        hell = Add<_hell_handler>();
        hell._light_4 = Add<Light>();
        hell._light_4.gameObject.AddComponent<_light_darkness>();
        hell._door_hits_audio_prefab = Sound("knock", 0.5f);
        hell._light_4_sfx_prefab = Sound("buzz", 0.1f);
        // Both short prefabs get _audio_destroyer before any clone is made, so the clones made
        // later carry it too.
        foreach (var prefab in new[] { hell._door_hits_audio_prefab, hell._light_4_sfx_prefab }) prefab.AddComponent<_audio_destroyer>();
        hell._sfx_crying_prefab = Sound("crying");
        hell._sfx_dog_prefab = Sound("dog");
        hell._lisa_sobbing_prefab = Sound("sobbing");
        // The tint script gets a five-entry array of default colors.
        Wire(Wire(hell)._script_ball_random_tint)._tints = new Color[5];
        hell._lisa_sobbing = hell._light_4_sfx = null;
        // These scripts start disabled so the asserts below can show which stage turns each one
        // on.
        foreach (var b in new Behaviour[] { hell._script_flashlight_noise, hell._script_light0_light_darkness, hell._script_exit_light_darkness,
                                             hell._script_falling_letters, hell._script_ball_impact, hell._script_alarm_logic }) b.enabled = false;
    }

    [Fact]
    public void CircleTwoRunsFromTheLockedBedroomToTheOpenGap() {
        hell._circles = 2;
        Engine.Frame();
        Assert.False(hell._bedroom.activeSelf || hell._tabacco_smoke.activeSelf);
        // On its first frame, circle two hides the bedroom and smoke, locks the gap door and arms
        // the locked-door trigger.
        Assert.True(hell._buzz_destroy == null && hell._script_gap_handler._door_locked && hell._script_locked_door_handler._script_trigger);
        hell._ball_pivot.position = new Vector3(0, 0, 6);
        hell._in_circle = 1;
        Engine.Frame();
        // At in_circle 1, sprinting is enabled and tip 2 is shown.
        Assert.True(hell._script_move_handler._can_sprint && hell._script_tips_handler._tip_show && hell._11_trigger.activeSelf);
        Assert.Equal(2, hell._script_tips_handler._tip_id);
        hell._transform_ball.position = Vector3.zero;
        Engine.Frame();
        // At this stage the handler leaves the ball where it is placed.
        Assert.Equal(Vector3.zero, hell._transform_ball.position);
        hell._in_circle = 3;
        hell._time_trigger = hell._script_vision_handler._zoom = true;
        hell._ball.transform.position = new Vector3(0, 0, 6);
        Engine.Frame();
        // With the ball six units away at in_circle 3, ground speed drops to 1 and the ball's door
        // hit starts.
        Assert.Equal(1, hell._script_move_handler._ground_speed, 3);
        Assert.True(hell._scirpt_ball_int._enabled && hell._script_emotions._seeing_ball && hell._script_ball._door_hit);
        hell._ball.transform.position = new Vector3(0, 0, 2);
        Engine.Frame();
        // Moving the ball to two units changes the ground acceleration to 0.225.
        Assert.Equal(0.225f, hell._script_move_handler._ground_acceleration);
        hell._scirpt_ball_int._input = true;
        Engine.Frame();
        hell._script_vision_handler._zoom = false;
        Assert.True(hell._scirpt_gi_skybox._darkness && hell._script_move_handler._lisa_destroy);
        // Ball input starts a delay that ends between 2.9 and 3.1 s; the two slices bracket it.
        Engine.Run(2.9f);
        Assert.False(hell._ball_stop || hell._script_flashlight_noise.enabled);
        Engine.Run(0.2f);
        Assert.True(hell._ball_stop && hell._birds_urusai && hell._fog.activeSelf && hell._door_pre_hits_triggers.activeSelf);
        Assert.True(hell._script_flashlight_noise.enabled && hell._script_light0_light_darkness.enabled && hell._script_exit_light_darkness.enabled);
        // After the stop, the ball's door hit and the first soundtrack flag are both cleared.
        Assert.False(hell._script_ball._door_hit || hell._sctipt_sfx_manager._ost_1);
        hell._in_circle = 5;
        Engine.Frame();
        // in_circle 5 makes exactly one knock sound and starts the side door hits.
        Assert.Single(Clones(hell._door_hits_audio_prefab));
        Assert.True(hell._script_falling_letters.enabled && hell._animator_side_door.GetBool("_side_door_hits"));
        hell._trigger_ball_im.SetActive(false);
        Engine.Run(1);
        // One second later the hit sequence is at state 3, the impact trigger is active again and
        // one crying sound exists.
        Assert.Equal(3, hell._door_hits_sfx_state);
        Assert.True(hell._trigger_ball_im.activeSelf);
        Assert.Single(Clones(hell._sfx_crying_prefab));
        hell._in_circle = 6;
        Engine.Run(4.5f);
        Assert.True(hell._script_ball_impact.enabled);
        Assert.Single(Clones(hell._lisa_sobbing_prefab));
        hell._in_circle = 7;
        Engine.Run(0.5f);
        // in_circle 7 advances by itself to 9 within half a second.
        Assert.Equal(9, hell._in_circle);
        Assert.Equal(0.7f, hell._light_4.intensity);
        Assert.False(hell._light_4.GetComponent<_light_darkness>().enabled);
        Assert.Equal(2, hell._checked_light_state);
        // The door gap is moved to the pre-gap pivot and unlocked, and the fog and pre-end door
        // are hidden.
        Assert.Equal(hell._pre_gap_pivot.position, hell._door_gap.transform.position);
        Assert.False(hell._script_gap_handler._door_locked || hell._pre_end_door.activeSelf || hell._fog.activeSelf);
        // By now the sobbing clone from stage 6 is gone and the dog and crying references are
        // null.
        Assert.Empty(Clones(hell._lisa_sobbing_prefab));
        Assert.True(hell._sfx_dog == null && hell.sfx_crying == null);
    }

    [Fact]
    public void CircleThreeSetsTheRoomUpLoopsTheRadioAndBreaksTheGlassOnce() {
        hell._circles = 3;
        hell._photo_piece.SetActive(false);
        hell._rain_plane.SetActive(false);
        hell._letters_passive.SetActive(false);
        hell._radio_time_trigger.SetActive(false);
        hell._trigger_door_close.SetActive(false);
        hell._active_glass.SetActive(false);
        // These objects are switched off first, so the asserts can show which ones the
        // circle-three setup turns on again.
        hell._lisa_glass_event.SetActive(false);
        Engine.Frame();
        Assert.Equal(1, hell._bas_wall.GetInt("__decal_swap"));
        // The setup frame sets the wall decal to 1, sets loop mode, shows the photo, pre-end door
        // and crawl triggers, and resets the pre-end door.
        Assert.True(hell._loop && hell._photo_piece.activeSelf && hell._pre_end_door.activeSelf && hell._crawl_triggers.activeSelf);
        Assert.False(hell._window_cell.activeSelf || hell._letters_active.activeSelf || hell._letters_passive.activeSelf);
        Assert.True(hell._door_pre_end.GetBool("_reset"));
        hell._in_circle = 1;
        Engine.Run(0.4f);
        Assert.True(hell._radio_stare_trigger.activeSelf && hell._rain_plane.activeSelf);
        Assert.True(hell._letters_passive.activeSelf && hell._script_alarm_logic.enabled && hell._paint_2.activeSelf);
        // At in_circle 1, paint 2 replaces paints 0 and 1 and the door-close trigger stays hidden.
        Assert.False(hell._paint_0.activeSelf || hell._paint_1.activeSelf || hell._trigger_door_close.activeSelf);
        hell._in_circle = 2;
        hell._in_loop = 1;
        hell._radio_enabled = true;
        Engine.Frame();
        Assert.True(hell._trigger_door_close.activeSelf && hell._radio_time_trigger.activeSelf);
        Engine.Frame();
        // One frame after the radio loop starts, the player noise object is gone but the radio
        // effect is not yet on.
        Assert.True(hell._player_noise == null);
        Assert.False(hell._sctipt_sfx_manager._radio_ufo);
        hell._in_loop = 2;
        hell._in_circle = 5;
        Engine.Frame();
        // The radio effect needs loop 2 together with in_circle 5.
        Assert.True(hell._sctipt_sfx_manager._radio_ufo);
        Assert.False(hell._event_glass_brake);
        var found = Add<_photo_found>();
        found._script_hell_handler = hell;
        found._script_stare_sender = Wire(Add<_stare_sender>());
        var photo = Wire(found)._script_stare_sender._script_stare_reciver;
        photo._cam_zoomed = photo._raycast = true;
        Engine.Run(5.1f);
        // Staring at the photo for 5.1 s breaks no glass and hides the photo; the glass waits for
        // loop 3.
        Assert.False(hell._event_glass_brake || found._photo.activeSelf);
        hell._in_loop = 3;
        Engine.Frame();
        Assert.True(hell._event_glass_brake && hell._active_glass.activeSelf && hell._lisa_glass_event.activeSelf);
        Assert.False(hell._passive_glass.activeSelf || hell._rain_plane.activeSelf);
        Assert.True(hell._sctipt_sfx_manager._rain_stop);
        hell._lisa_glass_event.SetActive(false);
        Engine.Frame();
        // Turning the glass event off and running another frame shows the setup does not turn it
        // back on.
        Assert.False(hell._lisa_glass_event.activeSelf);
    }
}
