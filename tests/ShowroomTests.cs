/*
 * Checks the two truck showrooms built by HostTest. A theory runs the behaviour that ARTruck and
 * Truck3D share on each type through dynamic, and two facts cover what only one of them does. The
 * shared run covers the body and colour panels, paint and trailer choices, the drive side kept in
 * HSIDE and the timed tech-spec panel. The AR fact covers the marker skip, X-ray mode and its link
 * to ObjectCameraDistance, help, video close, download and the scene buttons. The 3D fact covers
 * X-ray with specs, the field of view, hotspot videos, collider switching and scene loads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Vuforia;
using Xunit;

/// <summary>The AR and 3D showrooms (ARTruck, Truck3D): what both do alike, then each one's own.</summary>
public class ShowroomTests : HostTest
{
    [Theory]
    [InlineData(typeof(ARTruck))]
    [InlineData(typeof(Truck3D))]
    public void PanelsColoursTrailersDriveSideAndTechSpecs(Type controller)
    {
        dynamic truck = controller == typeof(ARTruck) ? BuildARTruck() : BuildTruck3D();
        GameObject specs = truck.techSpecification;
        ScrollRect scroll = specs.GetComponentInChildren<ScrollRect>();
        // The cast binds Activate at compile time with T as MonoBehaviour, since truck is dynamic.
        Activate((MonoBehaviour)truck);
        Animation body = truck.BodyButton, colour = truck.ColorButton;
        GameObject bodyLabel = truck.bodyTxt, colourLabel = truck.colorTxt;

        Tap(truck.btnBody);
        Assert.Same(truck.BodyOpne, body.clip);
        Assert.False(bodyLabel.activeSelf);
        // Opening the colour panel closes the body panel, so only one is open; both labels stay
        // hidden until a second has passed.
        Tap(truck.btnColor);
        Assert.Same(truck.BodyClose, body.clip);
        Assert.Same(truck.ColorOpne, colour.clip);
        Assert.False(colourLabel.activeSelf);
        Assert.False(bodyLabel.activeSelf);
        Wait(1);
        Assert.True(bodyLabel.activeSelf);
        Tap(truck.btnColor);
        Assert.Same(truck.ColorClose, colour.clip);
        Wait(1);
        Assert.True(colourLabel.activeSelf);

        // Button 5 shows ButtonColors[4], black halfway to white, which is mid grey.
        Assert.Equal(ButtonColors[4], ((Button)truck.btnColor5).GetComponent<Image>().color);
        // A colour tap paints the body and trailer at once. The reefer material takes the chosen
        // colour only when btnTruck3 picks the reefer trailer, which also hides the side deck.
        Tap(truck.btnColor4);
        Assert.Equal(TruckColors[3], (Color)truck.bodyMat.color);
        Assert.Equal(TruckColors[3], (Color)truck.trailerMat.color);
        Assert.NotEqual(TruckColors[3], (Color)truck.refferMat.color);
        Tap(truck.btnTruck3);
        Assert.True(truck.Reefer.activeSelf && truck.Reefer_Xray.activeSelf);
        Assert.False(truck.SideDeck.activeSelf || truck.SideDeck_XRay.activeSelf);
        Assert.Equal(TruckColors[3], (Color)truck.refferMat.color);

        // Each HD tap flips between the RHD and LHD groups and stores the side in HSIDE, the
        // preference the Interior scene reads.
        Tap(truck.btnHDMode);
        Assert.True(truck.RHDGroup.activeSelf && !truck.LHDGroup.activeSelf);
        Assert.Same(truck.RHD, ((Button)truck.btnHDMode).GetComponent<Image>().sprite);
        Assert.Equal("RHD", PlayerPrefs.GetString("HSIDE"));
        Tap(truck.btnHDMode);
        Assert.True(truck.LHDGroup.activeSelf && !truck.RHDGroup.activeSelf);
        Assert.Equal("LHD", PlayerPrefs.GetString("HSIDE"));

        Tap(truck.btnTechSpecs);
        Assert.Same(truck.TechSpecsOpen, specs.GetComponentInChildren<Animation>().clip);
        // Scroll inertia comes on once the open clip has run.
        Wait(1);
        Assert.True(scroll.inertia);
        Tap(truck.btnTechSpecsClose);
        Assert.Same(truck.TechSpecsClose, specs.GetComponentInChildren<Animation>().clip);
        // With the close clip set to 2 s in Showroom, the panel and inertia are still on at 1.5 s
        // and both are off at 2 s.
        Wait(1.5f);
        Assert.True(specs.activeSelf && scroll.inertia);
        Wait(0.5f);
        Assert.False(specs.activeSelf || scroll.inertia);
    }

    [Fact]
    public void ArShowroomSkipXRayHelpCloseDownloadAndScenes()
    {
        ARTruck truck = BuildARTruck();
        truck.imgMarker.SetActive(false);
        Activate(truck);
        Tap(truck.btnSkip);
        Assert.True(truck.Ui.activeSelf);
        Assert.False(truck.Marker.activeSelf);

        // The shaded model's rotation and scale are set first, so the checks can see X-ray mode
        // copy them onto the X-ray model.
        truck.ShadedModel.transform.localRotation = Quaternion.Euler(0, 45, 0);
        truck.ShadedModel.transform.localScale = Vector3.one * 2;
        // The colour panel is opened first, so X-ray can be seen closing it.
        Tap(truck.btnColor);
        Tap(truck.btnXRayMode);
        Assert.True(truck.XrayModel.activeSelf && !truck.ShadedModel.activeSelf);
        Assert.Equal(45, truck.XrayModel.transform.eulerAngles.y, 3);
        Assert.Equal(Vector3.one * 2, truck.XrayModel.transform.localScale);
        Assert.False(truck.btnColor.interactable || truck.btnHDMode.interactable || truck.isColor);
        Assert.Same(truck.ColorClose, truck.ColorButton.clip);
        Assert.Same(truck.On, truck.btnXRay.GetComponent<Image>().sprite);
        // ObjectCameraDistance.instance is the camera object made in BuildARTruck, and its
        // modeStatus follows the X-ray toggle.
        Assert.Equal(ObjectCameraDistance.status.xray, ObjectCameraDistance.instance.modeStatus);
        Tap(truck.btnXRayMode);
        Assert.True(truck.ShadedModel.activeSelf && !truck.XrayModel.activeSelf);
        Assert.True(truck.btnColor.interactable && truck.btnHDMode.interactable);
        Assert.Equal(ObjectCameraDistance.status.sheded, ObjectCameraDistance.instance.modeStatus);

        truck.infoObj.SetActive(false);
        Tap(truck.btnHelp);
        Assert.True(truck.infoObj.activeSelf);
        Assert.Same(truck.TechSpecsOpen, truck.infoObj.GetComponentInChildren<Animation>().clip);
        Tap(truck.btnInfoClose);
        Assert.Same(truck.TechSpecsClose, truck.infoObj.GetComponentInChildren<Animation>().clip);
        // Help reuses the tech-spec clips, so the panel hides once the 2 s close clip is done.
        Wait(2);
        Assert.False(truck.infoObj.activeSelf);

        VideoPlayer video = truck.Video.GetComponent<VideoPlayer>();
        // Closing the video stops it, rewinds it from 3 to 0 and shows the marker image again.
        video.Play();
        video.time = 3;
        Tap(truck.btnClose);
        Assert.False(truck.Video.activeSelf || video.isPlaying);
        Assert.Equal(0, video.time);
        Assert.True(truck.imgMarker.activeSelf);

        Tap(truck.btnDownload);
        Assert.EndsWith("Truck.jpg", Application.openedURL);
        foreach ((Button button, string scene) in new[] { (truck.btn3D, "3DTruck"), (truck.btnAR, "AR"), (truck.btnVR, "VR") })
        {
            Tap(button);
            Assert.Equal(scene, ActiveScene);
            Assert.True(truck.imgLoding.activeSelf);
        }
    }

    [Fact]
    public void Showroom3DXRaySpecHotspotVideosCollidersAndScenes()
    {
        // The VuforiaBehaviour exists before activation, so the check can see Truck3D turn it off.
        VuforiaBehaviour vuforia = new GameObject("AR Camera").AddComponent<VuforiaBehaviour>();
        Truck3D truck = BuildTruck3D();
        truck.VideoBar.SetActive(false);
        Activate(truck);
        Assert.False(vuforia.enabled);

        // The field of view is set to 20 before each X-ray tap; reading 35 after both taps shows
        // the toggle resets it either way.
        Camera.main.fieldOfView = 20;
        Tap(truck.btnXRayMode);
        Assert.True(truck.XrayModel.activeSelf && truck.xrayEnv.activeSelf && truck.btnSpec.gameObject.activeSelf);
        Assert.False(truck.ShadedModel.activeSelf || truck.shadedEnv.activeSelf || truck.shadedEnvLight.activeSelf);
        Assert.False(truck.hotspotGroup.activeSelf || truck.btnHDMode.gameObject.activeSelf || truck.btnColor.interactable);
        Assert.Equal(35, Camera.main.fieldOfView);
        // Specs start on, so the first tap turns them off with specOff and the second turns them
        // back on with specOn.
        Tap(truck.btnSpec);
        Assert.False(truck.isSpecs);
        Assert.Same(truck.specOff, truck.btnSpec.GetComponent<Image>().sprite);
        Tap(truck.btnSpec);
        Assert.True(truck.isSpecs);
        Assert.Same(truck.specOn, truck.btnSpec.GetComponent<Image>().sprite);
        Camera.main.fieldOfView = 20;
        Tap(truck.btnXRayMode);
        Assert.True(truck.ShadedModel.activeSelf && truck.shadedEnv.activeSelf && truck.hotspotGroup.activeSelf && truck.btnColor.interactable);
        Assert.False(truck.XrayModel.activeSelf || truck.btnSpec.gameObject.activeSelf);
        Assert.Equal(35, Camera.main.fieldOfView);

        VideoPlayer player = truck.VideoPlane.GetComponent<VideoPlayer>();
        // Hotspot numbers run from 1 to 10 and play videoClips[n - 1]; 11 is out of range, so no
        // clip is set and the bar stays hidden.
        truck.HotspotVideoPlay(11);
        Engine.Step(0.1f);
        Assert.False(truck.VideoBar.activeSelf);
        Assert.Null(player.clip);
        for (int hotspot = 1; hotspot <= 10; hotspot++)
        {
            truck.HotspotVideoPlay(hotspot);
            Engine.Step(0.1f);
            Assert.Same(truck.videoClips[hotspot - 1], player.clip);
            Assert.True(player.isPlaying && truck.VideoBar.activeSelf);
        }

        // HotspotStatus switches every hotspot collider and the interior collider together.
        truck.HotspotStatus(false);
        Assert.All(truck.hotspot, h => Assert.False(h.GetComponent<Collider>().enabled));
        Assert.False(truck.interior.GetComponent<Collider>().enabled);
        truck.HotspotStatus(true);
        Assert.All(truck.hotspot, h => Assert.True(h.GetComponent<Collider>().enabled));
        Assert.True(truck.interior.GetComponent<Collider>().enabled);

        // OnInterior loads the Interior scene a frame later.
        truck.OnInterior();
        Engine.Step(0.1f);
        Assert.Equal("Interior", ActiveScene);
        Tap(truck.btnAR);
        Assert.Equal("AR", ActiveScene);
        Tap(truck.btnVR);
        Assert.Equal("VR", ActiveScene);
    }
}
