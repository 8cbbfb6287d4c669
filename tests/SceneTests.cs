/*
 * Exercises the smaller scene controllers one by one. Each test builds the controller with
 * SceneBuilder and adds the pieces it expects, such as ChangeSceneAsync, video players or camera
 * scripts. It then activates the controller, taps its buttons, and checks the active scene name or
 * the state of players, sprites and panels. Some loads are asserted straight after a click and
 * some only after a further frame, and the tests keep that difference. The device test also shows
 * that the view mode survives in PlayerPrefs, since a second view built later starts in the saved
 * mode.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;
using Vuforia;
using Xunit;

/// <summary>The menus, the CB and device views and the scene changes.</summary>
public class SceneTests : HostTest
{
    [Fact]
    public void ArMenuHidesLoadingAndLoadsMarkerOrManualScene()
    {
        VuforiaBehaviour vuforia = new GameObject("AR Camera").AddComponent<VuforiaBehaviour>();
        AR menu = SceneBuilder.Build<AR>();
        menu.gameObject.AddComponent<ChangeSceneAsync>();
        Activate(menu);
        Assert.False(vuforia.enabled || menu.imgLoding.activeSelf);

        // Scene names are checked straight after Tap, so each load must be done within that single
        // frame.
        Tap(menu.btnMarker);
        Assert.True(menu.clickAS.isPlaying && menu.imgLoding.activeSelf);
        Assert.Equal("ARTruck", ActiveScene);
        Tap(menu.btnManual);
        Assert.Equal("ManualTruck", ActiveScene);
    }

    [Fact]
    public void ChangeSceneLoadsOnALaterFrame()
    {
        ChangeSceneAsync changer = Activate(new GameObject("Loader").AddComponent<ChangeSceneAsync>());
        // ChangeScene does not switch at once; the scene becomes active only after the next frame.
        changer.ChangeScene("VR");
        Assert.NotEqual("VR", ActiveScene);
        Engine.Step(0.1f);
        Assert.Equal("VR", ActiveScene);
    }

    [Fact]
    public void StreamVideoPlaysTheClipOncePrepared()
    {
        VideoPlayer player = VideoPlane(new GameObject("Video plane"));
        VideoClip clip = SceneBuilder.Make<VideoClip>("Engine");
        StreamVideo stream = player.GetComponent<StreamVideo>();
        stream.StartCoroutine(stream.PlayVideoOnDemand(clip));
        // The clip is assigned at once, but playback only begins on a later frame.
        Assert.Same(clip, player.clip);
        Assert.False(player.isPlaying);
        Engine.Step(0.1f);
        Assert.True(player.isPlaying);
    }

    [Fact]
    public void Cb3DViewPlaysHotspotsAndLoadsScenes()
    {
        CB3DController view = SceneBuilder.Build<CB3DController>();
        view.hotspotBtns = SceneBuilder.Many<Button>("Hotspot", 10);
        view.videoClips = SceneBuilder.Many<VideoClip>("Clip", 10);
        VideoPlayer player = VideoPlane(view.VideoPlane);
        Activate(view);
        Assert.False(view.confirmDailog.activeSelf);

        // Hotspot buttons use zero-based indexes: button 4 plays clip 4.
        Tap(view.hotspotBtns[4]);
        Assert.Same(view.videoClips[4], player.clip);
        Assert.True(player.isPlaying && view.VideoBar.activeSelf);
        // These buttons are invoked without a frame in between, so their loads must take effect
        // inside the click.
        foreach ((Button button, string scene) in new[] { (view.virtualDriveBtn, "VRCBVirtualDrive"), (view.interiorBtn, "VRCBIntirior"), (view.warehouseBtn, "VRCBPanorma") })
        {
            button.onClick.Invoke();
            Assert.Equal(scene, ActiveScene);
        }
        Tap(view.homeBtn);
        Assert.True(view.confirmDailog.activeSelf);
        Tap(view.okBtn);
        Assert.Equal("ManuScreen", ActiveScene);
    }

    [Fact]
    public void CbPanoramaPlayPauseSeekAndVirtualDrive()
    {
        CBPanormaController panorama = SceneBuilder.Build<CBPanormaController>();
        panorama.gameObject.AddComponent<ChangeSceneAsync>();
        panorama.loadsceneName = "VRCBPanorma";
        // A one-second clip gives the seek checks an end to stop at.
        panorama.vp.clip = new VideoClip { length = 1 };
        panorama.vp.Play();
        Activate(panorama);
        Image playImage = panorama.btnPlay.GetComponent<Image>();

        Tap(panorama.btnPlay);
        Assert.False(panorama.vp.isPlaying);
        Assert.Same(panorama.playSprite, playImage.sprite);
        Tap(panorama.btnPlay);
        Assert.True(panorama.vp.isPlaying);
        Assert.Same(panorama.pauseSprite, playImage.sprite);

        panorama.vp.Pause();
        // Forward from a paused time of 0 leaves the time at 0.06 and resumes playback. Two back
        // taps then return it to 0, and from 1, the clip length, forward keeps it at 1.
        Tap(panorama.fwd);
        Assert.Equal(0.06, panorama.vp.time, 5);
        Assert.True(panorama.vp.isPlaying);
        Tap(panorama.bwd);
        Tap(panorama.bwd);
        Assert.Equal(0, panorama.vp.time, 5);
        panorama.vp.time = 1;
        Tap(panorama.fwd);
        Assert.Equal(1, panorama.vp.time, 5);

        // From VRCBIntirior the virtual-drive button switches to loadsceneName at once; from
        // VRCBVirtualDrive the scene only changes to VRCBPanorma a frame later.
        UnityEngine.SceneManagement.SceneManager.LoadScene("VRCBIntirior");
        panorama.virtualDriveBtn.onClick.Invoke();
        Assert.Equal("VRCBPanorma", ActiveScene);
        UnityEngine.SceneManagement.SceneManager.LoadScene("VRCBVirtualDrive");
        panorama.virtualDriveBtn.onClick.Invoke();
        Assert.Equal("VRCBVirtualDrive", ActiveScene);
        Engine.Step(0.1f);
        Assert.Equal("VRCBPanorma", ActiveScene);
    }

    static Device3DController BuildDeviceView()
    {
        Device3DController view = SceneBuilder.Build<Device3DController>();
        view.gameObject.AddComponent<ChangeSceneAsync>();
        view.mainCamera.AddComponent<GyroController>();
        view.mainCamera.AddComponent<CameraController>();
        view.hotspotBtns = SceneBuilder.Many<Button>("Hotspot", 10);
        view.videoClips = SceneBuilder.Many<VideoClip>("Clip", 10);
        VideoPlane(view.VideoPlane);
        return Activate(view);
    }

    [Fact]
    public void DeviceViewSwapsGyroAndDragModesAndLoadsScenes()
    {
        Device3DController view = BuildDeviceView();
        Transform camera = view.mainCamera.transform;
        Assert.True(view.mainCamera.GetComponent<GyroController>().enabled);
        Assert.False(view.mainCamera.GetComponent<CameraController>().enabled);
        Assert.Same(view.autoMode, view.modeBtn.GetComponent<Image>().sprite);
        // An attitude of 90° about x leaves the camera pitch at 0, and a further 30° about z turns
        // the yaw to 330.
        Input.gyro.attitude = Quaternion.AngleAxis(90, new Vector3(1, 0, 0));
        Engine.Step(0.1f);
        Assert.Equal(0, camera.eulerAngles.x, 3);
        Input.gyro.attitude = Quaternion.AngleAxis(30, new Vector3(0, 0, 1)) * Input.gyro.attitude;
        Engine.Step(0.1f);
        Assert.Equal(330, camera.eulerAngles.y, 3);

        Tap(view.modeBtn);
        Assert.False(view.mainCamera.GetComponent<GyroController>().enabled);
        Assert.True(view.mainCamera.GetComponent<CameraController>().enabled);
        Assert.Same(view.manualMode, view.modeBtn.GetComponent<Image>().sprite);
        // The drag mode is saved as Mode = 1, which the second view built below reads on
        // activation.
        Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
        // With the left button held and Mouse X at 5, one frame moves the yaw from 330 to 340.
        Input.SetMouseButton(0, true);
        Input.SetAxis("Mouse X", 5);
        Engine.Step(0.1f);
        Assert.Equal(340, camera.eulerAngles.y, 3);

        // Built after the mode tap, this view starts with the drag controller on and the gyro off.
        Device3DController restored = BuildDeviceView();
        Assert.True(restored.mainCamera.GetComponent<CameraController>().enabled);
        Assert.False(restored.mainCamera.GetComponent<GyroController>().enabled);

        Tap(view.hotspotBtns[9]);
        Assert.Same(view.videoClips[9], view.VideoPlane.GetComponent<VideoPlayer>().clip);
        Assert.True(view.VideoPlane.GetComponent<VideoPlayer>().isPlaying);
        foreach ((Button button, string scene) in new[] { (view.virtualDriveBtn, "VRDeviceVirtualDrive"), (view.interiorBtn, "VRDeviceIntirior"),
            (view.warehouseBtn, "VRDevicePanorma"), (view.homeBtn, "ManuScreen"), (view.btn3D, "3DTruck"), (view.btnAR, "AR"), (view.btnVR, "VR") })
        {
            Tap(button);
            Assert.Equal(scene, ActiveScene);
        }
    }

    [Fact]
    public void InteriorSkyboxFollowsDriveSideAndButtonsLoadScenes()
    {
        RenderSettings.skybox = new Material(Shader.Find("Skybox/Cubemap"));
        // HSIDE selects the cubemap: LHD gives LHDCube. ShowPanorma reads the preference again, so
        // RHD then gives RHDCube.
        PlayerPrefs.SetString("HSIDE", "LHD");
        Interior interior = SceneBuilder.Build<Interior>();
        interior.gameObject.AddComponent<ChangeSceneAsync>();
        Activate(interior);
        Assert.Same(interior.LHDCube, RenderSettings.skybox.GetTexture("_Tex"));
        PlayerPrefs.SetString("HSIDE", "RHD");
        interior.ShowPanorma();
        Assert.Same(interior.RHDCube, RenderSettings.skybox.GetTexture("_Tex"));

        foreach ((Button button, string scene) in new[] { (interior.btnAR, "AR"), (interior.btnVR, "VR"), (interior.btnSkip, "3DTruck") })
        {
            Tap(button);
            Assert.Equal(scene, ActiveScene);
        }
    }

    [Fact]
    public void GazeHoverClicksTheButton()
    {
        GameObject gazeButton = new GameObject("Gaze button");
        // The object stays inactive while the component and listener are added, so nothing runs
        // before the counter is wired.
        gazeButton.SetActive(false);
        gazeButton.AddComponent<ButtonOverItem>();
        int clicks = 0;
        // Adding ButtonOverItem alone gives the object the Button this listener attaches to.
        gazeButton.GetComponent<Button>().onClick.AddListener(() => clicks++);
        gazeButton.SetActive(true);
        PointerEventData gaze = new PointerEventData(Events());
        IGvrPointerHoverHandler pointer = gazeButton.GetComponent<IGvrPointerHoverHandler>();
        // A hover clicks only once per entry: a second hover does nothing until OnPointerExit
        // re-arms it.
        pointer.OnGvrPointerHover(gaze);
        Assert.Equal(1, clicks);
        pointer.OnGvrPointerHover(gaze);
        Assert.Equal(1, clicks);
        gazeButton.GetComponent<IPointerExitHandler>().OnPointerExit(gaze);
        pointer.OnGvrPointerHover(gaze);
        Assert.Equal(2, clicks);
    }
}
