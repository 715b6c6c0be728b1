// The shared helper: each test starts from a clean host and builds its objects as a scene would.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Host {
    protected Host() => Engine.Reset();

    /// <summary>A new object holding a T, at a position, with a tag.</summary>
    protected static T Add<T>(Vector3 position = default, string tag = "Untagged") where T : Component {
        var go = new GameObject(typeof(T).Name) { tag = tag };
        go.transform.position = position;
        return go.AddComponent<T>();
    }

    /// <summary>A prefab holding a sound of the given length.</summary>
    protected static GameObject Sound(string name = "sfx", float length = 1) {
        var prefab = Engine.Prefab(name);
        prefab.AddComponent<AudioSource>().clip = new AudioClip(name, length);
        return prefab;
    }

    /// <summary>The live clones of a prefab.</summary>
    protected static GameObject[] Clones(GameObject prefab) =>
        Engine.objects.Where(g => !g.destroyed && g.name == prefab.name + "(Clone)").ToArray();

    protected static void Tap(KeyCode key) {
        Engine.Press(key);
        Engine.Frame();
        Engine.Release(key);
        Engine.Frame();
    }
}
