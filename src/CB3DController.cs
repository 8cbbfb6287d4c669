/*
 * Drives one menu scene. Start hooks every button to a handler, and each handler plays the click
 * sound before it acts. Three buttons load other scenes straight away. The home button only opens
 * a confirmation dialog, and that dialog's OK button loads the menu scene. The ten hotspot buttons
 * each show the video bar and start the coroutine that the StreamVideo component on VideoPlane
 * returns for one clip. The hotspots are paired by position, so button i plays videoClips[i].
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class CB3DController : MonoBehaviour
{
    public Button virtualDriveBtn;
    public Button interiorBtn;
    public Button warehouseBtn;
    public Button homeBtn;
    public Button okBtn;
    public GameObject VideoPlane;
    public GameObject VideoBar;
    public GameObject confirmDailog;
    /// <summary>
    /// Read by index 0 to 9 only, in the same order as hotspotBtns, so at least ten clips are
    /// needed.
    /// </summary>
    public List<VideoClip> videoClips;
    public List<Button> hotspotBtns;
    public AudioSource clickAS;

    // Start is called before the first frame update
    void Start()
    {
        // The dialog starts hidden. Only OnHomeBtnClick shows it, so leaving for the menu always
        // takes the home click and then the OK click.
        confirmDailog.SetActive(false);
        virtualDriveBtn.onClick.AddListener(OnVirtualDriveBtnClick);
        interiorBtn.onClick.AddListener(OnDeviceIntiriorBtnClick);
        warehouseBtn.onClick.AddListener(OnDevicePanormaBtnClick);
        homeBtn.onClick.AddListener(OnHomeBtnClick);
        okBtn.onClick.AddListener(OnOkBtnClick);
        // This indexing needs at least ten hotspot buttons. With fewer, Start throws at the first
        // missing index, and the buttons from there on stay unwired.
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
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnVirtualDriveBtnClick()
    {
        clickAS.Play();
        // LoadScene is synchronous and goes by scene name, so the name must match a scene in the
        // build settings exactly.
        SceneManager.LoadScene("VRCBVirtualDrive");
    }

    void OnDeviceIntiriorBtnClick()
    {
        clickAS.Play();
        SceneManager.LoadScene("VRCBIntirior");
    }

    void OnDevicePanormaBtnClick()
    {
        clickAS.Play();
        SceneManager.LoadScene("VRCBPanorma");
    }

    public void DisableDirectSign()
    {
    }

    void OnHomeBtnClick()
    {
        clickAS.Play();
        confirmDailog.SetActive(true);
    }

    void OnOkBtnClick()
    {
        clickAS.Play();
        // Only reachable through the confirmation dialog that OnHomeBtnClick opens.
        SceneManager.LoadScene("ManuScreen");
    }


    public void EngineVideo()
    {
        clickAS.Play();
        VideoBar.SetActive(true);

        // The coroutine is started on this controller rather than on VideoPlane, so it runs only
        // while this object stays active. The StreamVideo component is looked up again on every
        // click.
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

}
