/*
 * Covers the manual viewer and the input scripts that move the model or camera. BuildViewer gives
 * the icons images and animations and the body renderers three and two material slots, then
 * activates Manual. The drag tests put the viewer in rotate mode and pair it with
 * ManualModelRotation or ThreeFingerRotation. The pinch test uses the Truck3D scene with PZoom,
 * feeds two touches per frame through Input.SetTouches, and reads the main camera's field of view
 * or orthographic size.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The manual viewer, its model turn and tilt, and pinch zoom.</summary>
public class ViewerTests : HostTest
{
    static Manual BuildViewer()
    {
        Manual viewer = SceneBuilder.Build<Manual>();
        viewer.gameObject.AddComponent<ChangeSceneAsync>();
        foreach (GameObject icon in new[] { viewer.Pos, viewer.Rot, viewer.Sca })
        {
            icon.AddComponent<Image>();
            icon.AddComponent<Animation>();
        }
        viewer.Color.AddComponent<Animation>();
        // Three and two material slots let the colour check see every slot replaced and the count
        // kept.
        viewer.Body.AddComponent<MeshRenderer>().materials = new Material[3];
        viewer.SideDeckBody.AddComponent<MeshRenderer>().materials = new Material[2];
        return Activate(viewer);
    }

    [Fact]
    public void ViewerMenuColourPanelModesColoursAndScenes()
    {
        Manual viewer = BuildViewer();
        Animation colourPanel = viewer.Color.GetComponent<Animation>(), posIcon = viewer.Pos.GetComponent<Animation>();
        Tap(viewer.btnColor);
        Assert.Same(viewer.ColorOpne, colourPanel.clip);
        // Opening the menu closes the colour panel and plays each icon's open clip. Opening colour
        // while the menu is open plays the icons' close clips instead.
        Tap(viewer.btnMenu);
        Assert.Same(viewer.ColorClose, colourPanel.clip);
        Assert.Same(viewer.animPos, posIcon.clip);
        Assert.Same(viewer.animRot, viewer.Rot.GetComponent<Animation>().clip);
        Assert.Same(viewer.animSca, viewer.Sca.GetComponent<Animation>().clip);
        Tap(viewer.btnColor);
        Assert.Same(viewer.animPos_Close, posIcon.clip);
        Assert.Same(viewer.ColorOpne, colourPanel.clip);
        Tap(viewer.btnColor);
        Assert.Same(viewer.ColorClose, colourPanel.clip);
        // Two menu taps open and then close the menu again, leaving the close clip on.
        Tap(viewer.btnMenu);
        Tap(viewer.btnMenu);
        Assert.Same(viewer.animPos_Close, posIcon.clip);

        // Only one mode is on at a time: its icon takes the RED sprite and the previous one goes
        // back to WHITE.
        Tap(viewer.btnRot);
        Assert.True(viewer.IsRot && !viewer.Ispos && !viewer.IsSca);
        Assert.Same(viewer.imgRotRED, viewer.Rot.GetComponent<Image>().sprite);
        Assert.Same(viewer.imgPosWHITE, viewer.Pos.GetComponent<Image>().sprite);
        Tap(viewer.btnSca);
        Assert.True(viewer.IsSca && !viewer.IsRot);
        Assert.Same(viewer.imgScaRED, viewer.Sca.GetComponent<Image>().sprite);
        Assert.Same(viewer.imgRotWHITE, viewer.Rot.GetComponent<Image>().sprite);
        Tap(viewer.btnPos);
        Assert.True(viewer.Ispos && !viewer.IsSca);
        Assert.Same(viewer.imgPosRED, viewer.Pos.GetComponent<Image>().sprite);

        Tap(viewer.btnColor3);
        Assert.All(viewer.Body.GetComponent<MeshRenderer>().materials, m => Assert.Same(viewer.Color_3, m));
        Assert.All(viewer.SideDeckBody.GetComponent<MeshRenderer>().materials, m => Assert.Same(viewer.Color_3, m));
        Assert.Equal(3, viewer.Body.GetComponent<MeshRenderer>().materials.Length);

        foreach ((Button button, string scene) in new[] { (viewer.btn3D, "3DTruck"), (viewer.btnAR, "AR"), (viewer.btnVR, "VR") })
        {
            Tap(button);
            Assert.Equal(scene, ActiveScene);
        }
    }

    [Fact]
    public void LeftDragTurnsTheModelOnlyInRotateModeAndOffUi()
    {
        Manual viewer = BuildViewer();
        EventSystem events = Events();
        Transform model = Activate(new GameObject("Model").AddComponent<ManualModelRotation>()).transform;
        Tap(viewer.btnRot);
        Input.SetMouseButton(0, true);
        Input.SetAxis("Mouse X", 0.5f);
        // Nothing turns on the first frame of the drag; the second frame turns the yaw by −0.5,
        // the Mouse X value, giving 359.5.
        Engine.Step(0.1f);
        Assert.Equal(0, model.eulerAngles.y, 3);
        Engine.Step(0.1f);
        Assert.Equal(359.5f, model.eulerAngles.y, 3);

        // While the pointer is over UI, the frame leaves the model still. The Tap to position mode
        // then steps a frame with the button still held, and the model stays at 359.5 because
        // rotate mode is off.
        events.pointerOverUI = true;
        Engine.Step(0.1f);
        events.pointerOverUI = false;
        Tap(viewer.btnPos);
        Assert.Equal(359.5f, model.eulerAngles.y, 3);
    }

    [Fact]
    public void Button3DragTiltsTheModelAboutX()
    {
        Manual viewer = BuildViewer();
        Events();
        Transform model = Activate(new GameObject("Model").AddComponent<ThreeFingerRotation>()).transform;
        Tap(viewer.btnRot);
        // Button 3 with Mouse Y at 0.5 tilts the pitch by 0.5 after two frames and leaves the yaw
        // alone.
        Input.SetMouseButton(3, true);
        Input.SetAxis("Mouse Y", 0.5f);
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        Assert.Equal(0.5f, model.eulerAngles.x, 3);
        Assert.Equal(0, model.eulerAngles.y, 3);
    }

    static Touch Finger(TouchPhase phase, float x) => new Touch { phase = phase, position = new Vector2(x, 0) };

    [Fact]
    public void PinchZoomsEitherFingerWithinTheModelsRange()
    {
        Truck3D truck = Activate(BuildTruck3D());
        EventSystem events = Events();
        Activate(new GameObject("Zoom").AddComponent<PZoom>());
        Camera camera = Camera.main;
        camera.fieldOfView = 35;

        // On the frame the fingers begin, 100 apart, the field of view stays at 35.
        Input.SetTouches(Finger(TouchPhase.Began, 0), Finger(TouchPhase.Began, 100));
        Engine.Step(0.1f);
        Assert.Equal(35, camera.fieldOfView, 3);
        // Widening the span by 10, from 100 to 110 and then to 120 with the other finger, lowers
        // the field of view by 4 each time: 35, 31, 27.
        Input.SetTouches(Finger(TouchPhase.Stationary, 0), Finger(TouchPhase.Moved, 110));
        Engine.Step(0.1f);
        Assert.Equal(31, camera.fieldOfView, 3);
        Input.SetTouches(Finger(TouchPhase.Moved, -10), Finger(TouchPhase.Stationary, 110));
        Engine.Step(0.1f);
        Assert.Equal(27, camera.fieldOfView, 3);
        // A further 90 of widening would go past the shaded range, so the field of view stops at
        // 25; in X-ray mode the same kind of move stops at 10.
        Input.SetTouches(Finger(TouchPhase.Moved, -100), Finger(TouchPhase.Stationary, 110));
        Engine.Step(0.1f);
        Assert.Equal(25, camera.fieldOfView, 3);

        Tap(truck.btnXRayMode);
        Input.SetTouches(Finger(TouchPhase.Moved, -200), Finger(TouchPhase.Stationary, 110));
        Engine.Step(0.1f);
        Assert.Equal(10, camera.fieldOfView, 3);

        // While a UI object is selected, the pinch is ignored.
        events.SetSelectedGameObject(truck.btnSpec.gameObject);
        Input.SetTouches(Finger(TouchPhase.Moved, -190), Finger(TouchPhase.Stationary, 110));
        Engine.Step(0.1f);
        Assert.Equal(10, camera.fieldOfView, 3);
        events.SetSelectedGameObject(null);
        // An orthographic camera takes the change in orthographicSize instead.
        camera.orthographic = true;
        Input.SetTouches(Finger(TouchPhase.Moved, -180), Finger(TouchPhase.Stationary, 110));
        Engine.Step(0.1f);
        Assert.Equal(9, camera.orthographicSize, 3);
    }
}
