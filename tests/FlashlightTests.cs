/*
 * Covers the flashlight's whole life: a debug key that toggles it and clears the tip, the pickup
 * that moves it from the bed to the player, and the flicker at the start of the scene. The flicker
 * handler dims the noisy light, then hands control to the debug key and shows the next tip. The
 * pickup needs gaze and zoom before its key works. Each stage only runs once the flags of the
 * stage before it have been set.
 */
using UnityEngine;
using Xunit;

public class FlashlightTests : Host {
    [Fact]
    public void KeyTogglesTheLightWithOneClickAndPickupHandsTheLightOver() {
        var debug = Wire(Add<_debug_flashlight>());
        debug._keycode = KeyCode.F;
        debug._target.SetActive(false);
        debug._sfx_click = Sound("click", 0.3f);
        debug._sfx_click.AddComponent<_audio_destroyer>();
        debug._script_tips_handler._tip_show = true;
        // The first tap lights the target and hides the tip, and the second turns it off. Both
        // times the test expects exactly one live click clone, with a 0.5 s wait in between that
        // outlasts the 0.3 s clip.
        Tap(KeyCode.F);
        Assert.True(debug._target.activeSelf);
        Assert.False(debug._script_tips_handler._tip_show);
        Tap(KeyCode.F);
        Assert.False(debug._target.activeSelf);
        Assert.Single(Clones(debug._sfx_click));
        Engine.Run(0.5f);
        Tap(KeyCode.F);
        Assert.True(debug._target.activeSelf);
        Assert.Single(Clones(debug._sfx_click));

        var pickup = Wire(Add<_flash_pickup>());
        pickup._player_flashlight.SetActive(false);
        var eye = pickup._script_stare_receiver;
        eye._raycast = true;
        // Gaze alone shows tip 0 but leaves the short key off; zooming as well is what enables it.
        Engine.Frame();
        Assert.True(pickup._tips._tip_show);
        Assert.Equal(0, pickup._tips._tip_id);
        Assert.False(pickup._script_shortkey._enabled);
        eye._cam_zoomed = true;
        Engine.Frame();
        Assert.True(pickup._script_shortkey._enabled);
        pickup._script_shortkey._input = true;
        // Using the key turns off the bed flashlight, the player's flashlight and the key at once;
        // the player's light only comes on about 2 s later.
        Engine.Frame();
        Assert.False(pickup._bed_flashlight.activeSelf || pickup._player_flashlight.activeSelf || pickup._script_shortkey._enabled);
        Engine.Run(2);
        Assert.True(pickup._player_flashlight.activeSelf);
    }

    [Fact]
    public void FlickerFadesThenTheHeldLightTakesOver() {
        var spot = Add<Light>();
        var noise = spot.gameObject.AddComponent<_light_noise>();
        var handler = Wire(Add<_light_noise_handler>());
        handler._script_light_noise = noise;
        handler._script_light_noise_handler = handler;
        handler._light = spot;
        handler._colors = new[] { Color.red, Color.green };
        handler._fade = true;
        handler._amplitude_smooth = handler._base_smooth = 1;
        // With a yield of 2, the debug flashlight and tip 1 are expected at 2.1 s; by 2.3 s the
        // noise and the handler are destroyed, and the spot keeps the handler's colour at
        // intensity 3.5.
        handler._yield = 2;
        handler._scrpit_debug_flashlight.enabled = false;
        var pos = Add<_flashlight_pos>();
        pos._sfx_click = Sound("click");
        pos._sfx_pivot = pos.transform;
        pos._rot = new Vector3(20, 0, 0);
        pos._smooth = 2;
        var colour = Add<_flashlight_handler>();
        colour._spot = Add<Light>();
        colour._colors = handler._colors;
        Engine.Run(1);
        // After 1 s of fading the amplitude sits between 0.12 and 0.4, and the colour script has
        // picked one of the two given colours.
        Assert.InRange(noise.amplitude, 0.12f, 0.4f);
        Assert.True(noise.originalColor.r < 0.6f);
        Assert.Contains(colour._spot.color, colour._colors);
        // The click sound clone must be parented to the pivot transform, and the pivot is still
        // easing toward 20 degrees on x, so it reads between 10 and 19.9.
        Assert.Same(pos.transform, Assert.Single(Clones(pos._sfx_click)).transform.parent);
        Assert.InRange(pos.transform.localEulerAngles.x, 10, 19.9f);
        Engine.Run(1.1f);
        Assert.True(handler._scrpit_debug_flashlight.enabled && handler._script_tips_handler._tip_show);
        Assert.Equal(1, handler._script_tips_handler._tip_id);
        Engine.Run(0.2f);
        Assert.True(noise == null && handler == null);
        Assert.False(handler._flashlight.activeSelf);
        Assert.Equal(handler._color, spot.color);
        Assert.Equal(3.5f, spot.intensity);
    }
}
