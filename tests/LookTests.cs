/*
 * Checks the camera control at wake-up and the mouse look itself. At wake-up both look scripts are
 * removed, movement is stopped and the sound is muted. A few seconds later movement comes back,
 * one fresh look script is added to each object, and the screen starts to unfade. The mouse test
 * drives the axes and checks the eased yaw, the underwater lag and the pitch limits.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LookTests : Host {
    [Fact]
    public void WakeUpRemovesLookThenGivesOnePairBackAndUnfades() {
        var awake = Add<_awake>();
        awake._player = new GameObject("player");
        awake._cam = new GameObject("cam");
        awake._script_mouse_look = awake._player.AddComponent<_smooth_mouse>();
        awake._script_cam_mouse_look = awake._cam.AddComponent<_smooth_mouse_camera>();
        Wire(awake)._fade_tex.color = Color.black;
        // After one frame both look scripts must be destroyed and the volume must be 0.
        Engine.Frame();
        Assert.True(awake._script_mouse_look == null && awake._script_cam_mouse_look == null);
        Assert.False(awake._script_move_handler._enabled);
        Assert.Equal(0, AudioListener.volume);
        // At 1.9 s the screen is still fully black while the volume slider is already rising.
        Engine.Run(1.9f);
        Assert.Equal(1, awake._fade_tex.color.a);
        Assert.InRange(awake._volume_slider.value, 0.01f, 0.5f);
        Engine.Run(1.2f);
        // By 3.1 s exactly one of each look script has been added back, and the volume then stays
        // where it is.
        Assert.True(awake._script_move_handler._enabled && awake._added);
        Assert.Equal(1, Count<_smooth_mouse>(awake._player));
        Assert.Equal(1, Count<_smooth_mouse_camera>(awake._cam));
        Assert.True(awake._fade_tex.color.a < 1);
        float volume = awake._volume_slider.value;
        Engine.Run(1);
        Assert.Equal(volume, awake._volume_slider.value);
    }

    [Fact]
    public void MouseTurnsTheBodyAndPitchesTheCameraWithinLimits() {
        var look = new GameObject("body").AddComponent<_smooth_mouse>();
        var water = new GameObject("swimmer").AddComponent<_smooth_mouse_underwater>();
        var cam = new GameObject("cam").AddComponent<_smooth_mouse_camera>();
        cam.transform.parent = look.transform;
        Engine.Axis("Mouse X", 2);
        Engine.Run(0.5f);
        // A Mouse X of 2 for 0.5 s must give an angle above 6, with the underwater look trailing
        // it; releasing it must let the angle fall below 0.1 within 1 s.
        Assert.True(look.angle > 6);
        Assert.True(water.angle < look.angle);
        float yaw = look.transform.eulerAngles.y;
        Assert.InRange(yaw, 1, 359);
        Engine.Axis("Mouse X", 0);
        Engine.Run(1);
        Assert.True(look.angle < 0.1f);
        Engine.Axis("Mouse Y", 1);
        Engine.Run(1);
        // A pitch of 280 is the same as -80, so holding Mouse Y up clamps there. Reversing it
        // swings through 0 and stops at +80, while the child camera's yaw stays matched to the
        // body.
        Assert.Equal(280, cam.transform.localEulerAngles.x, 0);
        Engine.Axis("Mouse Y", -1);
        Engine.Run(0.2f);
        Assert.InRange(cam.transform.localEulerAngles.x, 280.5f, 359);
        Engine.Run(3);
        Assert.Equal(80, cam.transform.localEulerAngles.x, 0);
        Assert.Equal(look.transform.eulerAngles.y, cam.transform.eulerAngles.y, 1);
    }
}
