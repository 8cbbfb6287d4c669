using UnityEngine;

/// <summary>
/// Auto mode of the main camera: while enabled, the camera follows the device's gyroscope.
/// </summary>
public class GyroController : MonoBehaviour
{
    void OnEnable()
    {
        Input.gyro.enabled = true;
    }

    void Update()
    {
        // The gyroscope's attitude is right-handed, Unity's frame left-handed, so z and w change
        // sign; the 90 degree turn about X makes a phone held upright look at the horizon.
        Quaternion attitude = Input.gyro.attitude;
        transform.rotation = Quaternion.Euler(90f, 0f, 0f) * new Quaternion(attitude.x, attitude.y, -attitude.z, -attitude.w);
    }
}
