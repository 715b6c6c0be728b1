/*
 * Drives three ball scenes through the engine clock and checks the ball handler, the ball impact
 * and the spider web against timed assertions. The Ball helper builds a handler with a rigidbody,
 * collider, audio source, a disabled hell handler and a player 2.5 units ahead, so each test only
 * sets the state it is about. Each test splits time into Engine.Run slices and asserts between
 * them, so the split points mark when each event is expected.
 */
using UnityEngine;
using Xunit;

public class BallTests : Host {
    /// <summary>
    /// The hell handler is disabled so its own update does nothing, while tests can still write its
    /// fields for the ball to read.
    /// </summary>
    _ball_handler Ball(Vector3 velocity) {
        var ball = Add<_ball_handler>(Vector3.zero, "_ball");
        ball._rb = ball.gameObject.AddComponent<Rigidbody>();
        ball._rb.velocity = velocity;
        ball._ball_col = ball.gameObject.AddComponent<BoxCollider>();
        ball._audio = ball.gameObject.AddComponent<AudioSource>();
        ball._sfx_ball_hit = new AudioClip("hit", 1);
        ball._script_hell_handler = Add<_hell_handler>();
        ball._script_hell_handler.enabled = false;
        ball._spider_web = new GameObject("web");
        ball._player_col = Player(new Vector3(0, 0, 2.5f)).GetComponent<BoxCollider>();
        return ball;
    }

    [Fact]
    public void DoorPushedBallPassesThePlayerAndBouncesOffTheWall() {
        var ball = Ball(Vector3.zero);
        Add<BoxCollider>(new Vector3(0, 0, 5), "_collider");
        ball._door_hit = true;
        ball._direction = Vector3.forward;
        ball._velocity = ball._max_speed = 2;
        // At speed 2 the ball reaches z 3 after 1.5 s, past the player at 2.5. Its unit box first
        // meets the wall's face at z 4.5 at about 2 s, inside the second slice.
        Engine.Run(1.5f);
        Assert.True(ball._spider_web.activeSelf);
        Assert.Empty(ball._audio.oneShots);
        Engine.Run(0.6f);
        Assert.Equal((ball._sfx_ball_hit, 0.7f), Assert.Single(ball._audio.oneShots));
        // A single hit at volume 0.7 with velocity -2 shows the bounce reverses direction but
        // keeps the full speed.
        Assert.Equal(-2, ball._velocity);
        Assert.True(ball._side_touch && ball._rb.velocity.z < 0);
    }

    [Fact]
    public void BallHittingThePlayerHidesTheWebAndTheCatchSteersItHome() {
        var ball = Ball(new Vector3(0, 0, 2));
        var trigger = Trigger<_ball_trigger>(new Vector3(0, 0, 4));
        trigger._script_ball_handler = ball;
        ball._script_hell_handler._my_tint = true;
        ball._catch_pos = new GameObject("catch").transform;
        ball._catch_pos.position = new Vector3(3, 1, 6);
        ball._trigger_distance = 2;
        // By 0.8 s the ball has met the player, which hides the web, but has not reached the
        // trigger at z 4, so no catch yet.
        Engine.Run(0.8f);
        Assert.False(ball._spider_web.activeSelf);
        Assert.False(ball._catch);
        Assert.False(ball._script_hell_handler._ball_catch_trigger);
        Engine.Run(1);
        // Unity's overloaded == reports a destroyed object as null, so this checks that the
        // trigger removed itself once the catch began.
        Assert.True(ball._catch && trigger == null);
        Assert.Equal(0, ball._rb.velocity.y);
        Engine.Run(6);
        Assert.True(ball._script_hell_handler._ball_catch_trigger);
        // A squared distance of 3.1 allows the ball to settle within about 1.76 units of the catch
        // point.
        Assert.True((ball._rb.position - ball._catch_pos.position).sqrMagnitude <= 3.1f);
    }

    [Fact]
    public void ImpactLaunchesTheBallAndTheWebStretchesUntilItHides() {
        var impact = Add<_ball_impact>();
        impact._rg = impact.gameObject.AddComponent<Rigidbody>();
        impact._pivot_impact = new GameObject("pivot").transform;
        impact._direction = Vector3.forward;
        var web = Add<_ball_spider_web>();
        web._ball = impact.transform;
        web._bone = new GameObject("bone").transform;
        web._bone_1 = new GameObject("bone 1").transform;
        web._dist_limit = 2;
        web._mat_spider_web = new Material();
        // A forward direction should give a velocity of exactly one unit forward after one second.
        Engine.Run(1);
        Assert.Equal(Vector3.forward, impact._rg.velocity);
        // The dissolve value is compared to one decimal place, and the web is still visible.
        Assert.Equal(0.7f, web._mat_spider_web.GetFloat("__destroy"), 1);
        Assert.True(web.gameObject.activeSelf);
        Engine.Run(1.1f);
        // Moving at 1 unit per second, the ball is about 2.1 units out at 2.1 s, past the 2-unit
        // limit, so the web hides.
        Assert.False(web.gameObject.activeSelf);
    }
}
