/*
 * Checks the two door sequences that move the player. The gap handler parks the player on a pivot,
 * runs the door, pushes the player through and counts each pass. The waking door pushes the player
 * and removes control, then gives it back. Mouse-look scripts are added by hand, so their removal
 * and return can be counted. Velocities and timed runs move the body into the triggers.
 */
using UnityEngine;
using Xunit;

public class DoorTests : Host {
    [Fact]
    public void GapParksThePlayerPushesItThroughAndCountsOncePerPass() {
        var cam = Add<Camera>(Vector3.zero, "MainCamera");
        var body = Player(new Vector3(0, 0, -3));
        var gap = Trigger<_gap_handler>(Vector3.zero);
        gap._player = body.transform;
        gap._cam = cam.transform;
        gap._player_rb = body;
        gap._script_mouse_look = body.gameObject.AddComponent<_smooth_mouse>();
        gap._script_cam_mouse_look = cam.gameObject.AddComponent<_smooth_mouse_camera>();
        gap._script_move_handler = body.gameObject.AddComponent<_move_handler>();
        gap._script_move_handler.enabled = false;
        gap._exit_lights = new[] { new GameObject("exit 0"), new GameObject("exit 1"), new GameObject("exit 2") };
        gap._first_lights = new[] { Add<Light>(), Add<Light>(), Add<Light>() };
        // The one switcher is disabled so the light it is given can be checked while it does
        // nothing itself.
        gap._switchers = new[] { new GameObject("switcher") };
        var switcher = gap._switchers[0].AddComponent<_light_switcher>();
        switcher.enabled = false;
        gap._sfx_prefab = Sound("door");
        Wire(gap)._script_hell_handler.enabled = false;
        // These pivot positions are where the door handler should sit during the pass and after
        // it.
        gap._start_pivot_pos.position = new Vector3(5, 0, 5);
        gap._gap_handler_awake_pos.position = new Vector3(-5, 0, 0);
        gap._door_locked = true;
        body.velocity = new Vector3(0, 0, 2);
        Engine.Run(2);
        Assert.True(gap._trigger_locked_door.activeSelf);
        // Walking two seconds at speed 2 from z -3 reaches the locked gap, which shows the
        // locked-door trigger and leaves the player unparented.
        Assert.Null(body.transform.parent);
        gap._door_locked = false;
        gap._cam_facing = true;
        for (int pass = 1; pass <= 2; pass++) {
            body.position = new Vector3(0, 0, -1.5f);
            body.velocity = new Vector3(0, 0, 2);
            // From z -1.5 at speed 2, 0.4 s brings the player to about z -0.7, inside the unlocked
            // gap trigger.
            Engine.Run(0.4f);
            body.velocity = Vector3.zero;
            Assert.False(gap._trigger_locked_door.activeSelf || gap._script_move_handler._on_ground);
            Assert.Same(gap._lock_pivot, body.transform.parent);
            Assert.Equal(0, Count<_smooth_mouse>(body.gameObject));
            // Pass 1 expects light index 1 and pass 2 expects index 2.
            Assert.Same(gap._first_lights[pass], switcher._light);
            Assert.False(switcher._light_enabled);
            Engine.Run(3);
            // After three seconds the handler sits at the start pivot, turned 90 degrees, and the
            // door and player animations are running.
            Assert.Equal(new Vector3(5, 0, 5), gap._handler.position);
            Assert.Equal(90, gap._handler.localEulerAngles.y, 1);
            Assert.True(gap._door_animator.GetBool("_open") && gap._player_animator.GetBool("_door_pass"));
            // The door sound for pass n is the n-th clone, attached to the sfx pivot.
            Assert.Same(gap._sfx_pivot, Clones(gap._sfx_prefab)[pass - 1].transform.parent);
            Engine.Run(1);
            // Circles plus loops equals the pass number, so each pass counts exactly once.
            Assert.Equal(pass, gap._script_hell_handler._circles + gap._script_hell_handler._in_loop);
            Assert.True(body.position.z > 0);
            Assert.True(gap._script_move_handler._on_ground && gap._start_door.activeSelf);
            Assert.False(gap._door_animator.GetBool("_open"));
            // Control returns: the player is through the gap, on the ground, and each mouse-look
            // script is back exactly once.
            Assert.Equal(1, Count<_smooth_mouse>(body.gameObject));
            Assert.Equal(1, Count<_smooth_mouse_camera>(cam.gameObject));
            // After the pass, the handler moves to the awake position and turns 180 degrees.
            Assert.Equal(new Vector3(-5, 0, 0), gap._handler.position);
            Assert.Equal(180, gap._handler.localEulerAngles.y, 1);
            Assert.True(gap._exit_lights[pass - 1] != null && gap._instantiated_light == null);
            // With loop set, the second pass counts into _in_loop rather than _circles, giving 1
            // and 1 at the end.
            gap._script_hell_handler._loop = true;
        }
        Assert.Equal(1, gap._script_hell_handler._circles);
        Assert.Equal(1, gap._script_hell_handler._in_loop);
    }

