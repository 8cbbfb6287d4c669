using UnityEngine;

/// <summary>
/// Manual mode of the main camera: while enabled, a drag turns the camera, "Mouse X" in yaw and
/// "Mouse Y" in pitch.
/// </summary>
public class CameraController : MonoBehaviour
{
    const float speed = 2f;
    float yaw, pitch;

    void OnEnable()
    {
        // Starts from where auto mode left the camera.
        yaw = transform.eulerAngles.y;
        pitch = transform.eulerAngles.x;
    }

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            yaw += Input.GetAxis("Mouse X") * speed;
            pitch -= Input.GetAxis("Mouse Y") * speed;
            transform.rotation = Quaternion.Euler(pitch, yaw, 0f);
        }
    }
}
