/*
 * Covers three creature scenes: the pre-screamer and screamer that take over the view, the window
 * figure that beats on glass, and the chasing figure. Scenes are wired by hand with sound prefabs,
 * and the demo-end and camera scripts start disabled so their later activation can be seen.
 * Bounded frame loops wait for a flag to change, and Clones counts the sounds each step creates.
 */
using UnityEngine;
using Xunit;

public class CreatureTests : Host {
    [Fact]
    public void TurningRollsTheScreamerWhichTakesTheViewAndEndsTheDemo() {
        var body = new GameObject("body");
        body.AddComponent<_smooth_mouse>();
        var pre = body.AddComponent<_pre_screamer>();
        pre._prefab = Sound("sobbing");
        pre._layer_mask = 1;
        var cam = new GameObject("cam");
        cam.transform.parent = body.transform;
        cam.AddComponent<_smooth_mouse_camera>();
        var scream = pre._screamer_log = Add<_screamer_logic>();
        scream._body = body;
        scream._cam = scream._camer = cam;
        scream._flashlight = new GameObject("flashlight");
        scream._flashlight.transform.parent = body.transform;
        scream._sfx_pref = Sound("scream");
        scream._yield = 1;
        Wire(scream)._lisa.SetActive(false);
        scream._sfx = null;
        // These start disabled so the screamer's own steps can be seen turning them on.
        foreach (var b in new Behaviour[] { scream._cam_transformlook, scream._flashlight_transformlook, scream._camera_animator, scream._script_demo_end }) b.enabled = false;
        var ring = new GameObject("ring");
        foreach (var at in new[] { new Vector3(0, 0, 1.2f), new Vector3(0, 0, -1.2f), new Vector3(1.2f, 0, 0), new Vector3(-1.2f, 0, 0) }) {
            var wall = Add<BoxCollider>(at);
            // The walls on the z axis are wide in x and the ones on the x axis are wide in z, so
            // the four close a square around the body.
            wall.size = at.x == 0 ? new Vector3(3, 1, 0.2f) : new Vector3(0.2f, 1, 3);
            wall.transform.parent = ring.transform;
        }
        pre._pre_kill = true;
        Engine.Run(5);
        // Within five seconds the pre-kill state makes one sobbing sound attached to the body, and
        // the roll counter is still 0.
        Assert.Same(body.transform, Assert.Single(Clones(pre._prefab)).transform.parent);
        Assert.Equal(0, pre._randomer);
        Engine.Axis("Mouse X", 1);
        // Turning the mouse advances the counter to 50; the 9999 cap makes the loop end even if
        // the counter never gets there.
        for (int i = 0; pre._randomer != 50 && i < 9999; i++) Engine.Frame();
        // With the wall ring still in place, reaching 50 does not start the kill.
        Assert.False(scream._kill);
        Object.Destroy(ring);
        // Removing the ring lets the kill start; the extra frame lets the takeover complete.
        for (int i = 0; !scream._kill && i < 9999; i++) Engine.Frame();
        Engine.Frame();
        Assert.Empty(Clones(pre._prefab));
        // Both mouse-look scripts are removed from the body and camera during the kill.
        Assert.Equal(0, Count<_smooth_mouse>(body) + Count<_smooth_mouse_camera>(cam));
        Assert.True(scream._lisa.activeSelf && scream._cam_transformlook.enabled && scream._flashlight_transformlook.enabled);
        Assert.True(cam.transform.parent == null && scream._flashlight.transform.parent == null);
        // The camera and flashlight are detached from the body, and the flashlight is placed at
        // height 1.3.
        Assert.Equal(1.3f, scream._flashlight.transform.position.y);
        Assert.False(scream._animator.enabled || scream._move.enabled || scream._bob.enabled);
        Assert.Single(Clones(scream._sfx_pref));
        Engine.Run(1);
        // One second later the camera animator takes over from the look script; the demo end comes
        // about two seconds after that.
        Assert.True(scream._camera_animator.enabled && !scream._cam_transformlook.enabled);
        Assert.False(scream._script_demo_end.enabled);
        Engine.Run(2);
        Assert.True(scream._script_demo_end.enabled);
    }

