/*
 * Checks that interact prompts and toggles react only when the player can act on them. A floating
 * prompt follows its target on screen and gates the table lamp's key behind gaze, zoom and
 * distance. The light switcher toggles only when zoomed, and a darkness script dims the light only
 * while it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InteractTests : Host {
    [Fact]
    public void PromptFollowsLightsUpAndTheKeyTogglesTheLamp() {
        // The main camera at the origin lets the prompt project its target at z = 5 into screen
        // space.
        Add<Camera>(Vector3.zero, "MainCamera");
        var prompt = Wire(Add<_interactable_obj>());
        prompt._target.transform.position = new Vector3(0, 0, 5);
        prompt._trigger_distance = 2;
        prompt._smooth = 10;
        prompt._color_active = Color.white;
        prompt._image.color = prompt._color_inactive = new Color(0, 0, 0, 0);
        var lamp = Wire(Add<_tablelamp_handler>());
        lamp._script_shortkey = prompt;
        lamp._script_stare_reciver._raycast = true;
        // The wired player starts at the origin, 5 units from the target and beyond the trigger
        // distance of 2, so the prompt can't fire yet; without zoom it isn't even enabled.
        Engine.Run(1);
        Assert.False(prompt._enabled);
        Assert.True(Vector3.Distance(new Vector3(960, 540, 5), prompt.transform.position) < 0.1f);
        lamp._script_stare_reciver._cam_zoomed = true;
        Engine.Run(1);
        Assert.True(prompt._enabled);
        Assert.False(prompt._can);
        Tap(KeyCode.E);
        Assert.False(lamp._lamp_obj.activeSelf);
        // Moving the player to z = 4 puts the target 1 unit away, which allows input and brightens
        // the prompt image.
        prompt._player.position = new Vector3(0, 0, 4);
        Engine.Run(1);
        Assert.True(prompt._can && prompt._image.color.a > 0.5f);
        Assert.False(lamp._lamp_obj.activeSelf);
        // Each usable press flips the lamp and resets the prompt's input. Once zoom is dropped, a
        // press leaves the lamp as it is.
        Tap(KeyCode.E);
        Assert.True(lamp._enabled && lamp._lamp_obj.activeSelf);
        Assert.False(prompt._input);
        Tap(KeyCode.E);
        Assert.False(lamp._lamp_obj.activeSelf);
        lamp._script_stare_reciver._cam_zoomed = false;
        Tap(KeyCode.E);
        Assert.False(lamp._lamp_obj.activeSelf);
    }

    [Fact]
    public void SwitcherTogglesItsLightAndDarknessFadesOnlyWhileEnabled() {
        var switcher = Add<_light_switcher>();
        switcher._light = Add<Light>();
        var dark = switcher._light.gameObject.AddComponent<_light_darkness>();
        dark.enabled = false;
        switcher._raycast = true;
        // Without zoom the first press does nothing; with zoom the presses turn the light on, then
        // off.
        Tap(KeyCode.E);
        Assert.False(switcher._light_enabled || switcher._light.enabled);
        switcher._cam_zoomed = true;
        Tap(KeyCode.E);
        Assert.True(switcher._light_enabled && switcher._light.enabled);
        Tap(KeyCode.E);
        Assert.False(switcher._light.enabled);
        Assert.Equal(1, switcher._light.intensity);
        // Intensity stays at 1 while the darkness script is disabled; enabled, it drops into
        // 0.1..0.2 within 2 s.
        dark.enabled = true;
        Engine.Run(2);
        Assert.InRange(switcher._light.intensity, 0.1f, 0.2f);
    }
}
