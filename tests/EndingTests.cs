/*
 * Checks three end-of-demo scripts by running the engine clock: the end screen and the title fade
 * must each bring back the menu only after a set delay, and a found photo must set off a glitch
 * that ends on its own. The constructor registers a callback for scene 0 that raises the menu
 * flag. Each test can then assert exactly when the reload happens.
 */
using UnityEngine;
using Xunit;

public class EndingTests : Host {
    bool menu;

    public EndingTests() => Engine.Scene(0, () => menu = true);

    [Fact]
    public void EndScreenShowsOnceFadesAndReloadsTheMenu() {
        var end = Wire(Add<_demo_end>());
        // The live sound is cleared and a prefab given, so the single clone counted later can only
        // be an instance made from this prefab.
        end._sfx = null;
        end._sfx_prefab = Sound("end");
        end._end_screen.SetActive(false);
        end._color = Color.white;
        end._color_faded = new Color(1, 1, 1, 0);
        end._volume_slider.value = 1;
        Engine.Frame();
        Assert.True(end._end_screen.activeSelf);
        // At 3.5 s the sound has played once and the text and volume have started to fade, but the
        // menu is not back yet; 2.6 s more, about 6.1 s in all, must bring it back.
        Engine.Run(3.5f);
        Assert.Single(Clones(end._sfx_prefab));
        Assert.True(end._text.color.a < 1 && end._volume_slider.value < 1);
        Assert.False(menu);
        Engine.Run(2.6f);
        // The comparison with null expects the script itself to have been destroyed by the reload.
        Assert.True(menu && end == null);
    }

    [Fact]
    public void TitleFadesInThenOutAndReloadsTheMenu() {
        var fade = Wire(Add<_screen_fade>());
        fade._fade_tex.color = fade._ui_concept_demo.color = fade._ui_name.color = new Color(1, 1, 1, 0);
        fade._volume_slider.value = 1;
        fade._ui_alpha_smooth = 5;
        Engine.Run(3);
        // After 3 s the fade texture has reached 0.6 alpha to one decimal place, while the name
        // text is still fully clear.
        Assert.Equal(0.6f, fade._fade_tex.color.a, 1);
        Assert.True(fade._volume_slider.value < 1);
        Assert.Equal(0, fade._ui_name.color.a);
        Engine.Run(2);
        // Two seconds later the fade flag is up and the name is almost opaque; after 2.5 s more
        // the concept text has nearly faded out, and 3 s after that the menu returns.
        Assert.True(fade._fade && fade._ui_name.color.a > 0.9f);
        Engine.Run(2.5f);
        Assert.True(fade._ui_concept_demo.color.a < 0.1f);
        Assert.False(menu);
        Engine.Run(3);
        Assert.True(menu);
    }

    [Fact]
    public void PhotoFoundGlitchesForItsDuration() {
        var photo = Wire(Add<_photo_found>());
        var noise = Wire(photo._script_demo_noise);
        noise.gameObject.SetActive(true);
        noise.enabled = false;
        noise._sfx = null;
        noise._sfx_prefab = Sound("noise");
        noise._intensity = 0.7f;
        // The stare sender's action flag stands in for the player looking at the photo; within 0.1
        // s the photo hides, the glitch takes the noise intensity of 0.7 and one noise sound
        // plays.
        Engine.Run(1);
        Assert.True(photo._photo.activeSelf);
        photo._script_stare_sender._action = true;
        Engine.Run(0.1f);
        Assert.False(photo._photo.activeSelf);
        Assert.Equal(0.7f, noise._script_digital_glitch._intensity);
        Assert.Single(Clones(noise._sfx_prefab));
        // By 0.7 s the sound clone is gone and the glitch intensity is back to 0; the last run
        // checks that nothing logs an error after the glitch ends.
        Engine.Run(0.6f);
        Assert.Empty(Clones(noise._sfx_prefab));
        Assert.Equal(0, noise._script_digital_glitch._intensity);
        Engine.Run(0.6f);
        Assert.Empty(Engine.errors);
    }
}
