/*
 * Checks how the HUD text fades and how it is timed: a tip shown and hidden, subtitles switched as
 * a voice clip plays, a floating text that drifts and fades, and the inventory panels. A helper
 * samples the six panel images each frame. It records the order in which each one appears and
 * later disappears. The same run also checks that sanity drains toward its target and tints its
 * image, and that the cursor is locked while the inventory is open.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : Host {
    [Fact]
    public void TipsSubtitlesAndTextFadeInAndOut() {
        var tips = Wire(Add<_tips_handler>());
        // Tip id 1 selects "run" from the two entries.
        tips._tips = new[] { "look", "run" };
        tips._tip_id = 1;
        tips._color_enabled = Color.white;
        tips._color_disabled = tips._color = new Color(1, 1, 1, 0);
        tips._tip_show = true;
        var logic = Wire(Add<_subtitles_logic>(Vector3.zero, "_subtitles_manager"));
        logic._enabled = true;
        // Expected text is null at 0.4 s and "first" at 0.6 s, just past the first timing. It is
        // "second" at 1.6 s and still "second" at 4.6 s, after the last timing.
        logic._timings = new[] { 0.5f, 1.5f, 2.5f };
        logic._subtitle_script = new[] { "", "first", "second" };
        var voice = Add<AudioSource>();
        voice.clip = new AudioClip("voice", 3);
        voice.gameObject.AddComponent<_subtitles_obj>();
        var text = Add<Text>().gameObject.AddComponent<_text_handler>();
        // The floating text must still be half visible or more at 1.6 s and have moved to negative
        // z. By 4.6 s it is fading, below half that alpha, and z has dropped a further 0.08, that
        // is 0.4 × 0.2.
        text._yield = true;
        text._yield_timer = 0.1f;
        text._move = true;
        text._live_time = 2;
        Engine.Run(0.4f);
        Assert.Equal("run", tips._tips_text.text);
        Assert.Null(logic._ui_text.text);
        Engine.Run(0.2f);
        Assert.Equal("first", logic._ui_text.text);
        Engine.Run(1);
        Assert.Equal("second", logic._ui_text.text);
        float alpha = text._text.color.a, z = text.transform.localPosition.z;
        Assert.InRange(alpha, 0.5f, 1);
        Assert.True(z < 0);
        Assert.True(tips._tips_text.color.a > 0.7f);
        // Once the tip is hidden, 3 s must bring its text below 0.1 alpha.
        tips._tip_show = false;
        Engine.Run(3);
        Assert.True(tips._tips_text.color.a < 0.1f);
        Assert.True(text._fade && text._text.color.a < alpha / 2);
        Assert.Equal(text.transform.localPosition.z, z - 0.4f * 0.2f, 2);
        Assert.Equal("second", logic._ui_text.text);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void PanelsImagesSanityAndCursor() {
        var panel = Add<_ui_interact>();
        panel._ui = new Image[6];
        for (int i = 0; i < 6; i++) (panel._ui[i] = Add<Image>()).color = new Color(1, 1, 1, 0);
        var bag = Wire(Add<_inventory_logic>());
        bag._key = KeyCode.I;
        bag._background.color = new Color(0, 0, 0, 0);
        var sanity = Add<_sanity_handler>();
        sanity._image = new[] { Add<Image>() };
        sanity._sanity = 50;
        sanity._smooth = 10;
        var mouse = Add<_ui_mouse>();
        var shown = new List<int>();
        var hidden = new List<int>();
        // A panel counts as shown the first frame its alpha reaches 0.35, and as hidden the first
        // later frame it is back at 0. The lists therefore keep the order of each.
        void Watch(int frames) {
            for (int f = 0; f < frames; f++) {
                Engine.Frame();
                for (int i = 0; i < 6; i++) {
                    if (panel._ui[i].color.a >= 0.35f && !shown.Contains(i)) shown.Add(i);
                    if (panel._ui[i].color.a <= 0 && shown.Contains(i) && !hidden.Contains(i)) hidden.Add(i);
                }
            }
        }
        Tap(KeyCode.I);
        // After 125 frames the background is at half alpha, the cursor is hidden and locked, and
        // sanity has eased from 50 into 23..26 with a red-leaning tint.
        Watch(125);
        Assert.Equal(0.5f, bag._background.color.a, 2);
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.InRange(sanity._sanity, 23, 26);
        Assert.InRange(sanity._image[0].color.g, 0.2f, 0.3f);
        Assert.True(sanity._color.r == 1);
        // The cursor is forced visible before closing, and closing is expected to leave it
        // visible.
        Cursor.visible = true;
        Tap(KeyCode.I);
        Watch(150);
        Assert.Equal(0, bag._background.color.a, 2);
        Assert.True(Cursor.visible);
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, shown);
        // Panels must open in order 0 to 5 and close in reverse, while sanity keeps falling to
        // about 0.9.
        Assert.Equal(new[] { 5, 4, 3, 2, 1, 0 }, hidden);
        Assert.Equal(0.9f, sanity._sanity, 1);
    }
}
