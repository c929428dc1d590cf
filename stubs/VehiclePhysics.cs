// Stand-in for the vehicle physics plug-in (VPVehicleBase, VPVehicleController, VPWheelCollider,
// VPGravity, Channel): a data bus the input script writes to, and a plain kinematic car.
// Throttle speeds it up in the gear's direction (gear -1 is reverse), brake and handbrake slow it
// to a stop, steer turns it in proportion to speed. It reports its forward speed in mm/s on
// vehicle channel slot 0 and its gear on slot 9, and what a short ray down under each corner stands on (triggers aside).
using UnityEngine;

public static class Channel
{
    public const int Input = 0;
    public const int Vehicle = 1;
}

public class VPDataBus
{
    readonly int[][] channels = { new int[16], new int[16], new int[16] };
    public int[] Get(int channel) => channels[channel];
    public int Get(int channel, int slot) => channels[channel][slot];
}

public class VPWheelState
{
    public RaycastHit hit;
}

public class VPVehicleBase : MonoBehaviour
{
    const float Acceleration = 3f;      // m/s² at full throttle
    const float TopSpeed = 10f;         // m/s
    const float Braking = 8f;           // m/s² at full brake or handbrake
    const float TurnPerMetre = 6f;      // degrees of yaw per metre travelled at full steer

    public VPDataBus data = new VPDataBus();
    public VPWheelState[] wheelsState = { new VPWheelState(), new VPWheelState(), new VPWheelState(), new VPWheelState() };

    float speed;

    void FixedUpdate()
    {
        int[] input = data.Get(Channel.Input);
        float dt = Time.deltaTime;
        int gear = input[5];
        speed = Mathf.Clamp(speed + (gear == -1 ? -1 : 1) * input[1] / 10000f * Acceleration * dt, -TopSpeed, TopSpeed);
        float slowing = (input[2] + input[3]) / 10000f * Braking * dt;
        speed = Mathf.Abs(speed) <= slowing ? 0 : speed - System.Math.Sign(speed) * slowing;

        float travel = speed * dt;
        transform.rotation = transform.rotation * Quaternion.Euler(0, input[0] / 10000f * TurnPerMetre * travel, 0);
        transform.position = transform.position + transform.forward * travel;

        data.Get(Channel.Vehicle)[0] = (int)(speed * 1000);
        data.Get(Channel.Vehicle)[9] = gear;
        float[] corners = { -0.8f, 1.5f, 0.8f, 1.5f, -0.8f, -1.5f, 0.8f, -1.5f };
        for (int i = 0; i < 4; i++)
        {
            Physics.Raycast(transform.TransformPoint(new Vector3(corners[2 * i], 0.5f, corners[2 * i + 1])), -Vector3.up, out RaycastHit hit, 3f, -1, QueryTriggerInteraction.Ignore);
            wheelsState[i].hit = hit;
        }
    }
}

public class VPVehicleController : VPVehicleBase { }

public class VPWheelCollider : MonoBehaviour { }

public class VPGravity : MonoBehaviour
{
    // Rigidbodies are not simulated here, so there is nothing to configure.
    public static void ConfigureRigidbodies() { }
}
