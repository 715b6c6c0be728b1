/*
 * Checks the props that move by themselves and the triggers that chain events. Birds, a pigeon, a
 * crouching walker, a patrol figure and a window figure move frame by frame, and some destroy
 * themselves. A bottle, falling letters and a particles trigger hand events on. Lights and
 * spotlights ease to set poses, and a window light tracks the player's distance. Most checks are
 * timed runs that compare positions, velocities and flags against expected ranges.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PropTests : Host {
    [Fact]
    public void CreaturesFlyWalkPatrolAndLeave() {
        // After one frame the wings are expected at z = 0.1, and they must be gone before 150
        // frames end.
        var wings = Add<_birds_wings>();
        wings._vector = Vector3.forward;
        wings._smooth = 0.1f;
        wings._life_time = 1;
        // The pigeon must be playing its clip at speed 2 and partway to its end point at z = 10,
        // between 4 and 9.9.
        var pigeon = Wire(Add<_pigeon_ai>());
        pigeon._animation = pigeon.gameObject.AddComponent<Animation>();
        pigeon._animation.AddClip(new AnimationClip(5), "Take 001");
        pigeon._anima_speed = 2;
        pigeon._smooth = 1;
        pigeon._end_point.position = new Vector3(0, 0, 10);
        pigeon._start = true;
        // A box 3 units ahead blocks the crouching walker; facing +z, it is expected to stop at z
        // = 2 and stay there.
        var crouch = Add<_crouch_ai>(new Vector3(20, 0, 0));
        crouch._mask = 1;
        crouch._move_speed = 1;
        Add<BoxCollider>(new Vector3(20, 0, 3));
        var testo = Add<_testo>(new Vector3(5, 0, 5));
        testo._speed = 5;
        testo._pivots = new Transform[5];
        // Pivots at (i % 2, 0, i / 2) give the points (0,0,0), (1,0,0), (0,0,1), (1,0,1) and
        // (0,0,2).
        for (int i = 0; i < 5; i++) (testo._pivots[i] = new GameObject("pivot").transform).position = new Vector3(i % 2, 0, i / 2);
        var jill = Add<_jill_window_translate>(new Vector3(0, 0, 7));
        jill._val = 2;
        Engine.Frame();
        crouch.transform.rotation = Quaternion.identity;
        Assert.Equal(0.1f, wings.transform.position.z, 3);
        var order = new List<int> { testo._cur_target };
        for (int f = 0; f < 150; f++) {
            Engine.Frame();
            // A target index is added only when it changes, so the list shows the order of visits,
            // which must run 0 to 4 and then back to 0.
            if (order[^1] != testo._cur_target) order.Add(testo._cur_target);
        }
        Assert.True(wings == null && jill == null);
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 0 }, order.GetRange(0, 6));
        Assert.True(pigeon._animation.isPlaying);
        Assert.Equal(2, pigeon._animation["Take 001"].speed);
        Assert.InRange(pigeon.transform.position.z, 4, 9.9f);
        Assert.Equal(2, crouch.transform.position.z, 1);
        Engine.Run(2);
        Assert.Equal(2, crouch.transform.position.z, 1);
    }

    [Fact]
    public void PropsFallMoveAndHandOn() {
        var bottle = Add<_bottle_event>();
        bottle._rb = bottle.gameObject.AddComponent<Rigidbody>();
        bottle._velocity = Vector3.up;
        bottle._yield = 1;
        var letters = Add<_falling_letters>();
        letters._letters = new[] { new GameObject("a"), new GameObject("b") };
        letters._letters_2 = new[] { new GameObject("c") };
        letters._force_vector = Vector3.right;
        var particles = Trigger<_particles_trigger>(Vector3.zero);
        particles._next_go = new GameObject("next");
        particles._next_go.SetActive(false);
        var player = Player(new Vector3(0, 0, -1));
        player.velocity = new Vector3(0, 0, 2);
        var window = Add<_window_distance>(new Vector3(0, 0, 18));
        window._player = player.transform;
        window._light_tr = new GameObject("window light").transform;
        window._smooth = 50;
        var light = Add<_light_move>();
        light._dir = new Vector3(0, 5, 0);
        light._qua = new Vector3(0, 90, 0);
        light._smooth = 2;
        var spot = Add<_ending_point_spotlight>();
        spot._new_rot = new Vector3(0, 45, 0);
        spot._smooth = 2;
        Engine.Run(0.5f);
        // A frame after its velocity is zeroed, the bottle has it back. By 1.5 s adding has
        // stopped, and a zeroed velocity stays at zero.
        bottle._rb.velocity = Vector3.zero;
        Engine.Frame();
        Assert.Equal(Vector3.up, bottle._rb.velocity);
        Engine.Run(1);
        // At 1.5 s only the first group of letters has a convex collider and a continuous
        // rigidbody. The second group gets its push, Vector3.right, by 3.5 s.
        Assert.True(letters._step_1 && !letters._step_2);
        Assert.True(letters._letters[1].GetComponent<MeshCollider>().convex);
        Assert.Equal(CollisionDetectionMode.Continuous, letters._letters[0].GetComponent<Rigidbody>().collisionDetectionMode);
        Assert.Null(letters._letters_2[0].GetComponent<Rigidbody>());
        Assert.False(bottle._add);
        bottle._rb.velocity = Vector3.zero;
        // The player starts at z = -1 moving at 2 per second, so it enters the trigger at the
        // origin. The trigger then turns on the next object and turns itself off.
        Assert.True(particles._next_go.activeSelf && !particles.gameObject.activeSelf);
        // The window light reads 3.3 while the player is near and has eased to 3 by 3.5 s. It
        // stays at 3 even with the player moved 100 units away.
        Assert.Equal(3.3f, window._light_tr.position.y, 1);
        Engine.Run(2);
        Assert.Equal(Vector3.right, letters._letters_2[0].GetComponent<Rigidbody>().velocity);
        Assert.Equal(1, letters._letters[0].GetComponent<Rigidbody>().velocity.x);
        Assert.Equal(Vector3.zero, bottle._rb.velocity);
        Assert.True(Vector3.Distance(light.transform.position, light._dir) < 0.01f);
        Assert.Equal(90, light.transform.eulerAngles.y, 0);
        Assert.Equal(45, spot.transform.eulerAngles.y, 0);
        Assert.Equal(3, window._light_tr.position.y, 1);
        player.position = new Vector3(0, 0, -100);
        Engine.Frame();
        Assert.Equal(3, window._light_tr.position.y, 2);
    }
}