    [Fact]
    public void WakingDoorPushesThePlayerThenGivesControlBack() {
        var cam = Add<Animator>(Vector3.zero, "MainCamera");
        var body = Player(new Vector3(0, 0, 3));
        body.transform.rotation = Quaternion.Euler(0, 180, 0);
        var door = Trigger<_door_awake>(Vector3.zero);
        door._rb = body;
        door._play = body.gameObject;
        door._cam_tr = cam.gameObject;
        door._animator_cam = cam;
        door._script_mouse_look = body.gameObject.AddComponent<_smooth_mouse>();
        door._script_cam_mouse_look = cam.gameObject.AddComponent<_smooth_mouse_camera>();
        door._sfx_open_prefab = Sound("open");
        door._sfx_click = Sound("click");
        door._force = door._force_smooth = 2;
        Wire(door)._start_door.SetActive(false);
        door._spot.SetActive(false);
        // A local pitch of 350 is 10 degrees the other way; the camera should stay between 350 and
        // 359 while pushed.
        cam.transform.localEulerAngles = new Vector3(350, 0, 0);
        body.velocity = new Vector3(0, 0, -2);
        Engine.Run(1.5f);
        // Without the camera facing the door, walking through it does not start the waking
        // animation.
        Assert.False(door._awake_door_animator.GetBool("_awake"));
        door._cam_facing = true;
        body.position = new Vector3(0, 0, 3);
        Engine.Run(1.2f);
        body.velocity = Vector3.zero;
        Assert.True(door._awake_door_animator.GetBool("_awake"));
        Assert.InRange(cam.transform.localEulerAngles.x, 350, 359);
        Assert.False(door._script_move_handler._on_ground);
        // Unity's overloaded == reports a destroyed object as null, so this checks that both
        // mouse-look scripts were destroyed.
        Assert.True(door._script_mouse_look == null && door._script_cam_mouse_look == null);
        Assert.Same(door._sfx_open_pos, Assert.Single(Clones(door._sfx_open_prefab)).transform.parent);
        float z = body.position.z;
        Engine.Run(0.6f);
        // The push moves the player further toward negative z and turns on the spot.
        Assert.True(body.position.z < z && door._spot.activeSelf);
        Engine.Run(0.5f);
        // Half a second later a click plays, attached to the spot, and the camera's first-pass
        // flag is set.
        Assert.Same(door._spot.transform, Assert.Single(Clones(door._sfx_click)).transform.parent);
        Assert.True(cam.GetBool("_first_pass"));
        Engine.Run(2);
        Assert.True(door._start_door.activeSelf && door._script_move_handler._on_ground);
        Assert.False(door._mini_cor.activeSelf);
        Assert.True(door._par == null && door._add_fix);
        // After the sequence, control is back with one mouse-look script on each object.
        Assert.Equal(1, Count<_smooth_mouse>(body.gameObject));
        Assert.Equal(1, Count<_smooth_mouse_camera>(cam.gameObject));
        // The open sound was created only once over the whole sequence.
        Assert.Single(Clones(door._sfx_open_prefab));
    }
}
