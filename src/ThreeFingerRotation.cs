using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Tilts this object around its X axis by vertical mouse motion while mouse button 3 is held. This
/// only happens when Manual.Instance.IsRot is set and the pointer is not over UI.
/// </summary>
public class ThreeFingerRotation : MonoBehaviour
{
    int i;
    float t;
    float f_lastY;
    float f_difY = 0.5f;
    int i_direction = 1;
    // Use this for initialization
    void Start()
    {

    }
    public float perspectiveZoomSpeed = 0.5f;
    public float orthoZoomSpeed = 0.5f;

    void Update()
    {

        if (!EventSystem.current.IsPointerOverGameObject())
        {

            if (Manual.Instance.IsRot)
            {
                if (Input.GetMouseButtonDown(3))
                {

                    f_difY = 0;

                }
                else if (Input.GetMouseButton(3))
                {

                    // The step is the absolute difference between the stored value and the current
                    // axis; its sign comes from the comparisons below.
                    f_difY = Mathf.Abs(f_lastY - Input.GetAxis("Mouse Y"));
                    if (f_lastY < Input.GetAxis("Mouse Y"))
                    {
                        i_direction = -1;
                        transform.Rotate(Vector3.left, -f_difY);
                    }
                    if (f_lastY > Input.GetAxis("Mouse Y"))
                    {
                        i_direction = 1;
                        transform.Rotate(Vector3.left, f_difY);

                    }
                    f_lastY = -Input.GetAxis("Mouse Y");

                }
            }
        }

    }


}
