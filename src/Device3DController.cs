/*
 * Drives a device scene. It combines a camera-mode toggle, scene-change buttons and ten hotspot
 * buttons that play videos. The mode is a click count kept in PlayerPrefs under "Mode". An even
 * count enables GyroController on mainCamera and an odd count enables CameraController, and the
 * mode button's sprite follows. Start calls ModeSet before wiring the buttons, so the stored mode
 * is in force before any click. Every scene change is handed to the ChangeSceneAsync component on
 * this same GameObject. The 3D, AR and VR buttons first show the loading image. Hotspot button i
 * shows the video bar and starts the StreamVideo coroutine on VideoPlane for videoClips[i].
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class Device3DController : MonoBehaviour
{
    /// <summary>
    /// Must carry both GyroController and CameraController. Each mode change enables one of them
    /// and disables the other.
    /// </summary>
    public GameObject mainCamera;
    public Button modeBtn;
    public Button virtualDriveBtn;
    public Button interiorBtn;
    public Button warehouseBtn;
    public Button homeBtn;
    public Button btnAR;
    public Button btn3D;
    public Button btnVR;
    public GameObject imgLoding;
    public Sprite autoMode;
    public Sprite manualMode;
    /// <summary>
    /// Counts mode clicks and is persisted on every click, so the camera mode survives scene
    /// changes and restarts.
    /// </summary>
    int modeClickCount;
    public GameObject VideoPlane;
    public GameObject VideoBar;
    /// <summary>
    /// Read by index 0 to 9, matching hotspotBtns in order. Both lists need at least ten entries,
    /// or Start throws partway through wiring them.
    /// </summary>
    public List<VideoClip> videoClips;
    public List<Button> hotspotBtns;
    public AudioSource clickAS;

    // Start is called before the first frame update
    void Start()
    {
        // Restores the mode before the listeners are added. PlayerPrefs.GetInt returns 0 for a
        // missing key, so the first run starts even, with the gyro and the autoMode sprite.
        ModeSet();
        modeBtn.onClick.AddListener(OnModeBtnClick);
        virtualDriveBtn.onClick.AddListener(OnVirtualDriveBtnClick);
        interiorBtn.onClick.AddListener(OnDeviceIntiriorBtnClick);
        warehouseBtn.onClick.AddListener(OnDevicePanormaBtnClick);
        homeBtn.onClick.AddListener(OnHomeBtnClick);
        hotspotBtns[0].onClick.AddListener(EngineVideo);
        hotspotBtns[1].onClick.AddListener(GearboxVideo);
        hotspotBtns[2].onClick.AddListener(ChassisVideo);
        hotspotBtns[3].onClick.AddListener(Axle);
        hotspotBtns[4].onClick.AddListener(Brakes);
        hotspotBtns[5].onClick.AddListener(Storage);
        hotspotBtns[6].onClick.AddListener(Safety);
        hotspotBtns[7].onClick.AddListener(Comfort);
        hotspotBtns[8].onClick.AddListener(Reliability);
        hotspotBtns[9].onClick.AddListener(Lowmaintenance);
        btn3D.onClick.AddListener(btn3DClick);
        btnAR.onClick.AddListener(btnARClick);
        btnVR.onClick.AddListener(btnVRClick);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnModeBtnClick()
    {
        clickAS.Play();
        modeClickCount++;
        // The new count is stored before it is applied. For example, a stored 3 plus one click
        // gives 4, which is even, so the gyro is enabled and is restored on the next ModeSet.
        PlayerPrefs.SetInt("Mode", modeClickCount);
        if (modeClickCount % 2 == 0)
        {
            mainCamera.GetComponent<GyroController>().enabled = true;
            mainCamera.GetComponent<CameraController>().enabled = false;
            modeBtn.GetComponent<Image>().sprite = autoMode;
        }
        else
        {
            mainCamera.GetComponent<GyroController>().enabled = false;
            mainCamera.GetComponent<CameraController>().enabled = true;
            modeBtn.GetComponent<Image>().sprite = manualMode;
        }

    }

    void OnVirtualDriveBtnClick()
    {
        clickAS.Play();
        // Each scene change calls GetComponent on this GameObject, so ChangeSceneAsync must sit
        // beside this controller or the click throws.
        GetComponent<ChangeSceneAsync>().ChangeScene("VRDeviceVirtualDrive");
    }

    void OnDeviceIntiriorBtnClick()
    {
        clickAS.Play();
        GetComponent<ChangeSceneAsync>().ChangeScene("VRDeviceIntirior");
    }

    void OnDevicePanormaBtnClick()
    {
        clickAS.Play();
        GetComponent<ChangeSceneAsync>().ChangeScene("VRDevicePanorma");
    }

    public void DisableDirectSign()
    {
    }

    void OnHomeBtnClick()
    {
        clickAS.Play();
        // Unlike the other controllers' home buttons, this one changes scene at once, with no
        // confirmation step.
        GetComponent<ChangeSceneAsync>().ChangeScene("ManuScreen");
    }


    public void EngineVideo()
    {
        clickAS.Play();
        VideoBar.SetActive(true);
        
        // The coroutine belongs to this controller, so it stops if this object is disabled.
        // StreamVideo is fetched from VideoPlane on every click.
        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[0]));
    }
    public void GearboxVideo()
    {
        clickAS.Play();
        VideoBar.SetActive(true);

        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[1]));
    }
    public void ChassisVideo()
    {
        clickAS.Play();
        VideoBar.SetActive(true);

        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[2]));
    }
    public void Axle()
    {
        clickAS.Play();
        VideoBar.SetActive(true);

        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[3]));
    }
    public void Brakes()
    {
        clickAS.Play();
        VideoBar.SetActive(true);

        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[4]));
    }
    public void Storage()
    {
        clickAS.Play();
        VideoBar.SetActive(true);

        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[5]));
    }
    public void Safety()
    {
        clickAS.Play();
        VideoBar.SetActive(true);

        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[6]));
    }
    public void Comfort()
    {
        clickAS.Play();
        VideoBar.SetActive(true);

        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[7]));
    }
    public void Reliability()
    {
        clickAS.Play();
        VideoBar.SetActive(true);

        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[8]));
    }
    public void Lowmaintenance()
    {
        clickAS.Play();
        VideoBar.SetActive(true);

        StartCoroutine(VideoPlane.GetComponent<StreamVideo>().PlayVideoOnDemand(videoClips[9]));
    }

    public void btn3DClick()
    {
        clickAS.Play();
        // The loading image is activated before the scene change is requested. Only the 3D, AR and
        // VR buttons show it.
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
    public void ModeSet()
    {
        // Repeats the parity branch of OnModeBtnClick for the stored count, so both places must be
        // changed together.
        modeClickCount = PlayerPrefs.GetInt("Mode");
        if (modeClickCount % 2 == 0)
        {
            mainCamera.GetComponent<GyroController>().enabled = true;
            mainCamera.GetComponent<CameraController>().enabled = false;
            modeBtn.GetComponent<Image>().sprite = autoMode;
        }
        else
        {
            mainCamera.GetComponent<GyroController>().enabled = false;
            mainCamera.GetComponent<CameraController>().enabled = true;
            modeBtn.GetComponent<Image>().sprite = manualMode;
        }
    }
}
