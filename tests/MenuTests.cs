/*
 * Drives the real menu and settings flow set up by the program. Each test loads scene 0 and runs
 * one frame, and the menu then stays locked for a while. The arrow keys move between rows and
 * change each row's level in the settings cache. S fades out and loads the game, and the cache
 * object outlives the menu for exactly one frame. In the game, the applier turns the chosen levels
 * into effect settings and motion blur, and in debug mode it uses its own fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Host {
    public MenuTests() {
        Program.Register();
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>
    /// Advances frame by frame until the menu unlocks; arrow keys are ignored before that.
    /// </summary>
    void Unlock() { while (Program.Menu._locked) Engine.Frame(); }

    [Fact]
    public void RowsMoveAndLevelsLandInTheCache() {
        Unlock();
        // Two downs select row 2 and two rights set it to level 2, stored as the depth-of-field
        // value; only the selected row takes the highlight colour.
        foreach (var key in new[] { KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.RightArrow }) Tap(key);
        Assert.Equal(2, Program.Menu._input);
        Assert.Equal(2, Program.Settings[2]._state);
        Assert.Equal(2, Program.Settings[2]._script_settings_cache._dof);
        Assert.Equal(Program.Menu._selected_color, Program.Menu._settings_texts[2].color);
        Assert.Equal(Program.Menu._static_color, Program.Menu._settings_texts[1].color);
        Engine.Run(1);
        // A second later the selection box has slid to the x of the third preset marker.
        Assert.Equal(Program.Settings[2]._pre_settings_vars[2].transform.localPosition.x, Program.Settings[2]._box.transform.localPosition.x, 2);
    }

    [Fact]
    public void RowsAndLevelsStayInRange() {
        Unlock();
        // Up from row 0 stays at 0, and three rights on row 4 stop at level 1, which sets both
        // supersampling and vsync. Three more downs from row 4 stop at row 5.
        Tap(KeyCode.UpArrow);
        Assert.Equal(0, Program.Menu._input);
        for (int i = 0; i < 4; i++) Tap(KeyCode.DownArrow);
        for (int i = 0; i < 3; i++) Tap(KeyCode.RightArrow);
        Assert.Equal(1, Program.Settings[4]._state);
        Assert.Equal(1, Program.Settings[4]._script_settings_cache._ssaa);
        Assert.Equal(1, Program.Settings[4]._script_settings_cache._vsync);
        for (int i = 0; i < 3; i++) Tap(KeyCode.DownArrow);
        Assert.Equal(5, Program.Menu._input);
    }

    [Fact]
    public void NoInputWhileLocked() {
        // Without waiting for the unlock, a down tap leaves the menu locked on row 0.
        Tap(KeyCode.DownArrow);
        Assert.True(Program.Menu._locked);
        Assert.Equal(0, Program.Menu._input);
    }

    [Fact]
    public void StartFadesOutAndLoadsTheGameKeepingTheCache() {
        Unlock();
        var handler = Program.Menu.gameObject;
        var fade = Program.Fade;
        Assert.True(fade.color.a <= 0.8f);
        double start = Engine.now;
        // S is held for a single frame and locks the menu at once; the cache is found by its tag
        // before the load.
        Engine.Press(KeyCode.S);
        Engine.Frame();
        Engine.Release(KeyCode.S);
        Assert.True(Program.Menu._locked);
        var cache = GameObject.FindGameObjectWithTag("_settings_manager");
        // At 4.9 s the fade is almost opaque and the game's applier doesn't exist yet. It appears
        // between 5 and 5.1 s after the press, with the menu object gone and the cache still alive
        // for one more frame.
        Engine.Run(4.9f);
        Assert.True(fade.color.a > 0.95f);
        Assert.Null(Program.Applier);
        while (Program.Applier == null) Engine.Frame();
        Assert.InRange(Engine.now - start, 5, 5.1);
        Assert.NotNull(cache);
        Assert.True(handler == null);
        Engine.Frame();
        Assert.True(cache == null);
    }

    [Fact]
    public void QuitKeyEndsTheLoop() {
        // Holding E for 10 s must end the engine loop.
        Engine.Press(KeyCode.E);
        Engine.Run(10);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void GameSceneAppliesTheChosenLevels() {
        Unlock();
        var R = KeyCode.RightArrow; var D = KeyCode.DownArrow;
        // The rows get 3, 4, 1, 2 and 1 right taps before S; extra taps stop at each row's highest
        // level.
        foreach (var key in new[] { R, R, R, D, R, R, R, R, D, R, D, R, R, D, R, KeyCode.S }) Tap(key);
        while (Program.Applier == null) Engine.Frame();
        Engine.Run(0.3f);
        var a = Program.Applier;
        Assert.Equal(SSAOPro.SampleCount.Ultra, a._scrpit_ssao.Samples);
        Assert.Equal(SSAOPro.BlurMode.HighQualityBilateral, a._scrpit_ssao.Blur);
        Assert.True(a._script_ssr.enabled);
        Assert.Equal(unitySSR.unitySSR.TextureSize.PTwo2048, a._script_ssr.textureSize);
        Assert.Equal(unitySSR.unitySSR.SampleQuality.FullOpt, a._script_ssr.sampleQuality);
        Assert.Equal(Bokeh.SampleCount.Soft, a._script_dof._sampleCount);
        Assert.Equal(Kino.Motion.SampleCount.High, a._script_motion.sampleCount);
        Assert.True(a._script_super_sampling.enabled);
        Assert.Equal(1, QualitySettings.vSyncCount);
        // Motion blur is expected back on after 2 s more.
        Engine.Run(2);
        Assert.True(a._script_motion.enabled);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void DebugAppliesItsOwnValuesAndMotionBlurGoesOffAndOn() {
        // In debug mode the applier uses its own fields rather than the cache. It is disabled
        // after its first frame, yet motion blur is still expected to be on at 0.5 s, off by 1.1 s
        // and on again by 2.1 s.
        var a = Add<_settings_applier>();
        a._debug = true;
        a._ssao = 1; a._ssr = 0; a._ssaa = 0; a._vsync = 2;
        a._scrpit_ssao = a.gameObject.AddComponent<SSAOPro>();
        a._script_ssr = a.gameObject.AddComponent<unitySSR.unitySSR>();
        a._script_dof = a.gameObject.AddComponent<Bokeh>();
        a._script_motion = a.gameObject.AddComponent<Kino.Motion>();
        a._script_super_sampling = a.gameObject.AddComponent<SuperSampling_SSAA>();
        Engine.Frame();
        a.enabled = false;
        Engine.Run(0.5f);
        Assert.Equal(SSAOPro.SampleCount.High, a._scrpit_ssao.Samples);
        Assert.False(a._script_ssr.enabled);
        Assert.False(a._script_super_sampling.enabled);
        Assert.Equal(2, QualitySettings.vSyncCount);
        Assert.True(a._script_motion.enabled);
        Engine.Run(0.6f);
        Assert.False(a._script_motion.enabled);
        Engine.Run(1);
        Assert.True(a._script_motion.enabled);
    }
}
