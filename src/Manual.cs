/*
 * Drives the model viewer's on-screen menu and keeps the state other scripts read through the
 * static Instance; for example, the rotation script reads IsRot every frame. Start wires each
 * button to its handler. The menu button and the color button each slide their own panel open or
 * shut with Animation clips, and each one closes the other panel first. The tool buttons raise one
 * of three mode flags and paint the chosen icon red. The color buttons repaint Body and
 * SideDeckBody and record a body and cap material pair, and the scene buttons show a loading image
 * before asking ChangeSceneAsync for a new scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Manual : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so any script that reads Manual.Instance before this Start
    /// runs finds it null.
    /// </summary>
    public static Manual Instance;

    public GameObject Pos;
    public GameObject Rot;
    public GameObject Sca;

    public AnimationClip animPos;
    public AnimationClip animRot;
    public AnimationClip animSca;
    public AnimationClip animPos_Close;
    public AnimationClip animRot_Close;
    public AnimationClip animSca_Close;

    public Sprite imgPosRED;
    public Sprite imgRotRED;
    public Sprite imgScaRED;
    public Sprite imgPosWHITE;
    public Sprite imgRotWHITE;
    public Sprite imgScaWHITE;
    

    /// <summary>
    /// Together with IsColor this keeps at most one panel open, because btnMenuClick and
    /// btnColorClick each clear the other flag before toggling their own.
    /// </summary>
    public bool IsManu;        //버튼 활성화 여부
    /// <summary>
    /// Each tool button sets exactly one of Ispos, IsRot and IsSca and clears the other two.
    /// </summary>
    public bool Ispos;
    public bool IsRot;
    public bool IsSca;

    public GameObject imgLoding;

    public AnimationClip ColorOpne;
    public AnimationClip ColorClose;

    public GameObject Color;
    public GameObject Colorbtn;

    public Material Color_1;
    public Material Color_2;
    public Material Color_3;
    public Material Color_4;
    public Material Color_5;

    public Material CColor_1;
    public Material CColor_2;
    public Material CColor_3;
    public Material CColor_4;
    public Material CColor_5;

    public GameObject Body;
    public GameObject SideDeckBody;

    public bool IsColor;           //버튼 활성화 여부


    /// <summary>
    /// Button n stores Color_n here and CColor_n in CurrentMat_C, so the two records always change
    /// together as a pair.
    /// </summary>
    public Material CurrentMat_B;   //body에 쓰인 머터리얼 저장
    public Material CurrentMat_C;   //cap에 쓰인 머터리얼 저장

    [Header("BUTTONS")]
    public Button btn3D; // 3D
    public Button btnAR; // AR
    public Button btnVR; // VR

    public Button btnMenu; // 메뉴 버튼 여닫기

    public Button btnPos; // 옮기기
    public Button btnRot; // 돌리기
    public Button btnSca; // 확대하기

    public Button btnColor; // 색상변경
    public Button btnColor1; // 색상바꾸기1
    public Button btnColor2; // 색상바꾸기2
    public Button btnColor3; // 색상바꾸기3
    public Button btnColor4; // 색상바꾸기4
    public Button btnColor5; // 색상바꾸기5


    // Start is called before the first frame update
    void Start()
    {
        Instance = this;

        // Only the records are set here, and the renderers keep their scene materials until a
        // color button is clicked.
        CurrentMat_B = Color_1; //처음 시작할때 color1으로 고정값주기
        CurrentMat_C = CColor_1; // 처음 시작할때 CColor_1로 고정값주기


        // All three icons start white, so no tool looks selected even if a flag was set in the
        // Inspector.
        Pos.GetComponent<Image>().sprite = imgPosWHITE;
        Rot.GetComponent<Image>().sprite = imgRotWHITE;
        Sca.GetComponent<Image>().sprite = imgScaWHITE;


        btn3D.onClick.AddListener(btn3DClick);
        btnAR.onClick.AddListener(btnARClick);
        btnVR.onClick.AddListener(btnVRClick);

        btnMenu.onClick.AddListener(btnMenuClick);

        btnPos.onClick.AddListener(btnPosClick);
        btnRot.onClick.AddListener(btnRotClick);
        btnSca.onClick.AddListener(btnScaClick);

        btnColor.onClick.AddListener(btnColorClick);
        btnColor1.onClick.AddListener(btnColor1Click);
        btnColor2.onClick.AddListener(btnColor2Click);
        btnColor3.onClick.AddListener(btnColor3Click);
        btnColor4.onClick.AddListener(btnColor4Click);
        btnColor5.onClick.AddListener(btnColor5Click);

    }

    void Update()
    {
       
    }

    public void btn3DClick() // 3D //씬전환
    {
        // The loading image appears before the scene request. ChangeSceneAsync must sit on this
        // same GameObject, or GetComponent returns null and the call throws.
        imgLoding.SetActive(true);
        GetComponent<ChangeSceneAsync>().ChangeScene("3DTruck");
    }

    public void btnARClick() // AR  //씬전환
    {
        imgLoding.SetActive(true);
        GetComponent<ChangeSceneAsync>().ChangeScene("AR");
    }

    public void btnVRClick() // VR  //씬전환
    {
        imgLoding.SetActive(true);
        GetComponent<ChangeSceneAsync>().ChangeScene("VR");
    }

    public void btnMenuClick()
    {
        // Closes the color panel first, so opening the tool menu never leaves both panels showing.
        if (IsColor == true)
        {
            Color.GetComponent<Animation>().clip = ColorClose;
            Color.GetComponent<Animation>().Play();
            IsColor = false;
        }

        // Toggles the panel: the first click plays the open clips, the next plays the close clips,
        // and so on.
        if (IsManu == false)
        {
            Pos.GetComponent<Animation>().clip = animPos;
            Pos.GetComponent<Animation>().Play();
            Rot.GetComponent<Animation>().clip = animRot;
            Rot.GetComponent<Animation>().Play();
            Sca.GetComponent<Animation>().clip = animSca;
            Sca.GetComponent<Animation>().Play();
            IsManu = true;

        }
        else
        {
            Pos.GetComponent<Animation>().clip = animPos_Close;
            Pos.GetComponent<Animation>().Play();
            Rot.GetComponent<Animation>().clip = animRot_Close;
            Rot.GetComponent<Animation>().Play();
            Sca.GetComponent<Animation>().clip = animSca_Close;
            Sca.GetComponent<Animation>().Play();
            IsManu = false;
        }
         
    }

    public void btnPosClick()
    {
            // Only the red icon marks the active mode, and the other two are reset to white so the
            // icons match the flags.
            Ispos = true;
            IsRot = false;
            IsSca = false;
        Pos.GetComponent<Image>().sprite = imgPosRED;
        Rot.GetComponent<Image>().sprite = imgRotWHITE;
        Sca.GetComponent<Image>().sprite = imgScaWHITE;
    }

    public void btnRotClick()
    {
            Ispos = false;
            IsRot = true;
            IsSca = false;
        Pos.GetComponent<Image>().sprite = imgPosWHITE;
        Rot.GetComponent<Image>().sprite = imgRotRED;
        Sca.GetComponent<Image>().sprite = imgScaWHITE;

    }

    public void btnScaClick()
    {
            Ispos = false;
            IsRot = false;
            IsSca = true;
        Pos.GetComponent<Image>().sprite = imgPosWHITE;
        Rot.GetComponent<Image>().sprite = imgRotWHITE;
        Sca.GetComponent<Image>().sprite = imgScaRED;

    }






    //색상 변경 카테고리 버튼 클릭
    public void btnColorClick()
    {
        // Mirrors btnMenuClick: an open tool menu is shut before the color panel toggles.
        if (IsManu == true)
        {
            AnimClipPlayer(Pos.GetComponent<Animation>(), animPos_Close);
            AnimClipPlayer(Rot.GetComponent<Animation>(), animRot_Close);
            AnimClipPlayer(Sca.GetComponent<Animation>(), animSca_Close);
            IsManu = false;
        }

        if (IsColor == false)
        {
            AnimClipPlayer(Color.GetComponent<Animation>(), ColorOpne);
            IsColor = true;
        }
        else
        {
            AnimClipPlayer(Color.GetComponent<Animation>(), ColorClose);
            IsColor = false;
        }


    }

    public void btnColor1Click()
    {
        // Every slot on both objects gets Color_1. For example, a two-slot SideDeckBody becomes
        // [Color_1, Color_1].
        AllMatChanger(SideDeckBody, Color_1);   //사이드덱 머터리얼 바꾸기
        AllMatChanger(Body, Color_1);           //바디 머터리얼 바꾸기
        CurrentMat_B = Color_1;                 //body의 머터리얼 color1 넣어주기
        CurrentMat_C = CColor_1;                //cap의 머터리얼 color1 넣어주기
    }

    public void btnColor2Click()
    {
        AllMatChanger(SideDeckBody, Color_2);
        AllMatChanger(Body, Color_2);
        CurrentMat_B = Color_2;
        CurrentMat_C = CColor_2;
    }

    public void btnColor3Click()
    {
        AllMatChanger(SideDeckBody, Color_3);
        AllMatChanger(Body, Color_3);
        CurrentMat_B = Color_3;
        CurrentMat_C = CColor_3;
    }

    public void btnColor4Click()
    {
        AllMatChanger(SideDeckBody, Color_4);
        AllMatChanger(Body, Color_4);
        CurrentMat_B = Color_4;
        CurrentMat_C = CColor_4;
    }

    public void btnColor5Click()
    {
        AllMatChanger(SideDeckBody, Color_5);
        AllMatChanger(Body, Color_5);
        CurrentMat_B = Color_5;
        CurrentMat_C = CColor_5;
    }

    public void AllMatChanger(GameObject rd, Material targetMat)
    {
        int matCount;
        // One entry per existing slot, so every submesh gets targetMat. For example, 3 slots
        // become [targetMat, targetMat, targetMat]. rd must carry a MeshRenderer. The slots are
        // counted on sharedMaterials, because reading materials would make copies for this renderer.
        matCount = rd.GetComponent<MeshRenderer>().sharedMaterials.Length;

        Material[] mats;
        mats = new Material[matCount];

        for (int i = 0; i < matCount; i++)
        {
            mats[i] = targetMat;
        }
        // The whole array is assigned at once, because writing into the array that materials
        // returns would only change a copy.
        rd.GetComponent<MeshRenderer>().materials = mats;


    }


    /// <summary>
    /// Swapping the default clip and then calling Play() with no name starts the new clip from its
    /// beginning, even if another clip was running.
    /// </summary>
    public void AnimClipPlayer(Animation _anim, AnimationClip _clip)
    {
        _anim.clip = _clip;
        _anim.Play();
       
    }

}
