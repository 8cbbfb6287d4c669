/*
 * Each frame, hides the object for the current mode when it is closer than one unit to this object
 * and shows it again beyond that. Start records both objects' starting scales and stores this
 * component in the static instance. When either object enters this object's trigger, its recorded
 * scale is restored.
 */
using UnityEngine;

public class ObjectCameraDistance : MonoBehaviour
{
    public GameObject shededObj, xrayObj;

    Vector3 shededScale, xrayScale;

    float distFromCamera;

    public static ObjectCameraDistance instance;

    public enum status { sheded, xray }

    [Header("Don't Change")]
    public status modeStatus;

    // Start is called before the first frame update
    void Start()
    {
        shededScale = shededObj.transform.localScale;
        xrayScale = xrayObj.transform.localScale;
        modeStatus = status.sheded;

        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // The distance is taken from the shaded object's position in both modes, so the xray
        // object is shown or hidden by where the shaded one is.
        distFromCamera = Vector3.Distance(shededObj.transform.position, transform.position);

        // Only the object for the current mode is toggled, so in xray mode the shaded object keeps
        // whatever active state it had.
        if (distFromCamera < 1)
        {
            if (modeStatus == status.sheded)
            {
                shededObj.SetActive(false);
            }
            else if (modeStatus == status.xray)
            {
                xrayObj.SetActive(false);
            }
        }
        else
        {
            if (modeStatus == status.sheded)
            {
                shededObj.SetActive(true);
            }
            else if (modeStatus == status.xray)
            {
                xrayObj.SetActive(true);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == shededObj)
        {
            other.gameObject.transform.localScale = shededScale;
        }
        else if (other.gameObject == xrayObj)
        {
            other.gameObject.transform.localScale = xrayScale;
        }
    }

    private void OnGUI()
    {
    }
}
