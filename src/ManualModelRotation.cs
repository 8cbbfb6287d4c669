using UnityEngine;
using UnityEngine.EventSystems;

public class ManualModelRotation : MonoBehaviour
{

    int i;
    float t;

    float f_lastX;
    public float perspectiveZoomSpeed = 0.5f;
    public float orthoZoomSpeed = 0.5f;
    float f_difX = 0.5f;
    int i_direction = 1;
 



    // Start is called before the first frame update
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {

        // Turns only while Manual.Instance.IsRot is set and the pointer is not over UI.
        if (EventSystem.current.IsPointerOverGameObject() == false && Manual.Instance.IsRot == true)
        {
            if(Input.GetMouseButtonDown(0))
            {
                f_difX = 0f;
            }
           else if(Input.GetMouseButton(0))
            {
                // Example: f_lastX 0.2 and Mouse X 0.5 give f_difX 0.3 and a -0.3 degree turn
                // about Y. f_lastX then becomes -0.5.
                f_difX = Mathf.Abs(f_lastX - Input.GetAxis("Mouse X"));

                if(f_lastX < Input.GetAxis("Mouse X"))  //시계방향
                {
                    i_direction = -1;
                    transform.Rotate(Vector3.up, -f_difX);

                }

                if (f_lastX > Input.GetAxis("Mouse X")) //반시계방향
                {
                    i_direction = 1;
                    transform.Rotate(Vector3.up, f_difX );

                }

                f_lastX = -Input.GetAxis("Mouse X");

            }






        }




    }
}
