/*
 * Checks ground movement on a body yawed 90 degrees so that forward runs along +x. Each test gets
 * a fresh player from the constructor. It has ground stop speed 1, sprint on LeftShift at speed 3
 * and ladder speed 0.5. The tests hold the vertical axis and read position, speed, energy, the
 * ladder cap and the companion's arrival and departure.
 */
using UnityEngine;
using Xunit;

public class WalkTests : Host {
    _move_handler move;

    public WalkTests() {
        Add<Camera>(Vector3.zero, "MainCamera");
        var body = Player();
        // With a yaw of 90, forward input should move along x and leave z at 0.
        body.transform.rotation = Quaternion.Euler(0, 90, 0);
        move = body.gameObject.AddComponent<_move_handler>();
        move._animator = Add<Animator>();
        Wire(move);
        move._on_ground = true;
        move._ground_stop_speed = 1;
        move._on_ground_sprint_keycode = KeyCode.LeftShift;
        move._on_ground_sprint_speed = 3;
        move._ladder_speed = 0.5f;
    }

    [Fact]
    public void HeldInputWalksAlongTheBodysForwardOnlyOnGroundAndEnabled() {
        Engine.Axis("Vertical", 1);
        Engine.Run(3);
        Assert.InRange(move._rb.position.x, 1, 3);
        Assert.Equal(0, move._rb.position.z, 3);
        Assert.InRange(move._ground_speed, 1.4f, 1.6f);
        // _x_vel is expected to read -1 while walking on this heading.
        Assert.Equal(-1, move._animator.GetFloat("_x_vel"), 3);
        Engine.Axis("Vertical", 0);
        Engine.Run(1);
        // Releasing input lets ground speed fall from about 1.5 to about 0.5 within 1 s.
        Assert.InRange(move._ground_speed, 0.4f, 0.6f);
        Engine.Axis("Vertical", 1);
        // Neither a disabled handler nor an airborne body should move x.
        move._enabled = false;
        var x = move._rb.position.x;
        Engine.Run(1);
        move._enabled = true;
        move._on_ground = false;
        Engine.Run(1);
        Assert.Equal(x, move._rb.position.x);
    }

    [Fact]
    public void SprintDrainsEnergyLadderSlowsAndTheCompanionLeaves() {
        Engine.Axis("Vertical", 1);
        Engine.Press(KeyCode.LeftShift);
        // Shift does nothing until _can_sprint is set. Once it is set, speed passes 1.6 and energy
        // drops to about 91 in 3 s.
        Engine.Run(3);
        Assert.False(move._on_ground_sprint);
        move._can_sprint = true;
        Engine.Run(3);
        Assert.True(move._ground_max_speed > 2 && move._ground_speed > 1.6f);
        Assert.InRange(move._energy, 90, 92);
        Engine.Release(KeyCode.LeftShift);
        // Two seconds without sprint regain roughly 3 energy.
        Engine.Run(2);
        Assert.InRange(move._energy, 93.5f, 94.5f);
        // The ladder caps both max speed and speed at 0.5.
        move._ladder = true;
        Engine.Run(4);
        Assert.Equal(0.5f, move._ground_max_speed, 1);
        Assert.Equal(0.5f, move._ground_speed, 1);
        move._lisa.SetActive(false);
        // _lisa_shadow reactivates the companion, whose _x_vel matches the body's -1.
        move._lisa_shadow = true;
        Engine.Frame();
        Assert.True(move._lisa.activeSelf);
        Assert.Equal(-1, move._lisa_animator.GetFloat("_x_vel"), 3);
        move._lisa_destroy = true;
        // _lisa_destroy sets _leave, then between 2.9 s and 3.1 s hides the companion and clears
        // _lisa_shadow.
        Engine.Run(2.9f);
        Assert.True(move._lisa_animator.GetBool("_leave") && move._lisa.activeSelf);
        Engine.Run(0.2f);
        Assert.False(move._lisa.activeSelf || move._lisa_shadow);
    }
}
