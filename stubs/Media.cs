// Stand-in for the engine's media and screen types: audio, animation, animator, lights, cameras,
// materials, renderers, textures, text, cursor and quality settings. They keep the state that the
// scripts set, for the host to read back; they play, animate and render nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class AudioClip : Object {
        public float length { get; }
        /// <summary>Made by the host, with its length in seconds.</summary>
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        float volumeValue = 1;
        /// <summary>Kept within 0..1, as the engine does.</summary>
        public float volume { get => volumeValue; set => volumeValue = Mathf.Clamp01(value); }
        public float pitch = 1, spatialBlend, time;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>Every PlayOneShot call, in order.</summary>
        public readonly List<(AudioClip clip, float volume)> oneShots = new List<(AudioClip, float)>();
        public void Play() { time = 0; isPlaying = clip != null; }
        public void PlayOneShot(AudioClip clip, float volumeScale) => oneShots.Add((clip, volumeScale));
        /// <summary>A source that holds a clip starts playing when it wakes.</summary>
        internal override void Wake() { if (clip != null) Play(); }
        internal override void Tick(float dt) {
            if (!isPlaying || !enabled) return;
            time += dt * pitch;
            if (time < clip.length) return;
            if (loop) time %= clip.length; else { isPlaying = false; time = 0; }
        }
    }

    public class AudioListener : Behaviour { public static float volume = 1; }
    public class AudioLowPassFilter : Behaviour {}

    public class AnimationClip : Object {
        public float length { get; }
        public AnimationClip(float length) { this.length = length; }
    }

    public class AnimationState {
        public float speed = 1, time, length;
        internal bool playing;
    }

    public class Animation : Behaviour {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string first;
        public AnimationState this[string name] => states[name];
        public void AddClip(AnimationClip clip, string newName) {
            states[newName] = new AnimationState { length = clip.length };
            first ??= newName;
        }
        public bool isPlaying { get { foreach (var s in states.Values) if (s.playing) return true; return false; } }
        /// <summary>Plays the first clip; one already playing is not rewound.</summary>
        public bool Play() { if (first != null) CrossFade(first); return first != null; }
        /// <summary>
        /// The engine fades the named clip in and the others out, over 0.3 seconds by default. Here
        /// the others stop at once.
        /// </summary>
        public void CrossFade(string name) {
            foreach (var pair in states) if (pair.Key != name) pair.Value.playing = false;
            var s = states[name];
            if (!s.playing) { s.playing = true; s.time = 0; }
        }
        internal override void Tick(float dt) {
            if (!enabled) return;
            foreach (var s in states.Values)
                if (s.playing) { s.time += dt * s.speed; s.playing = s.time >= 0 && s.time < s.length; }
        }
    }

    public class Animator : Behaviour {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>The look-at weights (weight, body, head, eyes, clamp), each clamped to 0..1.</summary>
        public float[] lookAtWeights = new float[5];
        public Vector3 lookAtPosition;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        /// <summary>A trigger reads back as a true bool.</summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;
        public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight) =>
            lookAtWeights = Array.ConvertAll(new[] { weight, bodyWeight, headWeight, eyesWeight, clampWeight }, Mathf.Clamp01);
        public void SetLookAtPosition(Vector3 position) => lookAtPosition = position;
    }

    public class Light : Behaviour {
        public Color color = Color.white;
        public float intensity = 1;
    }

    public enum TransparencySortMode { Default, Perspective, Orthographic, CustomAxis }

    public class Camera : Behaviour {
        const float width = 1920, height = 1080;
        public float fieldOfView = 60;
        public TransparencySortMode transparencySortMode;
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main {
            get { foreach (var c in Engine.Eligible(true)) if (c is Camera cam && c.tag == "MainCamera") return cam; return null; }
        }
        /// <summary>Pixels on a fixed 1920x1080 screen; z is the depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position) {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float f = height / 2 / (float)Math.Tan(fieldOfView * Math.PI / 360);
            return new Vector3(width / 2 + p.x / p.z * f, height / 2 + p.y / p.z * f, p.z);
        }
    }

    public class Texture : Object {}
    public class RenderTexture : Texture {}
    public class WebCamTexture : Texture {
        public float requestedFPS;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// The requested size is dropped here; the engine keeps it in requestedWidth and
        /// requestedHeight.
        /// </summary>
        public WebCamTexture(int requestedWidth, int requestedHeight) {}
        /// <summary>The device: only marked playing.</summary>
        public void Play() => isPlaying = true;
    }

    public class Material : Object {
        readonly Dictionary<string, object> values;
        public Material() { values = new Dictionary<string, object>(); }
        public Material(Material source) { values = new Dictionary<string, object>(source.values); }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        T Get<T>(string name) => values.TryGetValue(name, out var v) ? (T)v : default;
        public void SetFloat(string name, float value) => values[name] = value;
        public float GetFloat(string name) => Get<float>(name);
        /// <summary>
        /// The int is kept boxed, so GetFloat on the same name throws InvalidCastException here.
        /// The engine reads an int property back as a float.
        /// </summary>
        public void SetInt(string name, int value) => values[name] = value;
        public int GetInt(string name) => Get<int>(name);
        public void SetColor(string name, Color value) => values[name] = value;
        public Color GetColor(string name) => Get<Color>(name);
        public void SetTexture(string name, Texture value) => values[name] = value;
        public Texture GetTexture(string name) => Get<Texture>(name);
        public void SetTextureOffset(string name, Vector2 value) => values[name] = value;
        public Vector2 GetTextureOffset(string name) => Get<Vector2>(name);
    }

    public class Renderer : Component {
        Material own;
        public Material sharedMaterial;
        /// <summary>The renderer's own copy of its shared material, made on first use.</summary>
        public Material material => own ??= new Material(sharedMaterial ?? new Material());
    }

    public static class DynamicGI {
        /// <summary>
        /// Does nothing here; the engine updates the emissive colour that the renderer gives to
        /// realtime global illumination.
        /// </summary>
        public static void SetEmissive(Renderer renderer, Color color) {}
    }

    public static class Graphics {
        /// <summary>The material of the last Blit.</summary>
        public static Material lastBlitMaterial;
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat) => lastBlitMaterial = mat;
    }

    public class TextMesh : Component { public string text; }

    public enum CursorLockMode { None, Locked, Confined }
    public static class Cursor {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class QualitySettings { public static int vSyncCount = 1; }
}

namespace UnityEngine.UI {
    public class Graphic : MonoBehaviour { public Color color = Color.white; }
    public class Text : Graphic { public string text; }
    public class Image : Graphic {}
    public class Slider : MonoBehaviour { public float value; }
}
