/*
 * Outlines one zone's materials with a single pulse when this object's rotation enters that zone.
 * Start caches each material's colour and main texture and looks up a standard shader and an
 * outline shader by name. Update maps pitch and yaw to front, rear, side or top. A one-shot bool
 * per zone restarts the pulse only on entry. An underscore-prefixed flag keeps that zone's method
 * running every frame until the pulse has risen from 0 to 1 and fallen back. Each zone method
 * swaps its own materials to the outline shader and restores the others; OnDisable restores
 * everything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HighlighterGlowScript : MonoBehaviour
{
    public List<Material> frontMats;
    public List<Material> sideMats;
    public List<Material> rearMats;
    public List<Material> topMats;

    /// <summary>
    /// Colours captured by ColorSaver in list order. ColorReseter reads them by index, so each
    /// material list must keep its order and size after Start.
    /// </summary>
    [HideInInspector] public List<Color> frontMatsClr;
    [HideInInspector] public List<Color> sideMatsClr;
    [HideInInspector] public List<Color> rearMatsClr;
    [HideInInspector] public List<Color> topMatsClr;
    // Each material's own texture, saved with its colour so ColorReseter can put it back.
    Dictionary<Material, Texture> matTextures = new Dictionary<Material, Texture>();

    public Vector3 eularVector;
    public string str;
    public Shader highLightShader;
    public Shader standrdShader;

    /// <summary>
    /// The outline colour runs from colorFrom at pulse 0 to colorTo at pulse 1; with both left
    /// white, the outline stays white.
    /// </summary>
    public Color colorFrom = Color.white;
    public Color colorTo = Color.white;
    public Color lerpedColor = Color.black;

    public Texture2D glowTexture;
    /// <summary>
    /// Overwritten with 1 by ResetPingPong on every zone entry, and set to -1 by _PingPong at the
    /// peak, so the inspector value does not set the pulse rate.
    /// </summary>
    public float speed;
    public float pingPongVal;
    public float offset;
    public float widthVal;
    public Color setColor;

    /// <summary>
    /// Active flags. While one is true, its zone method runs every frame; it turns false once the
    /// pulse ends.
    /// </summary>
    public bool _isFront;
    public bool _isRear;
    public bool _isTop;
    public bool _isSide;

    /// <summary>
    /// One-shot guards. A zone's guard is false after it fires and is set true by any other zone's
    /// method.
    /// </summary>
    public bool isFront = true;
    public bool isRear = true;
    public bool isTop = true;
    public bool isSide = true;

    /// <summary>
    /// Set by _PingPong once the falling pulse reaches 0 or below.
    /// </summary>
    public bool isPingPingOver = false;

    // Use this for initialization
    void Start()
    {
        standrdShader = Shader.Find("Standard");
        highLightShader = Shader.Find("Outlined/Silhouetted Diffuse");
        ColorSaver(frontMats,frontMatsClr);
        ColorSaver(sideMats, sideMatsClr);
        ColorSaver(rearMats, rearMatsClr);
        ColorSaver(topMats, topMatsClr);
    }

    // Update is called once per frame
    void Update()
    {
        

        eularVector = transform.eulerAngles;

        // Pitch below 20 or above 340 counts as level; every other pitch is top, whatever the yaw.
        if (eularVector.x < 20f || eularVector.x > 340f)
        {
            if (eularVector.y > 330f || eularVector.y < 30f)
            {

                if (isFront)
                {
                    // Restarts the pulse at 0, rising at speed 1, before the zone becomes active.
                    ResetPingPong();
                    isFront = false;
                    _isFront = true;
                    _isRear = false;
                    _isTop = false;
                    _isSide = false;
                    isPingPingOver = false;
                }

            }
            else if (eularVector.y > 150f && eularVector.y < 210f)
            {
                if (isRear)
                {
                    ResetPingPong();
                    isRear = false;
                    _isRear = true;
                    _isFront = false;
                    _isTop = false;
                    _isSide = false;
                    isPingPingOver = false;
                }
            }
            else if (eularVector.y > 30f && eularVector.y < 150f || eularVector.y > 210f && eularVector.y < 330f)
            {

                if (isSide)
                {
                    ResetPingPong();
                    isSide = false;
                    _isSide = true;
                    _isFront = false;
                    _isTop = false;
                    _isRear = false;
                    isPingPingOver = false;
                }
            }


        }
        else
        {
            if (eularVector.y > 330f || eularVector.y < 30f)
            {
                // All three tilted branches share isTop, so turning while tilted does not restart
                // the pulse; only a level zone's method re-arms it.
                if (isTop)
                {
                    isTop = false;
                    _isTop = true;
                    _isFront = false;
                    _isRear = false;
                    _isSide = false;
                    ResetPingPong();
                    isPingPingOver = false;
                }
            }
            else if (eularVector.y > 150f && eularVector.y < 210f)
            {
                if (isTop)
                {
                    isTop = false;
                    _isTop = true;
                    _isFront = false;
                    _isRear = false;
                    _isSide = false;
                    ResetPingPong();
                    isPingPingOver = false;
                }
            }
            else if (eularVector.y > 30f && eularVector.y < 150f || eularVector.y > 210f && eularVector.y < 330f)
            {
                if (isTop)
                {
                    isTop = false;
                    _isTop = true;
                    _isFront = false;
                    _isRear = false;
                    _isSide = false;
                    ResetPingPong();
                    isPingPingOver = false;
                }
            }
        }

        // At most one active flag is true, because each entry clears the others.
        if (_isFront)
        {
            Front();
        }
        if (_isRear)
        {
            Rear();

        }
        if (_isSide)
        {
            Side();

        }
        if (_isTop)
        {
            Top();

        }

    }

    /// <summary>
    /// Switches each material to the outline shader and tints it with setColor. Outline colour and
    /// width come from the current pulse. The original colour and texture are put back only by
    /// ColorReseter.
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
    /// Skips materials already on the standard shader, so calling it every frame on idle lists
    /// costs only that check. A material not saved at Start throws KeyNotFoundException at the
    /// dictionary lookup.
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

    /// <summary>
    /// Appends rather than overwrites, so each call adds one colour per material. The texture map
    /// is keyed by material, so a material listed in two zones keeps one texture entry.
    /// </summary>
    public void ColorSaver(List<Material> matList, List<Color> clrList)
    {
        for (int number = 0; number<matList.Count; number++)
        {
            clrList.Add(matList[number].color);
            matTextures[matList[number]] = matList[number].GetTexture("_MainTex");
        }
    }

    /// <summary>
    /// Puts the original shader, colour and texture back on every zone's materials and clears the
    /// active flags when the component is disabled.
    /// </summary>
    void OnDisable()
    {
        ResetAll();
    }

    /// <summary>
    /// With speed 1 at 60 frames a second, the value climbs about 0.017 a frame and passes 1 after
    /// about 60 frames, then falls at the same rate. The pulse ends after about two seconds,
    /// usually a little below 0.
    /// </summary>
    public void _PingPong()
    {

        pingPongVal += speed * Time.deltaTime;
        if (pingPongVal >= 1)
        {
            speed = -1;
        }
        if(speed < 0 && pingPongVal <= 0)
        {
            isPingPingOver = true;
        }
    }

    /// <summary>
    /// Outlines one material at 1.1 times the current width without changing its tint.
    /// </summary>
    public void Test(Material changeMat)
    {
        changeMat.shader = highLightShader;
        changeMat.SetColor("_OutlineColor", lerpedColor);
        changeMat.SetFloat("_Outline", widthVal*1.1f);
    }

    void ResetAll()
    {
        ColorReseter(frontMats,frontMatsClr);
        ColorReseter(sideMats,sideMatsClr);
        ColorReseter(rearMats,rearMatsClr);
        ColorReseter(topMats,topMatsClr);
        _isSide = false;
        _isTop = false;
        _isRear = false;
        _isFront = false;
    }
    void Front()
    {
        #region pingpong
        _PingPong();
        // Color.Lerp clamps t, so a value slightly past 1 or below 0 gives colorTo or colorFrom.
        // The width runs 0 to 0.005 and can dip just below 0 on the last frame, where the restore
        // below overwrites it.
        lerpedColor = Color.Lerp(colorFrom, colorTo, pingPongVal);
        widthVal = pingPongVal /200;  
        #endregion
        ColorSeter(frontMats);
        ColorReseter(sideMats, sideMatsClr);
        ColorReseter(rearMats,rearMatsClr);
        ColorReseter(topMats,topMatsClr);
        str = "FRONT";
        print("****FRONT****");
        isRear = true;
        isTop = true;
        isSide = true;
        // On the final frame the materials are outlined and then restored at once, and the zone
        // goes idle.
        if (isPingPingOver)
        {
            _isFront = false;
            ColorReseter(frontMats, frontMatsClr);
        }
        
    }
    void Rear()
    {
        #region pingpong
        _PingPong();
        lerpedColor = Color.Lerp(colorFrom, colorTo, pingPongVal);
        widthVal = pingPongVal / 200;
        #endregion
        ColorSeter(rearMats);
        ColorReseter(sideMats, sideMatsClr);
        ColorReseter(frontMats,frontMatsClr);
        ColorReseter(topMats,topMatsClr);
        str = "REAR";
        print("****REAR****###");
        isFront = true;
        isTop = true;
        isSide = true;
        if (isPingPingOver)
        {
            _isRear = false;
            ColorReseter(rearMats,rearMatsClr);
        }
        
    }
    void Side()
    {
        #region pingpong
        _PingPong();
        lerpedColor = Color.Lerp(colorFrom, colorTo, pingPongVal);
        widthVal = pingPongVal / 200;
        #endregion
        ColorSeter(sideMats);
        ColorReseter(rearMats,rearMatsClr);
        ColorReseter(frontMats,frontMatsClr);
        ColorReseter(topMats,topMatsClr);
        str = "SIDE";
        print("****SIDE****");
        isRear = true;
        isTop = true;
        isFront = true;
        if (isPingPingOver)
        {
            _isSide = false;
            ColorReseter(sideMats,sideMatsClr);
        }
    }
    void Top()
    {
        #region pingpong
        _PingPong();
        lerpedColor = Color.Lerp(colorFrom, colorTo, pingPongVal);
        widthVal = pingPongVal / 200;
        #endregion
        ColorSeter(topMats);
        ColorReseter(rearMats,rearMatsClr);
        ColorReseter(frontMats,frontMatsClr);
        ColorReseter(sideMats,sideMatsClr);
        str = "TOP FRONT";
        print("**** TOP FRONT****");
        isRear = true;
        isFront = true;
        isSide = true;
        if (isPingPingOver)
        {
            _isTop = false;
            ColorReseter(topMats,topMatsClr);
        }
        
    }
    /// <summary>
    /// Two seconds after it starts, restores every material and clears all active flags; the
    /// one-shot guards are left as they are.
    /// </summary>
    IEnumerator BoolDisabler()
    {
        yield return new WaitForSeconds(2);
        print("AFTER # SEC");
        ResetAll();
        StopCoroutine("BoolDisabler");
    }

    /// <summary>
    /// Every zone entry calls this before setting its active flag.
    /// </summary>
    void ResetPingPong()
    {
        pingPongVal = 0;
        speed = 1;
        widthVal = 0;
    }

}
