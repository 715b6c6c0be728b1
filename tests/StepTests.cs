/*
 * Walks a player body forward into a ladder trigger while recording the footstep and flashlight
 * alternation, then lets the ladder take over. The move handler, animator script, bob handler and
 * walk-sound handler are wired by hand. This lets ground speed reach the bob animation speed and
 * the footstep source. The loop records only changes in the source's x offset and the flashlight
 * flag, so the lists hold the sequence of steps rather than one sample per frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StepTests : Host {
    [Fact]
    public void WalkingAlternatesStepsAndTheLadderChangesTheSurface() {
        Add<Camera>(Vector3.zero, "MainCamera");
        var body = Player();
        var move = body.gameObject.AddComponent<_move_handler>();
        move._on_ground = true;
        move._ground_stop_speed = 1;
        move._ladder_speed = 1;
        move._animator = Add<Animator>();
        var anim = body.gameObject.AddComponent<_animator>();
        anim._rigid = body;
        var bob = Add<_bob_handler>();
        bob._player = body.gameObject;
        bob._script_animator = anim;
        bob._flashlight_animator = Add<Animator>();
        // The walk clip speed is expected to be the ground speed clamped to 0.5..1.2.
        bob._speed_clamp = new Vector2(0.5f, 1.2f);
        bob.animations = bob.gameObject.AddComponent<Animation>();
        bob.animations.AddClip(new AnimationClip(0.3f), "walkLeft");
        bob.animations.AddClip(new AnimationClip(0.3f), "walkRight");
        var sfx = Add<_sfx_walk_handler>();
        sfx._player = body.gameObject;
        sfx._script_bob_handler = bob;
        sfx._audio_foots = sfx.gameObject.AddComponent<AudioSource>();
        sfx._audio_foots_t = sfx.transform;
        sfx._sfx_left_walk = new[] { new AudioClip("left", 0.2f) };
        sfx._sfx_right_walk = new[] { new AudioClip("right", 0.2f) };
        sfx._sfx_ladder = new[] { new AudioClip("ladder", 0.2f) };
        // Per-surface volumes. The ladder's _my_mat of 1 selects 0.8.
        sfx._materials_sounds = new[] { 0.5f, 0.8f };
        var ladder = Trigger<_ladder_trigger>(new Vector3(0, 0, 2));
        ladder._script_sfx_walk = sfx;
        ladder._script_move_handler = move;
        ladder._my_mat = 1;
        Engine.Axis("Vertical", 1);
        var sides = new List<float>();
        var lights = new List<bool>();
        // Frames until the trigger at z = 2 sets _ladder. By then the body is past z = 0.9.
        while (!move._ladder) {
            Engine.Frame();
            // Recording only changes gives alternating entries: -0.1 for a left step and 0.1 for a
            // right one.
            if (sides.Count == 0 || sides[^1] != sfx.transform.localPosition.x) sides.Add(sfx.transform.localPosition.x);
            if (lights.Count == 0 || lights[^1] != bob._flashlight_animator.GetBool("_left")) lights.Add(bob._flashlight_animator.GetBool("_left"));
        }
        Assert.Equal(new[] { -0.1f, 0.1f, -0.1f, 0.1f }, sides.GetRange(0, 4));
        Assert.Equal(new[] { false, true, false }, lights.GetRange(0, 3));
        Assert.Equal(Mathf.Clamp(move._ground_speed, 0.5f, 1.2f), bob.animations["walkLeft"].speed);
        // The animator speed trails the ground speed by at most 0.1.
        Assert.InRange(anim._speed, move._ground_speed - 0.1f, move._ground_speed);
        Assert.True(body.position.z > 0.9f);
        Engine.Run(1);
        Assert.Equal(1, sfx._material);
        Assert.Equal(sfx._sfx_ladder[0], sfx._audio_foots.clip);
        Assert.Equal(0.8f, sfx._audio_foots.volume);
        // Three more seconds end the ladder state, but the surface stays at 1.
        Engine.Run(3);
        Assert.False(move._ladder);
        Assert.Equal(1, sfx._material);
    }
}
