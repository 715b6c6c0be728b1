/*
 * Checks the camera stack. Mouse input rolls the camera, two lagging rotators trail a turning
 * parent, and the head shake fades. The emotion script changes the lag speed, and a set of
 * followers, pivots and look-at helpers copy or ease toward one target. Single frames show partial
 * motion, and longer runs show where each value settles.
 */
using UnityEngine;
using Xunit;

public class CameraTests : Host {
    /// <summary>
    /// Gives the angle in degrees between two rotations, used for the closeness checks below.
    /// </summary>
    static float Angle(Quaternion a, Quaternion b) => Quaternion.Angle(a, b);

    [Fact]
    public void CameraRollsLagsShakesAndEases() {
        var cam = Add<Camera>(Vector3.zero, "MainCamera");
        var roll = Add<CameraAngleRotator>();
        roll.SmoothRotation = 5;
        var parent = new GameObject("parent").transform;
        var delay = Add<RotationBasedDelay>();
        delay.transform.parent = parent;
        var follow = Add<RotationBasedDelay1>();
        follow._target = parent.gameObject;
        var emotions = Add<playerEmotions>();
        emotions._script_cam_delay = delay;
        var shake = cam.gameObject.AddComponent<headShaking>();
        // shakeInt is static, so it is set on the type rather than the instance; the test expects
        // it to decay below 1 within a second.
        headShaking.shakeInt = 50;
        Engine.Axis("Mouse X", 2);
        Engine.Frame();
        Assert.True(Angle(Quaternion.identity, cam.transform.rotation) > 1);
        parent.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Frame();
        // One frame after a 90-degree parent turn, both lagging objects should be partway there,
        // hence the open 1 to 89 range.
        Assert.InRange(Angle(parent.rotation, delay.transform.rotation), 1, 89);
        Assert.InRange(Angle(parent.rotation, follow.transform.rotation), 1, 89);
        Engine.Run(1);
        // With Mouse X held at 2, the roll settles at local z 340, that is, 20 degrees the other
        // way, within one second at SmoothRotation 5.
        Assert.Equal(340, roll.transform.localEulerAngles.z, 0);
        Assert.True(Angle(parent.rotation, delay.transform.rotation) < 1);
        Assert.True(Angle(parent.rotation, follow.transform.rotation) < 1);
        Assert.True(headShaking.shakeInt < 1);
        // The normal lag speed lies between 7 and 14; seeing the ball drives it to 4 over five
        // seconds.
        Assert.InRange(delay.speed, 7, 14);
        emotions._seeing_ball = true;
        Engine.Run(5);
        Assert.Equal(4, delay.speed, 0);
        Engine.Axis("Mouse X", 0);
        delay._freeze = true;
        parent.rotation = Quaternion.identity;
        Engine.Frame();
        // Once frozen, the delay object should match its parent within one frame instead of
        // lagging.
        Assert.True(Angle(parent.rotation, delay.transform.rotation) < 0.1f);
        Engine.Run(1);
        // With mouse input back at zero, the roll eases back to level.
        Assert.True(Angle(Quaternion.identity, roll.transform.localRotation) < 0.5f);
    }

    [Fact]
    public void FollowersCopyTheirTargetsAndEaseTheirRotation() {
        var target = new GameObject("target").transform;
        target.position = new Vector3(1, 2, 3);
        target.rotation = Quaternion.Euler(0, 40, 0);
        var s1 = Add<RotationSlerp>();
        var s2 = Add<RotationSlerp2>();
        var s3 = Add<RotationSlerp3>();
        s1._target = s2._target = s3._target = s2.ToFollow = s3.ToFollow = target;
        s2.lerpSmooth = s3.lerpSmooth = 5;
        var pos = Add<_trigger_pos>();
        pos._target = target;
        var pivot = Add<_following_pivot>(new Vector3(0, 5, 0));
        pivot._target = target;
        // The pivot starts at y 5, so a clamp of 0 to 4 should pull it to 4 on the first frame.
        pivot._y_clamp = new Vector2(0, 4);
        var look = Add<_transform_lookat>(new Vector3(1, 2, 0));
        look._target = target;
        look._smooth = 50;
        var logic = Add<_camera_logic>();
        var up = Add<_camera_up>();
        up._lig = new GameObject("light").transform;
        Engine.Axis("Mouse X", 0.4f);
        Engine.Frame();
        Assert.Equal(4, pivot.transform.position.y, 1);
        Assert.Equal(1, logic._smooth_x);
        // The plain followers and the trigger position copy the target position at once, with no
        // easing.
        foreach (var t in new Component[] { s1, s2, s3, pos }) Assert.Equal(target.position, t.transform.position);
        Engine.Run(3);
        Assert.True(Angle(s2.transform.localRotation, target.localRotation) < 1);
        Assert.True(Angle(s3.transform.rotation, target.rotation) < 1);
        Assert.Equal(0, s1.transform.eulerAngles.z);
        // After three seconds the pivot, which was clamped at first, has moved to within 0.2 of
        // the target.
        Assert.True(Vector3.Distance(pivot.transform.position, target.position) < 0.2f);
        // Looking from (1, 2, 0) at the target at (1, 2, 3) gives a straight +z forward.
        Assert.True(Vector3.Distance(look.transform.forward, Vector3.forward) < 0.01f);
        Assert.InRange(up._lig.localPosition.y, 0.1f, 0.2f);
    }
}
