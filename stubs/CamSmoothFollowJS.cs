// Stand-in for the camera-follow script that lived outside the C# scripts: the camera keeps
// behind and above its target, turns smoothly with it and looks at it.
using UnityEngine;

public class CamSmoothFollowJS : MonoBehaviour
{
    const float Distance = 8f, Height = 3.5f, TurnDamping = 3f, HeightDamping = 2f;

    public Transform target;

    void LateUpdate()
    {
        if (target == null) return;
        float yaw = Mathf.LerpAngle(transform.eulerAngles.y, target.eulerAngles.y, TurnDamping * Time.deltaTime);
        Vector3 place = target.position - Quaternion.Euler(0, yaw, 0) * Vector3.forward * Distance;
        place.y = Mathf.Lerp(transform.position.y, target.position.y + Height, HeightDamping * Time.deltaTime);
        transform.position = place;
        transform.LookAt(target);
    }
}