    [Fact]
    public void WindowFigureHitsTheGlassOnlyWhileWatchedAndBreaksIt() {
        var window = Wire(Add<_lisa_window_event>());
        window._ik.gameObject.AddComponent<BoxCollider>();
        window._ik.gameObject.AddComponent<Rigidbody>();
        window._ik.tag = "_lisa_head";
        window._vector = new Vector2(0, 3);
        window._smoothx = 10;
        window._sfx_prefab = Sound("hit", 0.1f);
        window._sfx_prefab.AddComponent<_audio_destroyer>();
        window._sfx_prefab_glass = Sound("glass", 0.1f);
        window._sfx = window._sfx_2 = null;
        window._script_demo_end.enabled = false;
        Trigger<_lisa_ik_pre>(Vector3.zero)._script_lisa_ik = window;
        Engine.Frame();
        // The glass starts at a web value of 100, which drops below 1 once it breaks.
        Assert.Equal(100, window._glass_mat.GetFloat("__web"));
        float low = 9, high = -9;
        bool sound = false;
        for (int i = 0; i < 150; i++) {
            Engine.Frame();
            sound |= window._sfx != null;
            low = System.Math.Min(low, window._ik.localPosition.z);
            high = System.Math.Max(high, window._ik.localPosition.z);
        }
        // With a range of 0 to 3, the head should swing close to both ends within 150 frames.
        Assert.True(low < 0.6f && high > 2.4f);
        Assert.Equal(0, window._hits);
        // While unwatched the head makes sound but counts no hits.
        Assert.True(sound);
        window._script_stare_reciver._raycast = true;
        // Once the stare raycast is set, hits are counted until the glass breaks.
        for (int i = 0; !window._glass_brake && i < 9999; i++) Engine.Frame();
        // The break happens at the configured hit count, no earlier and no later.
        Assert.Equal(window._hits_before_brake, window._hits);
        Engine.Run(4);
        Assert.True(window._glass_mat.GetFloat("__web") < 1);
        Assert.Single(Clones(window._sfx_prefab_glass));
        Assert.True(window._script_demo_end.enabled);
    }

    [Fact]
    public void FigureChasesAtCircleSevenWithItsNewLook() {
        var hell = Add<_hell_handler>();
        hell.enabled = false;
        hell._in_circle = 7;
        var lisa = Add<Animator>();
        var chase = lisa.gameObject.AddComponent<_lisa_whenball>();
        chase._script_hell_handler = hell;
        chase._animator = lisa;
        chase._player = new GameObject("player").transform;
        chase._player.position = new Vector3(0, 0, 6);
        chase._player.rotation = Quaternion.Euler(0, 90, 0);
        chase._sfx_prefab = Sound("scream");
        chase._old_ik = lisa.gameObject.AddComponent<_lisa_ik>();
        chase._new_ik = lisa.gameObject.AddComponent<_lisa_ik_dub>();
        chase._new_ik.enabled = false;
        chase._old_ik._animator = chase._new_ik._animator = lisa;
        chase._old_ik._ik_target = new GameObject("old").transform;
        chase._new_ik._ik_target = chase._player;
        var head = Add<Animator>();
        var look = head.gameObject.AddComponent<_animator_ik>();
        look._animator = head;
        look._ik_target = chase._player;
        Engine.Run(2.1f);
        // The old look-at weights are set to 1, 0, 1, 0, 1; the old target at the origin is the
        // look point, while the head animator looks at the player.
        Assert.Equal(new[] { 1f, 0, 1, 0, 1 }, lisa.lookAtWeights);
        Assert.Equal(Vector3.zero, lisa.lookAtPosition);
        Assert.Equal(chase._player.position, head.lookAtPosition);
        // With the player six units away, no chase starts.
        Assert.False(chase._move || lisa.GetBool("_chase"));
        chase._player.position = new Vector3(0, 0, 3);
        Engine.Run(2.1f);
        // At three units the chase starts, one scream plays and the look target becomes the
        // player.
        Assert.True(chase._move && lisa.GetBool("_chase"));
        Assert.Single(Clones(chase._sfx_prefab));
        Assert.Equal(chase._player.position, lisa.lookAtPosition);
        Engine.Run(2.6f);
        Assert.Equal(1.1f, chase._distance, 1);
        Assert.True(Quaternion.Angle(chase.transform.rotation, chase._player.rotation) < 1);
        // After 2.6 s the figure has closed to about 1.1 units and turned to match the player, but
        // the circle stays at 7.
        Assert.Equal(7, hell._in_circle);
        Engine.Run(0.5f);
        // Another half second advances the circle to 8.
        Assert.Equal(8, hell._in_circle);
    }
}
