/*
 * Runs material and screen effects and checks that each eases its value toward an aim or applies
 * its pass. The first test wires the skybox, window rain, road and blood components to a disabled
 * sound manager whose fields they write. It reads their material values after 2 s, then checks the
 * fade to darkness 5 s later. The second test puts the underwater, fade and sort components on one
 * camera and steps a player into a water-jump trigger. It then checks the blits, the mouse-look
 * swap and the glass animation.
 */
using UnityEngine;
using Xunit;

public class SurfaceTests : Host {
    [Fact]
    public void MaterialsEaseTowardTheirAims() {
        var sky = Wire(Add<_gi_skybox>());
        sky._window_spotlight = new[] { Add<Light>(), Add<Light>() };
        sky._new_color = new[] { Color.black, Color.red };
        // Circle 1 selects Color.red from _new_color, so red climbs to about 1 while fading at
        // rate 2.
        sky._script_hell_handler._circles = 1;
        sky._fade = true;
        sky._color_smooth = 2;
        var sfx = Add<_sfx_manager>();
        sfx.enabled = false;
        var rain = Wire(Add<_window_rain>());
        rain._script_sfx_manager = sfx;
        rain._cut_smooth = 3;
        var road = Wire(Add<_mark_road>());
        road._script_sfx_manager = sfx;
        road._tile_aim = 0.5f;
        road._smooth = 2;
        var blood = Wire(Add<_platok_blood>());
        blood._val = 1;
        blood._smooth = 3;
        Engine.Frame();
        // _door_underwater is set after one frame, then cleared within 2 s while _rain reaches 1.
        Assert.True(sfx._door_underwater);
        Engine.Run(2);
        Assert.Equal(1, sky._renderer.material.GetColor("_Color").r, 1);
        Assert.Equal(1, sky._window_spotlight[1].color.r, 1);
        // At smoothing 3 the cut power is within 0.1 of 1 after 2 s.
        Assert.InRange(rain._material.GetFloat("__cut_power"), 0.9f, 1);
        Assert.Equal(1, sfx._rain);
        Assert.False(sfx._door_underwater);
        // The road offset eases from 0 toward _tile_aim 0.5 and passes 0.29 within 2 s.
        Assert.InRange(road._mat.GetTextureOffset("__offset").x, 0.29f, 0.5f);
        // _val falls from 1 toward 0 and is mirrored into the alpha offset's y. Meanwhile the
        // centre offset rises to 0.4 and the particles switch on.
        Assert.Equal(blood._val, blood._mat.GetTextureOffset("__alpha_b").y);
        Assert.True(blood._val < 0.01f);
        Assert.True(blood._mat.GetTextureOffset("__cent").y >= 0.4f && blood._particl_go.activeSelf);
        // _darkness drives the skybox colour and the second spotlight from red to black within 5
        // s.
        sky._darkness = true;
        Engine.Run(5);
        Assert.True(sky._color.r < 0.01f && sky._window_spotlight[1].color.r < 0.01f);
    }

    [Fact]
    public void ScreenPassesWaterJumpGlassAndWebcam() {
        var cam = Add<Camera>();
        var water = cam.gameObject.AddComponent<_underwater_post>();
        water._mat = new Material();
        water._level = 0.3f;
        var fade = cam.gameObject.AddComponent<_post_screen_fade>();
        fade._material = new Material();
        fade._intensity = 0.6f;
        var sort = cam.gameObject.AddComponent<at>();
        sort._cam = cam;
        sort._transparencySortMode = TransparencySortMode.Orthographic;
        var jump = Trigger<_water_jump>(Vector3.zero);
        jump._player = new GameObject("player");
        var look = jump._script_mouse_look = jump._player.AddComponent<_smooth_mouse>();
        Wire(jump)._animator = Add<Animator>();
        jump._under_water_cr.SetActive(false);
        var glass = Add<_glass_anima>();
        glass._animation = glass.gameObject.AddComponent<Animation>();
        glass._animation.AddClip(new AnimationClip(10), "Take 001");
        glass._smooth = 1;
        glass._explode = true;
        var webcam = Add<_webcam>();
        var shared = webcam.gameObject.AddComponent<Renderer>().sharedMaterial = new Material();
        // Starting at z = 3 and moving at 2 units per second, the player reaches the trigger at
        // the origin in about 1.5 s.
        Player(new Vector3(0, 0, 3)).velocity = new Vector3(0, 0, -2);
        Engine.Run(0.5f);
        // While fade is enabled its material is blitted last. Disabling it leaves the underwater
        // material last.
        Assert.Same(fade._material, Graphics.lastBlitMaterial);
        Assert.Equal(0.6f, fade._material.GetFloat("_fade"));
        Assert.Equal(0.3f, water._mat.GetTextureOffset("_node_8266").y);
        Assert.Equal(TransparencySortMode.Orthographic, cam.transparencySortMode);
        Assert.True(((WebCamTexture)webcam.GetComponent<Renderer>().material.GetTexture("__diffuse")).isPlaying);
        // The webcam texture goes on an instance material, and the shared material keeps none.
        Assert.Null(shared.GetTexture("__diffuse"));
        Assert.True(glass._animation.isPlaying && glass._animation["Take 001"].speed < 1);
        fade.enabled = false;
        Engine.Frame();
        Assert.Same(water._mat, Graphics.lastBlitMaterial);
        Assert.False(jump._under_water_cr.activeSelf);
        Engine.Run(1);
        Assert.True(jump._under_water_cr.activeSelf);
        Assert.True(look != null && jump._player.GetComponent<_smooth_mouse_underwater>() == null);
        // A _duration of 0.33 is expected to swap the mouse look for the underwater one and move
        // the camera holder under the creature pivot.
        jump._animator.SetFloat("_duration", 0.33f);
        Engine.Frame();
        Assert.True(look == null && jump._player.GetComponent<_smooth_mouse_underwater>() != null);
        Assert.Same(jump._creature_pivot, jump._cam_holder.transform.parent);
        Assert.False(jump._script_move_handler._on_ground);
        Engine.Run(1);
        // Another second must not add a second underwater look, and by then the glass animation is
        // disabled.
        Assert.Equal(1, Count<_smooth_mouse_underwater>(jump._player));
        Assert.False(glass._animation.enabled);
    }
}
