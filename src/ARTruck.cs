/*
 * Drives a truck showroom screen: Start wires every button to a handler, tints the five colour
 * swatches from buttonColors, and begins with colour 0 and the left-hand-drive group shown. The
 * body and colour panels exclude each other: opening one plays the other's close clip, and the
 * isBody and isColor flags record which is open. TextStatus reads those flags when its delay ends,
 * so a panel label only reappears after the close clip if that panel is still closed. The truck
 * buttons swap which trailer pair is active and repaint it with currentColor, which ColorSet keeps
 * current. The X-ray toggle swaps models, carrying their rotation and scale across, and reports
 * the mode to ObjectCameraDistance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class ARTruck : MonoBehaviour
{

    /// <summary>
    /// Skip hides Marker and shows Ui, while close hides Video and shows imgMarker again.
    /// </summary>
    public GameObject Ui, Marker, imgMarker, VideoPlane, Video;
    public VideoClip arHelpClip;

    /// <summary>
    /// True while the X-ray model is shown; btnXRayModeClick flips it on each press.
    /// </summary>
    public bool IsTruckmode;
    public AnimationClip BodyOpne, BodyClose;
    public AnimationClip ColorOpne, ColorClose;
    public AnimationClip TechSpecsOpen,TechSpecsClose;
    /// <summary>
    /// The clip last assigned to ColorButton also serves as state, because the X-ray handler checks
    /// whether it is ColorClose.
    /// </summary>
    public Animation BodyButton,ColorButton;

    /// <summary>
    /// bodyMat always takes the chosen colour, while a trailer material takes it only when its
    /// trailer is active or becomes active.
    /// </summary>
    public Material bodyMat, trailerMat, containerMat, refferMat;
    /// <summary>
    /// The last colour ColorSet applied; a truck button paints the trailer it reveals with this
    /// colour so the cab and the trailer match.
    /// </summary>
    public Color currentColor;

    /// <summary>
    /// Each trailer has a shaded object and an X-ray object, and the truck buttons always switch
    /// the two together.
    /// </summary>
    public GameObject SideDeck, SideDeck_XRay, Contaner, Contaner_Xray, Reefer, Reefer_Xray;

    public Material Color_1, Color_2, Color_3, Color_4, Color_5;
    public Material CColor_1, CColor_2, CColor_3, CColor_4, CColor_5;

    public GameObject Body, SideDeckBody, ContainerBody, ReeferBody, ReeferTop;

    public GameObject LHDGroup, RHDGroup;

    public GameObject XrayModel, ShadedModel,btnXRay;
    public Sprite On, Off,LHD,RHD;
    public GameObject imgLoding;  

    /// <summary>
    /// After either panel handler runs, at most one of these flags is true.
    /// </summary>
    public bool isBody,isColor;
    /// <summary>
    /// True means the right-hand-drive group is showing. btnHDClick reads the flag to choose which
    /// side to switch to, then inverts it.
    /// </summary>
    public bool isLHD;
    public Material CurrentMat_B, CurrentMat_C;

    public GameObject techSpecification;
    public Text helpText;

    [Header("\tUI BUTTONS")]
    public Button btn3D, btnAR, btnVR, btnSkip, btnDownload, btnHelp,btnClose, btnXRayMode,btnColor,btnBody,btnHDMode;
    public Button btnTruck1, btnTruck2,btnTruck3;
    public Button btnColor1, btnColor2, btnColor3, btnColor4, btnColor5;
    public Button btnTechSpecs, btnTechSpecsClose,btnInfoClose;

    public GameObject colorTxt, bodyTxt, infoObj;
    public AudioSource clickAS;
    public GameObject bodyColorOpen, bodyColorClose,specOpen;

    /// <summary>
    /// ColorSet indexes this list with 0 to 4, so it needs five entries for the five colour
    /// buttons.
    /// </summary>
    public System.Collections.Generic.List<Color> truckColors = new System.Collections.Generic.List<Color>();
    /// <summary>
    /// Start reads indices 0 to 4, so fewer than five entries throw when the scene starts.
    /// </summary>
    public System.Collections.Generic.List<Color> buttonColors = new System.Collections.Generic.List<Color>();
    void Start()
    {
        techSpecification.SetActive(false);
        Marker.SetActive(true);
        // Runs before any listener is added and paints whichever trailer is already active in the
        // scene, so truckColors must not be empty.
        ColorSet(0);
        btn3D.onClick.AddListener(btn3DClick);
        btnAR.onClick.AddListener(btnARClick);
        btnVR.onClick.AddListener(btnVRClick);
        btnSkip.onClick.AddListener(btnSkipClick);
        btnDownload.onClick.AddListener(btnDownloadClick);
        btnHelp.onClick.AddListener(btnHelpClick);
        btnClose.onClick.AddListener(btnCloseClick);
        btnXRayMode.onClick.AddListener(btnXRayModeClick);
        btnBody.onClick.AddListener(btnBodyClick);
        btnColor.onClick.AddListener(btnColorClick);
        btnHDMode.onClick.AddListener(btnHDClick);
       
       
        btnTruck1.onClick.AddListener(btnTruck1Click);
        btnTruck2.onClick.AddListener(btnTruck2Click);
        btnTruck3.onClick.AddListener(btnTruck3Click);
        btnColor1.onClick.AddListener(btnColor1Click);
        btnColor2.onClick.AddListener(btnColor2Click);
        btnColor3.onClick.AddListener(btnColor3Click);
        btnColor4.onClick.AddListener(btnColor4Click);
        btnColor5.onClick.AddListener(btnColor5Click);
        btnTechSpecs.onClick.AddListener(btnTechSpecsClick);
        btnTechSpecsClose.onClick.AddListener(btnTechSpecsCloseClick);
        btnInfoClose.onClick.AddListener(btnInfoCloseClick);   

        // Each swatch shows buttonColors at the same index that its click handler passes to
        // ColorSet into truckColors.
        btnColor1.GetComponent<Image>().color = buttonColors[0];
        btnColor2.GetComponent<Image>().color = buttonColors[1];
        btnColor3.GetComponent<Image>().color = buttonColors[2];
        btnColor4.GetComponent<Image>().color = buttonColors[3];
        btnColor5.GetComponent<Image>().color = buttonColors[4];

        // Writes the same PlayerPrefs key that btnHDClick later changes to LHD or RHD.
        PlayerPrefs.SetString("HSIDE", "LHD");
        RHDGroup.SetActive(false);
        LHDGroup.SetActive(true);

        colorTxt.SetActive(true);
        bodyTxt.SetActive(true);

        helpText.enabled = false;

    }
    void Update()
    {

    }

    /// <summary>
    /// If the colour panel is open, it closes first, then the body panel toggles. For example, with
    /// colour open and body closed, ColorClose plays, colorTxt returns after ColorClose.length
    /// seconds, the body panel opens and bodyTxt hides on the next frame.
    /// </summary>
    public void btnBodyClick()
    {
        clickAS.Play();
        if(isColor)
        {
            AnimClipPlayer(ColorButton, ColorClose);
            isColor = false;
            StartCoroutine(TextStatus(colorTxt, true, ColorClose.length));
           
        }

        // The open branch hides the label at once with a delay of 0. The close branch waits for
        // the clip so that the label does not overlap the closing animation.
        if (!isBody)
        {
            Instantiate(bodyColorOpen,this.transform);
            AnimClipPlayer(BodyButton, BodyOpne);
            isBody = true;
            StartCoroutine(TextStatus(bodyTxt, false, 0));
            
        }   
        else
        {
            Instantiate(bodyColorClose, this.transform);
            AnimClipPlayer(BodyButton, BodyClose);
            isBody = false;
            StartCoroutine(TextStatus(bodyTxt, true, BodyClose.length));
            
        }
    }

    /// <summary>
    /// Mirrors btnBodyClick with the roles swapped: an open body panel is closed first, then the
    /// colour panel toggles.
    /// </summary>
    public void btnColorClick()
    {
        clickAS.Play();
        if(isBody)
        {
            AnimClipPlayer(BodyButton, BodyClose);
            isBody = false;
            StartCoroutine(TextStatus(bodyTxt, true, BodyClose.length));
            
        }

        if (!isColor)
        {
            Instantiate(bodyColorOpen, this.transform);
            AnimClipPlayer(ColorButton, ColorOpne);
            isColor = true;
            StartCoroutine(TextStatus(colorTxt, false, 0f));          
        }
        else
        {
            Instantiate(bodyColorClose, this.transform);
            AnimClipPlayer(ColorButton, ColorClose);
            isColor = false;
            StartCoroutine(TextStatus(colorTxt, true, ColorClose.length));
           
        }
    }

    /// <summary>
    /// Each press switches to the side that is not showing and swaps the button sprite to match.
    /// The order of SetActive calls leaves only one drive group active.
    /// </summary>
    public void btnHDClick()
    {
        clickAS.Play();
        if (isLHD)
        {            
            btnHDMode.GetComponent<Image>().sprite = LHD;

            PlayerPrefs.SetString("HSIDE", "LHD");
            RHDGroup.SetActive(false);
            LHDGroup.SetActive(true);
            isLHD = false;
        }
        else
        {
            isLHD = true;
            btnHDMode.GetComponent<Image>().sprite = RHD;
            PlayerPrefs.SetString("HSIDE", "RHD");
            LHDGroup.SetActive(false);
            RHDGroup.SetActive(true);            
        }
    }



    /// <summary>
    /// The loading image is shown before the scene change starts, so it covers the wait. The AR and
    /// VR handlers follow the same pattern.
    /// </summary>
    public void btn3DClick()
    {
        clickAS.Play();
        imgLoding.SetActive(true);
        GetComponent<ChangeSceneAsync>().ChangeScene("3DTruck");
    }

    public void btnARClick()
    {
        clickAS.Play();        
        imgLoding.SetActive(true);
        GetComponent<ChangeSceneAsync>().ChangeScene("AR");

    }
    public void btnVRClick()
    {
        clickAS.Play();
        imgLoding.SetActive(true);
        GetComponent<ChangeSceneAsync>().ChangeScene("VR");
    }

    public void btnSkipClick()
    {
        clickAS.Play();
        Ui.SetActive(true);
        Marker.SetActive(false);
    }

    /// <summary>
    /// Opens a fixed download address with Application.OpenURL and does not change the scene.
    /// </summary>
    public void btnDownloadClick()
    {
        clickAS.Play();
        Application.OpenURL("http://downloads.example/assets/Brand/BrandTruck.jpg");
    }

    public void btnHelpClick()
    {
        clickAS.Play();
        infoObj.SetActive(true);
        // The info panel reuses the tech-spec open clip, and that clip is what
        // GameObjectStatusAfterTime checks before hiding.
        AnimClipPlayer(infoObj.GetComponentInChildren<Animation>(), TechSpecsOpen);
    }
    public void btnInfoCloseClick()
    {
        clickAS.Play();
        AnimClipPlayer(infoObj.GetComponentInChildren<Animation>(), TechSpecsClose);
        // If help is pressed again before this delay ends, the clip is TechSpecsOpen again, so the
        // panel stays visible.
        StartCoroutine(GameObjectStatusAfterTime(false, TechSpecsClose.length, infoObj));
    }

    public void btnCloseClick()
    {
        clickAS.Play();
        Video.SetActive(false);
        // Stops playback as well as hiding the object.
        Video.GetComponent<VideoPlayer>().Stop();
        imgMarker.SetActive(true);
    }

    public void btnTechSpecsClick()
    {
        clickAS.Play();
        techSpecification.SetActive(true);
        AnimClipPlayer(techSpecification.GetComponentInChildren<Animation>(), TechSpecsOpen);
        // Inertia is turned on only once the open clip has had TechSpecsOpen.length seconds to
        // run.
        StartCoroutine(InartiaEnabler(TechSpecsOpen.length, techSpecification.GetComponentInChildren<ScrollRect>(), true));
        // A new specOpen instance is created under this object on every press.
        Instantiate(specOpen, this.transform);
    }

    public void btnTechSpecsCloseClick()
    {
        clickAS.Play();
        AnimClipPlayer(techSpecification.GetComponentInChildren<Animation>(), TechSpecsClose);
        StartCoroutine(GameObjectStatusAfterTime(false, TechSpecsClose.length, techSpecification));
        // Inertia goes off once the close clip has played, when the panel hides.
        StartCoroutine(InartiaEnabler(TechSpecsClose.length, techSpecification.GetComponentInChildren<ScrollRect>(), false));
    }

    public void btnXRayModeClick() {
        clickAS.Play();
        if (!IsTruckmode)
        {
            XrayModel.SetActive(true);
            ShadedModel.SetActive(false);
            // Copying the shaded model's rotation and scale keeps the user's current view when the
            // models swap; the other branch copies them back.
            XrayModel.transform.localRotation = ShadedModel.transform.localRotation;
            XrayModel.transform.localScale = ShadedModel.transform.localScale;
            btnXRay.GetComponent<Image>().sprite = On;

            // Colour and drive-side choices are locked in X-ray; the colour panel is closed if it
            // is open and its Animation is not already set to the closing clip, and its label
            // comes back after the clip.
            btnColor.interactable = false;
            btnHDMode.interactable = false;

            // Tells the camera-distance singleton which model mode is active;
            // ObjectCameraDistance.instance must already exist.
            ObjectCameraDistance.instance.modeStatus = ObjectCameraDistance.status.xray;
            if (isColor)
            {
                if (ColorButton.clip != ColorClose)
                {
                    AnimClipPlayer(ColorButton, ColorClose);
                    isColor = false;
                    StartCoroutine(TextStatus(colorTxt, true, ColorClose.length));
                }
            }
            IsTruckmode = true;
        }
        else
        {
            XrayModel.SetActive(false);
            ShadedModel.SetActive(true);
            // Same copy as above in the other direction, so turning X-ray off and on keeps any
            // rotation or scaling done in X-ray.
            ShadedModel.transform.localRotation = XrayModel.transform.localRotation;
            ShadedModel.transform.localScale = XrayModel.transform.localScale;
            IsTruckmode = false;
            btnXRay.GetComponent<Image>().sprite = Off;
            btnColor.interactable = true;
            btnHDMode.interactable = true;
            // Re-enables the colour panel's GameObject along with the two buttons.
            ColorButton.gameObject.SetActive(true);


            ObjectCameraDistance.instance.modeStatus = ObjectCameraDistance.status.sheded;
        }
       
    }

    /// <summary>
    /// Truck 1 shows the side-deck pair, hides the other two pairs and paints trailerMat with
    /// currentColor. For example, after ColorSet(2), trailerMat takes truckColors[2].
    /// </summary>
    public void btnTruck1Click() {
        clickAS.Play();
        SideDeck.SetActive(true);
        SideDeck_XRay.SetActive(true);
        Contaner.SetActive(false);
        Contaner_Xray.SetActive(false);
        Reefer.SetActive(false);
        Reefer_Xray.SetActive(false);
        trailerMat.color = currentColor;
    }

    /// <summary>
    /// Same as btnTruck1Click but for the container pair and containerMat.
    /// </summary>
    public void btnTruck2Click() {
        clickAS.Play();
        SideDeck.SetActive(false);
        SideDeck_XRay.SetActive(false);
        Contaner.SetActive(true);
        Contaner_Xray.SetActive(true);
        Reefer.SetActive(false);
        Reefer_Xray.SetActive(false);
        containerMat.color = currentColor;
    }

    /// <summary>
    /// Same as btnTruck1Click but for the reefer pair and refferMat.
    /// </summary>
    public void btnTruck3Click() {
        clickAS.Play();
        SideDeck.SetActive(false);
        SideDeck_XRay.SetActive(false);
        Contaner.SetActive(false);
        Contaner_Xray.SetActive(false);
        Reefer.SetActive(true);
        Reefer_Xray.SetActive(true);
        refferMat.color = currentColor;
    }

    /// <summary>
    /// Colour buttons 1 to 5 map to indices 0 to 4 in truckColors.
    /// </summary>
    public void btnColor1Click() {
        clickAS.Play();
        ColorSet(0);
       
    }

    public void btnColor2Click() {
        clickAS.Play();
        ColorSet(1);
      
    }

    public void btnColor3Click() {
        clickAS.Play();
        ColorSet(2);
       
    }

    public void btnColor4Click() {
        clickAS.Play();
        ColorSet(3);
       
    }

    public void btnColor5Click() {
        clickAS.Play();
        ColorSet(4);
        
    }   
    
    /// <summary>
    /// Setting the clip before Play lets later checks compare Animation.clip to see which clip was
    /// last requested.
    /// </summary>
    public void AnimClipPlayer(Animation _anim, AnimationClip _clip)
    {
        _anim.clip = _clip;
        _anim.Play();
    }

    /// <summary>
    /// Replaces every material slot with targetMat, so a mesh with three submeshes gets three
    /// references to the same material. The slots are counted on .sharedMaterials, because reading
    /// .materials would make instanced copies for this renderer.
    /// </summary>
    public void AllMatChanger(GameObject rd,Material targetMat)
    {
        // Both the counting and the assignment assume rd has a MeshRenderer.
        int matCount = rd.GetComponent<MeshRenderer>().sharedMaterials.Length;
        Material[] mats = new Material[matCount];
        for (int i = 0; i < matCount; i++)
        {
            mats[i] = targetMat;
        }
        rd.GetComponent<MeshRenderer>().materials = mats;
    }

    /// <summary>
    /// Sets ScrollRect.inertia after a delay so the change matches the end of a panel's open or
    /// close clip.
    /// </summary>
    public IEnumerator InartiaEnabler(float waitTime,ScrollRect scRect,bool isEnable)
    {
        yield return new WaitForSeconds(waitTime);
        scRect.inertia = isEnable;
        StopCoroutine("InartiaEnabler");
    }

    /// <summary>
    /// Delayed SetActive; used to hide a panel after its close animation has finished, unless the
    /// panel was opened again meanwhile.
    /// </summary>
    public IEnumerator GameObjectStatusAfterTime(bool isActive,float waitTime,GameObject go)
    {
        yield return new WaitForSeconds(waitTime);
        // go must have an Animation in its children, because this line reads that Animation's
        // clip.
        if (go.GetComponentInChildren<Animation>().clip != TechSpecsOpen)
        {
            go.SetActive(isActive);
        }
        StopCoroutine("GameObjectStatusAfterTime");
    }

    /// <summary>
    /// Reads the _BaseColor shader property directly rather than Material.color, which maps to
    /// _Color.
    /// </summary>
    public Color GetColorFromMat(Material mat)
    {
        return mat.GetColor("_BaseColor");
    }

    /// <summary>
    /// With time 0 the change still waits for the next frame, because WaitForSeconds always yields
    /// at least once. A label shows only while its panel is closed, so a panel opened again
    /// meanwhile keeps its label hidden.
    /// </summary>
    public IEnumerator TextStatus(GameObject go, bool isEnable,float time)
    {
        yield return new WaitForSeconds(time);
        // The label and the panel flag are kept opposite. For example, a call for bodyTxt with
        // isEnable true and isBody false shows the label, but if the body panel reopened and
        // isBody is true, nothing changes.
        if (isEnable != (go == bodyTxt ? isBody : isColor))
        {
            go.SetActive(isEnable);
        }
        StopCoroutine("TextStatus");
    }

    public void ColorSet(int colNo)
    {
        // The cab material is always recoloured. Each trailer material changes only if its shaded
        // trailer is active, so a hidden trailer waits for its truck button to apply currentColor.
        bodyMat.color = truckColors[colNo];

        if (SideDeck.activeSelf)
        {
            trailerMat.color = truckColors[colNo];
        }
        if (Contaner.activeSelf)
        {
            containerMat.color = truckColors[colNo];
        }
        if (Reefer.activeSelf)
        {
            refferMat.color = truckColors[colNo];
        }
        // Stored last so the truck buttons can reapply this colour when a hidden trailer is
        // switched in.
        currentColor = truckColors[colNo];
    }
}
