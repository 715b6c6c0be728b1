/*
 * Moves a player body through triggers at a fixed speed and checks the counters and spawns on the
 * hell handler, then checks what a new circle resets. In the first test the player moves at 2
 * units per second past the counting trigger at z = 3, the door at z = 7 and the birds trigger at
 * z = 11. The handler itself is disabled during this. The second test sets the circle and
 * in-circle values by hand and lets one frame apply the switch.
 */
using UnityEngine;
using Xunit;

public class TriggerTests : Host {
    [Fact]
    public void PlayerWalkingThroughTriggersCountsOnceAndKnocksEachEntry() {
        var hell = Add<_hell_handler>();
        hell.enabled = false;
        var pass = Trigger<_onTrigger>(new Vector3(0, 0, 3));
        pass._script_hell_handler = hell;
        var door = Trigger<_locked_door_handler>(new Vector3(0, 0, 7));
        door._script_hell_handler = hell;
        door._cam_facing = door._script_trigger = true;
        door._sfx_prefab = Sound("knock");
        door._pivot = door.gameObject;
        var birds = Trigger<_on_trigger_birds_impact>(new Vector3(0, 0, 11));
        birds._script_hell_handler = hell;
        var player = Player();
        player.velocity = new Vector3(0, 0, 2);
        // After 2.5 s the player is at z = 5, past the pass trigger, which counted once and is
        // destroyed.
        Engine.Run(2.5f);
        Assert.Equal(1, hell._in_circle);
        Assert.True(pass == null);
        // By z = 9 the door is passed, so the count is 2 and one knock has spawned.
        Engine.Run(2);
        Assert.Equal(2, hell._in_circle);
        Assert.Single(Clones(door._sfx_prefab));
        // Backing up to z = 7 re-enters the door, spawning a second knock while the count stays at
        // 2.
        player.velocity = new Vector3(0, 0, -2);
        Engine.Run(1);
        Assert.Equal(2, hell._in_circle);
        Assert.Equal(2, Clones(door._sfx_prefab).Length);
        // Forward 2 s reaches z = 11 inside the birds trigger. One more second carries the player
        // past it and clears the flag.
        player.velocity = new Vector3(0, 0, 2);
        Engine.Run(2);
        Assert.True(hell._in_birds_trigger);
        Engine.Run(1);
        Assert.False(hell._in_birds_trigger);
    }

    [Fact]
    public void NewCircleSwitchesLightingResetsTheCountAndRecoloursTheBall() {
        var hell = Wire(Add<_hell_handler>());
        hell._lighting_sets = new[] { new GameObject(), new GameObject(), new GameObject() };
        var tint = Wire(hell._script_ball_random_tint);
        // Five tints. Whatever index _color_tint holds after the frame must match the material
        // colour.
        tint._tints = new[] { Color.red, Color.green, Color.black, Color.white, new Color(0, 0, 1) };
        tint._ball_pivot.position = new Vector3(1, 2, 3);
        tint._rb_ball.velocity = Vector3.one;
        // Circle 1 should leave only the second lighting set active and reset _in_circle from 2 to
        // 0.
        hell._circles = 1;
        hell._in_circle = 2;
        Engine.Frame();
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(hell._lighting_sets, g => g.activeSelf));
        Assert.Equal(0, hell._in_circle);
        Assert.Equal(tint._tints[tint._color_tint], tint._material.color);
        // The ball is moved to its pivot at (1, 2, 3) and its velocity is cleared.
        Assert.Equal(new Vector3(1, 2, 3), tint.transform.position);
        Assert.Equal(Vector3.zero, tint._rb_ball.velocity);
        Assert.True(hell._script_ui_interact.enabled);
        // The unlocked door stays active at 1.9 s and is replaced by the locked door and pigeon by
        // 2.1 s.
        Engine.Run(1.9f);
        Assert.True(hell._bedroom_door_unlocked.activeSelf);
        Engine.Run(0.2f);
        Assert.False(hell._bedroom_door_unlocked.activeSelf);
        Assert.True(hell._bedroom_door_locked.activeSelf && hell._pigeon.activeSelf);
        Assert.Empty(Engine.errors);
    }
}
