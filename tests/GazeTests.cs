/*
 * Builds a camera with zoom and depth of field, then places disabled, tagged targets 3 units from
 * the origin at 45-degree steps. Turning the camera onto one target at a time checks which flag
 * the gaze raycast sets for each tag. With the camera aimed and zoomed, it also checks that the
 * stare sender fires after its timer and that an object tagged for action is consumed. The zoom
 * must be held before the loop, because some flags need both a raycast and the zoom.
 */
using UnityEngine;
using Xunit;

public class GazeTests : Host {
    /// <summary>
    /// The position is the forward offset turned by the yaw: at a yaw of 90, (0, 0, 3) becomes (3,
    /// 0, 0). Each target is disabled so that only the camera-side scripts write its flags.
    /// </summary>
    static T Target<T>(float yaw, string tag) where T : Behaviour {
        var target = Add<T>(Quaternion.Euler(0, yaw, 0) * new Vector3(0, 0, 3), tag);
        target.gameObject.AddComponent<BoxCollider>();
        target.enabled = false;
        return target;
    }

    [Fact]
    public void ZoomEasesTheViewAndTheGazeFlagsWhatItRestsOn() {
        var vision = Add<Camera>().gameObject.AddComponent<_vision_handler>();
        vision._zoom_keycode = KeyCode.Mouse1;
        vision._normal_fov = 60;
        vision._zoomed_fov = 30;
        vision._smooth = 5;
        var dof = vision.gameObject.AddComponent<_dynamic_dof>();
        dof._script_vision_handler = vision;
        dof._pivot_dof = new GameObject("pivot").transform;
        dof._mask = dof._mask_2 = ~0;
        dof._script_hell_handler = Add<_hell_handler>();
        dof._script_hell_handler.enabled = false;
        dof._action_tag = "_action";
        dof._door_trigger_string = "_door";
        dof._light_switcher_string = "_switch";
        var locked = Target<_locked_door_handler>(0, "_door");
        var waking = Target<_door_awake>(45, "_trigger_door_awake");
        var switcher = Target<_light_switcher>(90, "_switch");
        var radio = Target<_trigger_radio>(135, "_trigger_radio");
        var stare = Target<_stare_reciver>(180, "_stare_trigger");
        var gap = Target<_gap_handler>(225, "_trigger_door_gap");
        // The action target sits at yaw 270, with a rigidbody, a child box and a second box
        // further out at (-6, 0, 0), behind it.
        var action = Add<_stare_reciver>(new Vector3(-3, 0, 0), "_action");
        action.gameObject.AddComponent<Rigidbody>();
        Add<BoxCollider>(action.transform.position).transform.parent = action.transform;
        Add<BoxCollider>(new Vector3(-6, 0, 0));
        var sender = Add<_stare_sender>();
        sender._script_stare_reciver = stare;
        sender._timer_limit = 1;
        // At rest the camera faces the locked door at z = 3, and the focus pivot should be part of
        // the way toward that hit, between 0.1 and 2.4.
        Engine.Run(0.5f);
        Assert.True(locked._cam_facing);
        Assert.InRange(dof._pivot_dof.position.z, 0.1f, 2.4f);
        Engine.Press(KeyCode.Mouse1);
        Engine.Run(1);
        Assert.Equal(30, vision._cam.fieldOfView, 0);
        Behaviour[] targets = { waking, switcher, radio, stare, gap };
        // For target i the camera turns to 45 × (i + 1) degrees, for example i = 2 gives 135, the
        // radio. Only that target's flag may be true, and the locked door must have cleared.
        for (int i = 0; i < targets.Length; i++) {
            vision.transform.rotation = Quaternion.Euler(0, 45 * (i + 1), 0);
            Engine.Run(0.5f);
            Assert.Equal(new[] { i == 0, i == 1, i == 2, i == 3, i == 4, false }, new[] {
                waking._cam_facing, switcher._raycast && switcher._cam_zoomed, radio._raycast && radio._cam_zoomed,
                stare._raycast && stare._cam_zoomed, gap._cam_facing, locked._cam_facing });
        }
        // Bearing 315 has no target, so the gap flag must clear and no errors should be logged.
        vision.transform.rotation = Quaternion.Euler(0, 315, 0);
        Engine.Run(0.1f);
        Assert.False(gap._cam_facing);
        Assert.Empty(Engine.errors);
        Assert.False(sender._action);
        // Staring at the stare target for 1.1 s, longer than its 1 s limit, must set the sender's
        // action.
        vision.transform.rotation = Quaternion.Euler(0, 180, 0);
        Engine.Run(1.1f);
        Assert.True(sender._action);
        // Facing the action object counts one hell circle, destroys the object and resets the
        // sender's timer to 0.
        vision.transform.rotation = Quaternion.Euler(0, 270, 0);
        Engine.Run(0.5f);
        Assert.Equal(1, dof._script_hell_handler._in_circle);
        Assert.True(action == null);
        Assert.Equal(0, sender._timer);
        Engine.Release(KeyCode.Mouse1);
        Engine.Run(1);
        Assert.Equal(60, vision._cam.fieldOfView, 0);
    }
}
