/*
 * Pinch-to-zoom for the main camera. While no UI object is selected and exactly two touches are
 * down, the change in finger distance since the last frame adjusts orthographic size or field of
 * view. For a perspective camera the result is clamped, with a higher floor while Truck3D's shaded
 * model is showing.
 */
using UnityEngine;

public class PZoom : MonoBehaviour
{

    float prevDist;
    public float zoomSpeed = 2f;
    public float zMaxLimit, zMinLimit;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Zoom is skipped whenever the EventSystem has a selected object.
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == null)
        {


            if (Input.touchCount > 0)
            {

                if (Input.touchCount == 2)
                {
                    // A finger just landing resets the baseline distance, so the first move does
                    // not jump by the distance left over from an earlier gesture.
                    if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
                    {
                        prevDist = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
                    }

                    // ZOOM IN AND OUT HERE//
                    else if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                    {
                        float Dist = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
                        // Spreading the fingers makes diff negative and zooms in. Example:
                        // prevDist 300, Dist 320, zoomSpeed 2 and deltaTime 0.02 give diff -0.8.
                        // The field of view then drops by 1.6, because zoomSpeed is applied again
                        // below.
                        var diff = (prevDist - Dist) * zoomSpeed * Time.deltaTime;
                        if (Camera.main.orthographic)
                        {
                            Camera.main.orthographicSize += diff;
                        }
                        else
                        {
                            Camera.main.fieldOfView += diff * zoomSpeed;
                            // Reads the static Truck3D.instance, so a Truck3D must have been
                            // enabled first.
                            if (Truck3D.instance.ShadedModel.activeSelf)
                            {
                                Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView, 25, 35);
                            }
                            else
                            {
                                Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView, 10, 35);
                            }

                        }

                        prevDist = Dist;
                    }
                }
            }
        }
    }
}
