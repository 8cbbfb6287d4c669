/*
 * Runs the truck viewer scene. Buttons swap between a shaded and an x-ray model, pick one of three
 * trailer bodies, tint them through materials, switch between the LHD and RHD groups, open
 * animated body, colour and spec panels, and start hotspot videos. Panel toggles play a clip at
 * once, then use the delayed coroutines at the end to change labels, panel visibility and scroll
 * inertia once the clip length has passed, re-checking state at that moment. The steering side is
 * saved to the HSIDE preference that the Interior scene reads. The static instance lets scripts
 * such as PZoom see which model is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using Vuforia;

public class Truck3D : MonoBehaviour
{
    /// <summary>
    /// Open/close clip pairs. AnimClipPlayer stores one as the Animation's current clip, and later
    /// checks compare against it to tell whether a panel was reopened or is already closing.
    /// </summary>
    public AnimationClip BodyOpne, BodyClose, ColorOpne, ColorClose, TechSpecsOpen, TechSpecsClose;
    public Animation BodyButton;
    public Animation ColorButton;
    [Header("BUTTONS")]
    public Button btnBody;
    public Button btnAR;
    public Button btnVR;
    public Button btnColor;
    public Button btnXRayMode;
    public Button btnTruck1; // side deck
    public Button btnTruck2; // container
    public Button btnTruck3; // reefer
    public Button btnColor1;
    public Button btnColor2;
    public Button btnColor3;
    public Button btnColor4;
    public Button btnColor5;
    public Button btnTechSpecs;
    public Button btnTechSpecsClose;
    public Button btnHDMode;
    public Button btnSpec;
    /// <summary>
    /// These materials are tinted directly, so every renderer using one of them takes the new
    /// colour.
    /// </summary>
    public Material bodyMat, trailerMat, containerMat, refferMat;
    /// <summary>
    /// Last colour chosen in ColorSet; a trailer switched in later is tinted with it.
    /// </summary>
    public Color currentColor;
    /// <summary>
    /// ColorSet indexes truckColors 0 to 4 from the five colour buttons, and Start reads
    /// buttonColors 0 to 4, so each list needs at least five entries.
    /// </summary>
    public List<Color> truckColors = new List<Color>();
    public List<Color> buttonColors = new List<Color>();
    public GameObject techSpecification;
    public GameObject SideDeck, SideDeck_XRay;
    public GameObject Contaner, Contaner_Xray;
    public GameObject Reefer, Reefer_Xray;
    /// <summary>
    /// Indexed 0 to 9 by the hotspot video methods; HotspotVideoPlay maps 1 to 10 onto them.
    /// </summary>
    public List<VideoClip> videoClips;
    public GameObject LHDGroup, RHDGroup;
    public GameObject hotspotGroup;
    public GameObject XrayModel, ShadedModel;
    /// <summary>
    /// Start hides entries 0 to 9, so the array needs at least ten.
    /// </summary>
    public GameObject[] HSClick;
    public GameObject btnXRay, shadedEnv, xrayEnv, shadedEnvLight, colorTxt, bodyTxt;
    public Sprite On, Off, LHD, RHD, specOn, specOff;
    public static Truck3D instance;
    /// <summary>
    /// Counts spec button presses; btnSpecClick uses its parity to choose the sprite and isSpecs.
    /// </summary>
    private int specClickCount;
    /// <summary>
    /// isBody and isColor track whether each panel is open, and after either panel handler runs at
    /// most one is true. isTruckmode true means the x-ray model is shown; isLHD true means RHD is
    /// shown.
    /// </summary>
    public bool isBody, isColor, isTruckmode, isSpecs, isLHD;
    public int Doubleclick;
    public GameObject TutorialPopup;
    public Toggle CheckBox;
    public AudioSource clickAS;
    public GameObject bodyColorOpen, bodyColorClose, specOpen, imgLoding;
    public GameObject[] hotspot;
    public GameObject interior, VideoPlane, VideoBar, Camera3D;
    bool Isplay, Issound;
    public Sprite btnPlay, btnPause, SoundOn, SoundOff;
    public void OnEnable()
    {
        // OnEnable runs before Start on first enable, so instance is set before this object's
        // Start, and it then points to the most recently enabled Truck3D.
        instance = this;
    }
    void Start()
    {
        if (VuforiaBehaviour.Instance != null) VuforiaBehaviour.Instance.enabled = false;
        colorTxt.SetActive(true);
        bodyTxt.SetActive(true);
        btnSpec.gameObject.SetActive(false);
        btnHDMode.gameObject.SetActive(true);
        // Matches the starting press count of zero, which btnSpecClick treats as even, meaning
        // specs on.
        isSpecs = true;
        // Applies the first colour before any press. Trailer materials are tinted only for trailer
        // objects that are already active.
        ColorSet(0);
        techSpecification.SetActive(false);
        HSClick[0].SetActive(false);
        HSClick[1].SetActive(false);
        HSClick[2].SetActive(false);
        HSClick[3].SetActive(false);
        HSClick[4].SetActive(false);
        HSClick[5].SetActive(false);
        HSClick[6].SetActive(false);
        HSClick[7].SetActive(false);
        HSClick[8].SetActive(false);
        HSClick[9].SetActive(false);
        btnBody.onClick.AddListener(btnBodyClick);
        btnAR.onClick.AddListener(btnARClick);
        btnVR.onClick.AddListener(btnVRClick);
        btnXRayMode.onClick.AddListener(btnXRayModeClick);
        btnTruck1.onClick.AddListener(btnTruck1Click);
        btnTruck2.onClick.AddListener(btnTruck2Click);
        btnTruck3.onClick.AddListener(btnTruck3Click);
        btnColor.onClick.AddListener(btnColorClick);
        btnColor1.onClick.AddListener(btnColor1Click);
        btnColor2.onClick.AddListener(btnColor2Click);
        btnColor3.onClick.AddListener(btnColor3Click);
        btnColor4.onClick.AddListener(btnColor4Click);
        btnColor5.onClick.AddListener(btnColor5Click);
        btnTechSpecs.onClick.AddListener(btnTechSpecsClick);
        btnTechSpecsClose.onClick.AddListener(btnTechSpecsCloseClick);
        btnHDMode.onClick.AddListener(btnHDClick);
        btnSpec.onClick.AddListener(btnSpecClick);
        // Swatches come from buttonColors, a list separate from truckColors, which paints the
        // truck.
        btnColor1.GetComponent<Image>().color = buttonColors[0];
        btnColor2.GetComponent<Image>().color = buttonColors[1];
        btnColor3.GetComponent<Image>().color = buttonColors[2];
        btnColor4.GetComponent<Image>().color = buttonColors[3];
        btnColor5.GetComponent<Image>().color = buttonColors[4];
        // Start resets to LHD and saves it, matching the branch btnHDClick takes first when isLHD
        // is false.
        PlayerPrefs.SetString("HSIDE", "LHD");
        RHDGroup.SetActive(false);
        LHDGroup.SetActive(true);
        xrayEnv.SetActive(false);
        shadedEnv.SetActive(true);
    }
    public void Loding()
    {
         imgLoding.SetActive(false);
    }
    public void OnInterior()
    {
        clickAS.Play();
        imgLoding.SetActive(true);
        // The loader is shown before ChangeSceneAsync on this object loads Interior, which picks
        // its panorama from HSIDE.
        GetComponent<ChangeSceneAsync>().ChangeScene("Interior");
    }
    public void btnBodyClick()
    {
        clickAS.Play();
        // Closes the colour panel first so only one panel is open; its label returns after the
        // close clip's length.
        if (isColor == true)
        {
            AnimClipPlayer(ColorButton, ColorClose);
            isColor = false;
            StartCoroutine(TextStatus(colorTxt, true, ColorClose.length));
        }
        if (isBody == false)
        {
            // Opening or closing also spawns the bodyColorOpen or bodyColorClose prefab under this
            // transform.
            Instantiate(bodyColorOpen, transform);
            AnimClipPlayer(BodyButton, BodyOpne); isBody = true;
            // The label hides with zero delay on open, but reappears only after the close clip,
            // once TextStatus confirms the panel is still closed.
            StartCoroutine(TextStatus(bodyTxt, false, 0));
        }
        else
        {
            Instantiate(bodyColorClose, transform);
            AnimClipPlayer(BodyButton, BodyClose);
            isBody = false;
            StartCoroutine(TextStatus(bodyTxt, true, BodyClose.length));
        }
    }
    /// <summary>
    /// Same as btnBodyClick with the two panels' roles swapped.
    /// </summary>
    public void btnColorClick()
    {
        clickAS.Play();
        if (isBody == true)
        {
            AnimClipPlayer(BodyButton, BodyClose);
            isBody = false;
            StartCoroutine(TextStatus(bodyTxt, true, BodyClose.length));
        }
        if (isColor == false)
        {
            Instantiate(bodyColorOpen, transform);
            AnimClipPlayer(ColorButton, ColorOpne); isColor = true;
            StartCoroutine(TextStatus(colorTxt, false, 0));
        }
        else
        {
            Instantiate(bodyColorClose, transform);
            AnimClipPlayer(ColorButton, ColorClose);
            isColor = false;
            StartCoroutine(TextStatus(colorTxt, true, ColorClose.length));
        }
    }
    public void btnTechSpecsClick()
    {
        clickAS.Play();
        // Activated before looking up its child Animation, since GetComponentInChildren skips
        // inactive objects by default.
        techSpecification.SetActive(true);
        AnimClipPlayer(techSpecification.GetComponentInChildren<Animation>(), TechSpecsOpen);
        // Scroll inertia turns on only after the open clip has finished.
        StartCoroutine(InartiaEnabler(TechSpecsOpen.length, techSpecification.GetComponentInChildren<ScrollRect>(), true));
        Instantiate(specOpen, transform);
    }
    public void btnTechSpecsCloseClick()
    {
        clickAS.Play();
        AnimClipPlayer(techSpecification.GetComponentInChildren<Animation>(), TechSpecsClose);
        // The panel hides only if its clip is still the close clip when the wait ends.
        StartCoroutine(GameObjectStatusAfterTime(false, TechSpecsClose.length, techSpecification));
        // Inertia goes off once the close clip has played, when the panel hides.
        StartCoroutine(InartiaEnabler(TechSpecsClose.length, techSpecification.GetComponentInChildren<ScrollRect>(), false));
    }
    public void btnXRayModeClick() // truck mode button
    {
        clickAS.Play();
        // Entering x-ray view swaps environments and lights, shows the spec button in place of the
        // HD button, hides hotspots and disables the colour button.
        if (isTruckmode == false)
        {
            XrayModel.SetActive(true);
            ShadedModel.SetActive(false);
            btnXRay.GetComponent<Image>().sprite = On;
            xrayEnv.SetActive(true);
            shadedEnv.SetActive(false);
            btnSpec.gameObject.SetActive(true);
            btnHDMode.gameObject.SetActive(false);
            shadedEnvLight.SetActive(false);
            hotspotGroup.SetActive(false);
            btnColor.interactable = false;
            if (isColor == true)
            {
                // The colour panel only closes if its last clip was not already the close clip, so
                // it does not play twice; its label comes back after the clip.
                if (ColorButton.clip != ColorClose)
                {
                    AnimClipPlayer(ColorButton, ColorClose);
                    isColor = false;
                    StartCoroutine(TextStatus(colorTxt, true, ColorClose.length));
                }
            }
            isTruckmode = true;
        }
        else
        {
            XrayModel.SetActive(false);
            ShadedModel.SetActive(true);
            isTruckmode = false;
            btnXRay.GetComponent<Image>().sprite = Off;
            xrayEnv.SetActive(false);
            shadedEnv.SetActive(true);
            btnSpec.gameObject.SetActive(false);
            btnHDMode.gameObject.SetActive(true);
            shadedEnvLight.SetActive(true);
            btnColor.interactable = true;
            ColorButton.gameObject.SetActive(true);
            hotspotGroup.SetActive(true);
        }
        // Both directions reset the field of view to 35, PZoom's upper bound. A zoom below 25 made
        // in x-ray view, where PZoom's floor is 10, therefore does not carry into the shaded view,
        // where the floor is 25.
        Camera.main.fieldOfView = 35;
    }
    public void btnSpecClick()
    {
        clickAS.Play();
        // Example: the count starts at 0, so the first press makes 1 (odd), giving specOff and
        // isSpecs false. The second press makes 2, giving specOn and isSpecs true.
        specClickCount++;
        if (specClickCount % 2 == 0)
        {
            btnSpec.GetComponent<Image>().sprite = specOn;
            isSpecs = true;
        }
        else
        {
            btnSpec.GetComponent<Image>().sprite = specOff;
            isSpecs = false;
        }
    }

    public void btnTruck1Click()
    {
        clickAS.Play();
        // Each trailer button activates its shaded and x-ray objects together, hides the other two
        // pairs, and tints that trailer's material with currentColor so the chosen colour carries
        // over.
        SideDeck.SetActive(true);
        SideDeck_XRay.SetActive(true);
        Contaner.SetActive(false);
        Contaner_Xray.SetActive(false);
        Reefer.SetActive(false);
        Reefer_Xray.SetActive(false);
        trailerMat.color = currentColor;
    }
    public void btnTruck2Click()
    {
        clickAS.Play();
        SideDeck.SetActive(false);
        SideDeck_XRay.SetActive(false);
        Contaner.SetActive(true);
        Contaner_Xray.SetActive(true);
        Reefer.SetActive(false);
        Reefer_Xray.SetActive(false);
        containerMat.color = currentColor;

    }
    public void btnTruck3Click()
    {
        clickAS.Play();
        SideDeck.SetActive(false);
        SideDeck_XRay.SetActive(false);
        Contaner.SetActive(false);
        Contaner_Xray.SetActive(false);
        Reefer.SetActive(true);
        Reefer_Xray.SetActive(true);
        refferMat.color = currentColor;
    }
    public void btnColor1Click()
    {
        clickAS.Play();
        // Colour buttons 1 to 5 map to ColorSet indices 0 to 4.
        ColorSet(0);
    }
    public void btnColor2Click()
    {
        clickAS.Play();
        ColorSet(1);
    }
    public void btnColor3Click()
    {
        clickAS.Play();
        ColorSet(2);
    }
    public void btnColor4Click()
    {
        clickAS.Play();
        ColorSet(3);
    }
    public void btnColor5Click()
    {
        clickAS.Play();
        ColorSet(4);
    }
    public void btnHDClick()
    {
        clickAS.Play();
        // Each press flips the side, swaps the sprite and groups, and saves HSIDE so Interior
        // shows the matching panorama.
        if (isLHD == true)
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
    public void AnimClipPlayer(Animation _anim, AnimationClip _clip)
    {
        // Setting clip before Play makes it the clip Play runs. It stays readable for the clip
        // checks in btnXRayModeClick, GameObjectStatusAfterTime and the colour panel logic.
        _anim.clip = _clip;
        _anim.Play();
    }
    public void EngineVideo()
    {
        VideoBar.SetActive(true);
        // The bar is shown first. The StreamVideo coroutine is started on this component, so it
        // runs under this MonoBehaviour.
        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[0]));
    }
    public void GearboxVideo()
    {
        VideoBar.SetActive(true);
        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[1]));
    }
    public void ChassisVideo()
    {
        VideoBar.SetActive(true);
        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[2]));
    }
    public void Axle()
    {
        VideoBar.SetActive(true);
        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[3]));
    }
    public void Brakes()
    {
        VideoBar.SetActive(true);
        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[4]));
    }
    public void Storage()
    {
        VideoBar.SetActive(true);
        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[5]));
    }
    public void Safety()
    {
        VideoBar.SetActive(true);
        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[6]));
    }
    public void Comfort()
    {
        VideoBar.SetActive(true);
        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[7]));

    }
    public void Reliability()
    {
        VideoBar.SetActive(true);
        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[8]));
    }
    public void Lowmaintenance()
    {
        VideoBar.SetActive(true);
        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[9]));
    }
    public void HotspotVideoPlay(int videoIndex)
    {
        clickAS.Play();
        // Indices are 1-based: 1 plays videoClips[0] through EngineVideo, up to 10 for
        // videoClips[9]. Any other value only plays the click sound.
        switch (videoIndex)
        {
            case 1:
                EngineVideo();
                break;
            case 2:
                GearboxVideo();
                break;
            case 3:
                ChassisVideo();
                break;
            case 4:
                Axle();
                break;
            case 5:
                Brakes();
                break;
            case 6:
                Storage();
                break;
            case 7:
                Safety();
                break;
            case 8:
                Comfort();
                break;
            case 9:
                Reliability();
                break;
            case 10:
                Lowmaintenance();
                break;
            default:
                break;
        }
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
    public void HotspotStatus(bool status)
    {
        // Enables or disables the colliders of every hotspot and the interior object together;
        // each of them needs a Collider.
        for (int i = 0; i < hotspot.Length; i++)
        {
            instance.hotspot[i].GetComponent<Collider>().enabled = status;
        }
        interior.GetComponent<Collider>().enabled = status;
    }
    public Color GetColorFromMat(Material mat)
    {
        // Looks the colour up by the _BaseColor property name, so the material's shader must
        // declare it.
        return mat.GetColor("_BaseColor");
    }
    /// <summary>
    /// Waits waitTime seconds, then applies isActive unless the panel's child Animation now holds
    /// TechSpecsOpen. Example: close at 0 s with a 0.5 s clip and reopen at 0.3 s; the clip is then
    /// TechSpecsOpen, so at 0.5 s the panel stays active.
    /// </summary>
    public IEnumerator GameObjectStatusAfterTime(bool isActive, float waitTime, GameObject go)
    {
        yield return new WaitForSeconds(waitTime);
        // A panel opened again while it waited stays open.
        if (go.GetComponentInChildren<Animation>().clip != TechSpecsOpen)
        {
            go.SetActive(isActive);
        }
        StopCoroutine("GameObjectStatusAfterTime");
    }
    public void AllMatChanger(GameObject rd, Material targetMat)
    {
        // Counted on sharedMaterials: reading materials would make copies for this renderer.
        int matCount = rd.GetComponent<MeshRenderer>().sharedMaterials.Length;
        Material[] mats = new Material[matCount];
        for (int i = 0; i < matCount; i++)
        {
            // Every slot gets the same material, so the renderer keeps its slot count but shows
            // one material throughout.
            mats[i] = targetMat;
        }
        rd.GetComponent<MeshRenderer>().materials = mats;
    }
    public IEnumerator InartiaEnabler(float waitTime, ScrollRect scRect, bool isEnable)
    {
        // The open handler passes true and the close handler passes false, each with its clip's
        // length as the wait.
        yield return new WaitForSeconds(waitTime);
        scRect.inertia = isEnable;
        StopCoroutine("InartiaEnabler");
    }
    public IEnumerator TextStatus(GameObject go, bool isEnable, float time)
    {
        // Example: closing the body panel with a 0.4 s clip and reopening at 0.2 s leaves isBody
        // true. At 0.4 s, isEnable true equals isBody, so the label stays hidden.
        yield return new WaitForSeconds(time);
        // A label shows only while its panel is closed, so a panel opened again keeps it hidden.
        if (isEnable != (go == bodyTxt ? isBody : isColor))
        {
            go.SetActive(isEnable);
        }
        StopCoroutine("TextStatus");
    }
    public void ColorSet(int colNo)
    {
        // The body material is always tinted; a trailer material changes only while that shaded
        // trailer is active. Example: ColorSet(2) with Reefer active tints bodyMat and refferMat
        // with truckColors[2].
        bodyMat.color = truckColors[colNo];
        if (SideDeck.activeSelf == true)
        {
            trailerMat.color = truckColors[colNo];
        }
        if (Contaner.activeSelf == true)
        {
            containerMat.color = truckColors[colNo];
        }
        if (Reefer.activeSelf == true)
        {
            refferMat.color = truckColors[colNo];
        }
        // Stored so a trailer selected later receives this colour.
        currentColor = truckColors[colNo];
        }
}
