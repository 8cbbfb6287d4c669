/*
 * Pulses the emission colour of one zone's materials, chosen every frame from this object's pitch
 * and yaw, and sets every other zone's emission to initColor. Nothing is latched, so the chosen
 * zone is rewritten on every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class HighlighterScript : MonoBehaviour {

    public List<Material> frontMats;
    public List<Material> sideMats;
    public List<Material> rearMats;
    public List<Material> topMats;

    public Vector3 eularVector;
    public string str;

    public Color initColor = Color.black;
    public Color lerpedColor = Color.black;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {


        // Mathf.PingPong(Time.time, 1) climbs from 0 to 1 in one second and falls back in the
        // next, so the glow cycles from black to white every two seconds; at t = 1.5 the value is
        // 0.5.
        lerpedColor = Color.Lerp(Color.black, Color.white, Mathf.PingPong(Time.time, 1));

        eularVector = transform.eulerAngles;

        if (eularVector.x < 20f || eularVector.x > 340f)
        {
            // With level pitch, a yaw of exactly 30, 150, 210 or 330 matches no branch and leaves
            // the materials as the previous frame set them.
            if (eularVector.y > 330f || eularVector.y < 30f)
            {
                ColorSeter(frontMats);
                ColorReseter(sideMats);
                ColorReseter(rearMats);
                ColorReseter(topMats);
                str = "FRONT";
                print("****FRONT****");
            }
            else if (eularVector.y > 150f && eularVector.y < 210f)
            {
                ColorSeter(rearMats);
                ColorReseter(sideMats);
                ColorReseter(frontMats);
                ColorReseter(topMats);
                str = "REAR";
                print("****REAR****");
            }
            else if (eularVector.y > 30f && eularVector.y < 150f || eularVector.y > 210f && eularVector.y < 330f)
            {
                ColorSeter(sideMats);
                ColorReseter(rearMats);
                ColorReseter(frontMats);
                ColorReseter(topMats);
                str = "SIDE";
                print("****SIDE****");
            }


        }
        else
        {
            // Tilted pitch lights the top materials at any yaw; the three branches differ only in
            // the label.
            if (eularVector.y > 330f || eularVector.y < 30f)
            {
                ColorSeter(topMats);
                ColorReseter(rearMats);
                ColorReseter(frontMats);
                ColorReseter(sideMats);
                str = "TOP FRONT";
                print("**** TOP FRONT****");
            }
            else if (eularVector.y > 150f && eularVector.y < 210f)
            {
                ColorSeter(topMats);
                ColorReseter(rearMats);
                ColorReseter(frontMats);
                ColorReseter(sideMats);
                str = "TOP REAR";
                print("****TOP REAR****");
            }
            else if (eularVector.y > 30f && eularVector.y < 150f || eularVector.y > 210f && eularVector.y < 330f)
            {
                ColorSeter(topMats);
                ColorReseter(rearMats);
                ColorReseter(frontMats);
                ColorReseter(sideMats);
                str = "TOP SIDE";
                print("****TOP SIDE****");
            }
        }

    }

    /// <summary>
    /// Sets the emission colour on the material itself, so every renderer using that material
    /// pulses with it.
    /// </summary>
    public void ColorSeter(List<Material> changeMat)
    {
        for (int Number = 0; Number < changeMat.Count; Number++)
        {
            changeMat[Number].SetColor("_EmissionColor", lerpedColor);
        }
    }

    /// <summary>
    /// initColor defaults to black, which gives these materials no emission.
    /// </summary>
    public void ColorReseter(List<Material> resetMat)
    {
        for (int Number = 0; Number < resetMat.Count; Number++)
        {
            resetMat[Number].SetColor("_EmissionColor", initColor);
        }
    }
}
