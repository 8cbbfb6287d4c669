/*
 * Keeps a pulsing outline on whichever zone this object's rotation points at and restores the
 * other zones' materials every frame. Start caches colours and main textures and looks up the two
 * shaders by name. Update steps the pulse once, then picks front, rear, side or top from pitch and
 * yaw and applies the outline. The bounce between 0 and 1 never stops while the component is
 * enabled, and OnDisable restores every material.
 */
using System.Collections.Generic;
using UnityEngine;

public class HighlighterWithGlowScript : MonoBehaviour
{
    public List<Material> frontMats;
    public List<Material> sideMats;
    public List<Material> rearMats;
    public List<Material> topMats;

    /// <summary>
    /// Filled by ColorSaver at Start in material order and read back by that same index in
    /// ColorReseter.
    /// </summary>
    public List<Color> frontMatsClr;
    public List<Color> sideMatsClr;
    public List<Color> rearMatsClr;
    public List<Color> topMatsClr;
    // Each material's own texture, saved with its colour so ColorReseter can put it back.
    Dictionary<Material, Texture> matTextures = new Dictionary<Material, Texture>();

    public Vector3 eularVector;
    public string str;
    public Shader highLightShader;
    public Shader standrdShader;

    public Color colorFrom = Color.white;
    public Color colorTo = Color.white;
    public Color lerpedColor = Color.black;

    public Texture2D glowTexture;
    /// <summary>
    /// Pulse rate in units per second; speed 0.5 takes two seconds to go from 0 to 1, and speed 0
    /// holds the pulse at 0.
    /// </summary>
    public float speed;
    private float pingPongVal;
    /// <summary>
    /// Current step direction. It starts at 0, so the first frame leaves the value at 0 and then
    /// takes +speed.
    /// </summary>
    private float offset;
    public float widthVal;
    public Color setColor;

    // Use this for initialization
    void Start()
    {
        standrdShader = Shader.Find("Standard");
        highLightShader = Shader.Find("Outlined/Silhouetted Diffuse");
        ColorSaver(frontMats, frontMatsClr);
        ColorSaver(sideMats, sideMatsClr);
        ColorSaver(rearMats, rearMatsClr);
        ColorSaver(topMats, topMatsClr);
    }

    // Update is called once per frame
    void Update()
    {

        // Each _PingPong call advances the value, so it is stepped once a frame and the width
        // takes the same step as the colour.
        lerpedColor = Color.Lerp(colorFrom, colorTo, _PingPong());
        // Width runs from 0 to 0.005 as the pulse goes from 0 to 1.
        widthVal = pingPongVal/200;

        eularVector = transform.eulerAngles;

        if (eularVector.x < 20f || eularVector.x > 340f)
        {
            if (eularVector.y > 330f || eularVector.y < 30f)
            {
                ColorSeter(frontMats);
                ColorReseter(sideMats, sideMatsClr);
                ColorReseter(rearMats, rearMatsClr);
                ColorReseter(topMats, topMatsClr);
                str = "FRONT";
                print("****FRONT****");
            }
            else if (eularVector.y > 150f && eularVector.y < 210f)
            {
                ColorSeter(rearMats);
                ColorReseter(sideMats, sideMatsClr);
                ColorReseter(frontMats, frontMatsClr);
                ColorReseter(topMats, topMatsClr);
                str = "REAR";
                print("****REAR****");
            }
            else if (eularVector.y > 30f && eularVector.y < 150f || eularVector.y > 210f && eularVector.y < 330f)
            {
                ColorSeter(sideMats);
                ColorReseter(rearMats, rearMatsClr);
                ColorReseter(frontMats, frontMatsClr);
                ColorReseter(topMats, topMatsClr);
                str = "SIDE";
                print("****SIDE****");
            }


        }
        else
        {
            // Any tilted pitch outlines the top materials; yaw only changes the label.
            if (eularVector.y > 330f || eularVector.y < 30f)
            {
                ColorSeter(topMats);
                ColorReseter(rearMats, rearMatsClr);
                ColorReseter(frontMats, frontMatsClr);
                ColorReseter(sideMats, sideMatsClr);
                str = "TOP FRONT";
                print("**** TOP FRONT****");
            }
            else if (eularVector.y > 150f && eularVector.y < 210f)
            {
                ColorSeter(topMats);
                ColorReseter(rearMats, rearMatsClr);
                ColorReseter(frontMats, frontMatsClr);
                ColorReseter(sideMats, sideMatsClr);
                str = "TOP REAR";
                print("****TOP REAR****");
            }
            else if (eularVector.y > 30f && eularVector.y < 150f || eularVector.y > 210f && eularVector.y < 330f)
            {
                ColorSeter(topMats);
                ColorReseter(rearMats, rearMatsClr);
                ColorReseter(frontMats, frontMatsClr);
                ColorReseter(sideMats, sideMatsClr);
                str = "TOP SIDE";
                print("****TOP SIDE****");
            }
        }
    }

    /// <summary>
    /// Moves each material to the outline shader every frame, with the current pulse colour and
    /// width and the fixed setColor tint.
    /// </summary>
    public void ColorSeter(List<Material> changeMat)
    {
        for (int Number = 0; Number < changeMat.Count; Number++)
        {
            changeMat[Number].shader = highLightShader;
            changeMat[Number].SetColor("_OutlineColor", lerpedColor);
            changeMat[Number].SetColor("_Color", setColor);
            changeMat[Number].SetFloat("_Outline", widthVal);
        }
    }

    /// <summary>
    /// Skips materials already on the standard shader, so idle lists cost only the check. A
    /// material not saved at Start throws KeyNotFoundException at the texture lookup.
    /// </summary>
    public void ColorReseter(List<Material> resetMat, List<Color> resetClrList)
    {
        for (int Number = 0; Number < resetMat.Count; Number++)
        {
            if (resetMat[Number].shader != standrdShader)
            {
                resetMat[Number].shader = standrdShader;
                resetMat[Number].SetTexture("_MainTex", matTextures[resetMat[Number]]);
                resetMat[Number].SetColor("_Color", resetClrList[Number]);
                resetMat[Number].SetFloat("_Outline", 0f);
            }
        }

    }

    public void ColorSaver(List<Material> matList, List<Color> clrList)
    {
        for (int number = 0; number < matList.Count; number++)
        {
            clrList.Add(matList[number].color);
            matTextures[matList[number]] = matList[number].GetTexture("_MainTex");
        }
    }

    /// <summary>
    /// Puts every zone's original shader, colour and texture back when the component is disabled.
    /// </summary>
    void OnDisable()
    {
        ColorReseter(frontMats,frontMatsClr);
        ColorReseter(sideMats,sideMatsClr);
        ColorReseter(rearMats,rearMatsClr);
        ColorReseter(topMats,topMatsClr);
    }

    /// <summary>
    /// Adds offset times frame time, then turns around past either end. The value can overshoot
    /// slightly, e.g. 1.008 at the top, before heading back; Color.Lerp clamps it, but the width
    /// briefly follows the overshoot.
    /// </summary>
    public float _PingPong()
    {
        
        pingPongVal += offset * Time.deltaTime;

        if (pingPongVal <= 0.0f)
            offset = speed;

        if (pingPongVal >= 1.0f)
            offset = -speed;

        return pingPongVal;
    }

    /// <summary>
    /// Outlines a single material at 1.1 times the current width without changing its tint.
    /// </summary>
    public void Test(Material changeMat)
    {
        changeMat.shader = highLightShader;
        changeMat.SetColor("_OutlineColor", lerpedColor);
        changeMat.SetFloat("_Outline", widthVal*1.1f);
    }

}
