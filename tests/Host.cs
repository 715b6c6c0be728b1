// The shared helper: each test starts from a clean host and builds its objects as a scene would.
using System;
using System.Linq;
using System.Reflection;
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

    /// <summary>Fills each unset object field of a script with a blank object, as a scene wires it:
    /// components sit on inactive holders, so only the script under test runs.</summary>
    protected static T Wire<T>(T script) where T : Component {
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
            var t = f.FieldType;
            if (f.GetValue(script) != null) continue;
            if (t == typeof(GameObject)) f.SetValue(script, new GameObject(f.Name));
            else if (t == typeof(Material)) f.SetValue(script, new Material());
            else if (t.IsArray) f.SetValue(script, Array.CreateInstance(t.GetElementType(), 0));
            else if (t == typeof(Transform)) f.SetValue(script, new GameObject(f.Name).transform);
            else if (typeof(Component).IsAssignableFrom(t)) {
                var holder = new GameObject(f.Name);
                holder.SetActive(false);
                f.SetValue(script, holder.AddComponent(t));
            }
        }
        return script;
    }

    /// <summary>The player's body: tagged, with a box and a rigidbody.</summary>
    protected static Rigidbody Player(Vector3 position = default) {
        var body = Add<Rigidbody>(position, "_player");
        body.gameObject.AddComponent<BoxCollider>();
        return body;
    }

    /// <summary>A script on a trigger box.</summary>
    protected static T Trigger<T>(Vector3 position) where T : Component {
        var script = Add<T>(position);
        script.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        return script;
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

    /// <summary>How many live T the object holds.</summary>
    protected static int Count<T>(GameObject holder) => Engine.live.Count(c => c is T && !c.destroyed && c.gameObject == holder);

    protected static void Tap(KeyCode key) {
        Engine.Press(key);
        Engine.Frame();
        Engine.Release(key);
        Engine.Frame();
    }
}
