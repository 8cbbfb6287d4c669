/*
 * Shows at most one of three dimension lines, chosen each frame from this object's yaw in degrees.
 * All three lines start hidden.
 */
using UnityEngine;

public class MeasurementVisiblity : MonoBehaviour
{

    public GameObject lengthLine;
    public GameObject widthLine;
    public GameObject heightLine;
    public Vector3 eularVector;
    public float qn;
    public Quaternion rot;
    // Use this for initialization
    void Start()
    {
        lengthLine.SetActive(false);
        widthLine.SetActive(false);
        heightLine.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        rot = Quaternion.Euler(transform.eulerAngles);
        qn = rot.eulerAngles.y;
        eularVector = transform.eulerAngles;
        // Yaw bands: above 330 or below 30 shows width, 210 to 330 shows length, and 30 to 150
        // shows height. The range 150 to 210, or exactly 30, 210 or 330, hides all three. Example:
        // at 100 degrees only heightLine shows.
        if (eularVector.y > 330 || eularVector.y < 30)
        {
            lengthLine.SetActive(false);
            widthLine.SetActive(true);
            heightLine.SetActive(false);
        }
        else if (eularVector.y > 210 && eularVector.y < 330)
        {
            lengthLine.SetActive(true);
            widthLine.SetActive(false);
            heightLine.SetActive(false);
        }
        else if (eularVector.y > 30 && eularVector.y < 150)
        {
            lengthLine.SetActive(false);
            widthLine.SetActive(false);
            heightLine.SetActive(true);
        }
        else
        {
            lengthLine.SetActive(false);
            widthLine.SetActive(false);
            heightLine.SetActive(false);
        }
    }
}
