// The start: does the host's part. It builds the main menu (scene 0) and the game's camera
// (scene 1) as their scenes would hold them, loads the menu, presses the keys given as arguments
// (up, down, left, right, s, e) one by one, and prints what the screen would show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
    public static readonly string[] Rows = { "SSAO", "SSR", "DOF", "MOTION BLUR", "SSAA & VSYNC", "OTHER" };
    static readonly int[] Options = { 4, 5, 3, 3, 2, 2 };
    public static _menu_input Menu;
    public static _pre_setting[] Settings;
    public static _settings_applier Applier;
    public static Image Fade;

    public static void Register() {
        Applier = null;
        Engine.Scene(0, BuildMenu);
        Engine.Scene(1, BuildGame);
    }

    static void BuildMenu() {
        var fade = Fade = new GameObject("fade").AddComponent<Image>();
        fade.color = Color.black;
        var cache = new GameObject("settings_cache") { tag = "_settings_manager" }.AddComponent<_settings_cache>();
        Menu = new GameObject("menu_input").AddComponent<_menu_input>();
        Menu._locked = true;
        Menu._selected_color = Color.white;
        Menu._static_color = new Color(0.4f, 0.4f, 0.4f);
        Menu._settings_texts = new Text[Rows.Length];
        Settings = new _pre_setting[Rows.Length];
        for (int row = 0; row < Rows.Length; row++) {
            var text = new GameObject(Rows[row]).AddComponent<Text>();
            text.text = Rows[row];
            text.transform.localPosition = new Vector3(0, -row, 0);
            var setting = Settings[row] = text.gameObject.AddComponent<_pre_setting>();
            setting._effect_id = row;
            setting._script_settings_cache = cache;
            setting._box = new GameObject("box");
            setting._box_smooth = 10;
            setting._selected_color = Color.white;
            setting._static_color = Menu._static_color;
            setting._pre_settings_vars = new Text[Options[row]];
            for (int level = 0; level < Options[row]; level++) {
                var option = setting._pre_settings_vars[level] = new GameObject(level.ToString()).AddComponent<Text>();
                option.text = level.ToString();
                option.transform.localPosition = new Vector3(4 + level, -row, 0);
            }
            setting._selected_pre_settign = setting._pre_settings_vars[0];
            Menu._settings_texts[row] = text;
        }
        Menu._selexted_setting_text = Menu._settings_texts[0];
        var handler = new GameObject("menu_handler").AddComponent<_menu_handler>();
        handler._fade_screen = fade;
        handler._script_menu_input = Menu;
        handler._instance = cache;
        handler._script_intro = handler.gameObject.AddComponent<_intro>();
        handler._script_intro.enabled = false;
        cache._script_instance_holder = handler;
    }

    static void BuildGame() {
        var cam = new GameObject("camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        Applier = cam.AddComponent<_settings_applier>();
        Applier._cam = cam;
        Applier._scrpit_ssao = cam.AddComponent<SSAOPro>();
        Applier._script_ssr = cam.AddComponent<unitySSR.unitySSR>();
        Applier._script_dof = cam.AddComponent<Bokeh>();
        Applier._script_motion = cam.AddComponent<Kino.Motion>();
        Applier._script_super_sampling = cam.AddComponent<SuperSampling_SSAA>();
    }

    public static string Screen() =>
        $"row {Menu._input}: " + string.Join(", ", Settings.Select((s, i) => $"{Rows[i]} {s._state}"));

    public static string Applied() {
        var a = Applier;
        return $"SSAO {a._scrpit_ssao.Samples}/{a._scrpit_ssao.Blur}, SSR {(a._script_ssr.enabled ? "on" : "off")} " +
               $"{a._script_ssr.textureSize}/{a._script_ssr.sampleQuality}, DOF {a._script_dof._sampleCount}, " +
               $"motion {a._script_motion.sampleCount}, SSAA {(a._script_super_sampling.enabled ? "on" : "off")}, vSyncCount {QualitySettings.vSyncCount}";
    }

    public static void Main(string[] args) {
        Engine.Reset();
        Register();
        SceneManager.LoadScene(0);
        Engine.Frame();
        while (Menu._locked) Engine.Frame();
        Console.WriteLine(Screen());
        foreach (var arg in args) {
            var key = arg switch {
                "up" => KeyCode.UpArrow, "down" => KeyCode.DownArrow, "left" => KeyCode.LeftArrow,
                "right" => KeyCode.RightArrow, "s" => KeyCode.S, "e" => KeyCode.E,
                _ => throw new ArgumentException("keys: up, down, left, right, s, e"),
            };
            Engine.Press(key);
            Engine.Frame();
            Engine.Release(key);
            Engine.Frame();
            if (Engine.quit) { Console.WriteLine("the game quit"); return; }
            if (key != KeyCode.S) { Console.WriteLine(Screen()); continue; }
            while (Applier == null) Engine.Frame();
            Engine.Run(0.3f);
            Console.WriteLine("game scene: " + Applied());
            return;
        }
    }
}
