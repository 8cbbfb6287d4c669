/*
 * Shared setup for the scene tests. Every test class derives from HostTest, so each test starts on
 * a reset engine, builds its controller with SceneBuilder, fills in what the builder leaves empty,
 * and drives it frame by frame. Wait, Tap and Activate each advance at least one 0.1 s frame, so
 * deferred work has run before the next assertion. Showroom holds the setup that ARTruck and
 * Truck3D share. BuildARTruck and BuildTruck3D add each one's camera, video and hotspot pieces on
 * top of it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host's part for the tests: each starts on an empty engine and builds its scene.</summary>
public abstract class HostTest
{
    protected static readonly Color[] TruckColors = { Color.white, new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), Color.black };
    /// <summary>
    /// Each button colour lies halfway between its truck colour and white, so red (1, 0, 0) becomes
    /// (1, 0.5, 0.5) and black becomes mid grey.
    /// </summary>
    protected static readonly Color[] ButtonColors = TruckColors.Select(c => Color.Lerp(c, Color.white, 0.5f)).ToArray();

    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts right after Engine.Reset.
    /// </summary>
    protected HostTest() => Engine.Reset();

    protected static string ActiveScene => SceneManager.GetActiveScene().name;

    /// <summary>Steps frames of 0.1 s for the given time.</summary>
    protected static void Wait(float seconds)
    {
        // The frame count is seconds × 10 clamped to 1..1000, so Wait(4) steps 40 frames,
        // Wait(0.45f) steps 5, and a zero or negative time still steps one.
        for (int frame = 0; frame < Mathf.Clamp(seconds * 10, 1, 1000); frame++) Engine.Step(0.1f);
    }

    protected static T Activate<T>(T script) where T : Component
    {
        script.gameObject.SetActive(true);
        Engine.Step(0.1f);
        return script;
    }

    /// <summary>A tap, then the frame after it.</summary>
    protected static void Tap(Button button)
    {
        button.onClick.Invoke();
        Engine.Step(0.1f);
    }

    protected static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject child = new GameObject(typeof(T).Name);
        child.transform.parent = parent.transform;
        return child.AddComponent<T>();
    }

    protected static EventSystem Events() => new GameObject("EventSystem").AddComponent<EventSystem>();

    protected static VideoPlayer VideoPlane(GameObject plane)
    {
        plane.AddComponent<StreamVideo>();
        return plane.AddComponent<VideoPlayer>();
    }

    /// <summary>What ARTruck and Truck3D's scenes share: colours, the spec panel, one trailer shown, the shaded model.</summary>
    protected static T Showroom<T>() where T : MonoBehaviour
    {
        T script = SceneBuilder.Build<T>();
        // Through dynamic, the same field names resolve at run time on either ARTruck or Truck3D.
        dynamic scene = script;
        script.gameObject.AddComponent<ChangeSceneAsync>();
        scene.truckColors.AddRange(TruckColors);
        scene.buttonColors.AddRange(ButtonColors);
        AddChild<Animation>(scene.techSpecification);
        AddChild<ScrollRect>(scene.techSpecification).inertia = false;
        // The close clip lasts 2 s; ShowroomTests relies on this when it waits 1.5 s and then 0.5
        // s for the spec panel to hide.
        scene.TechSpecsClose.length = 2f;
        scene.btnXRay.AddComponent<Image>();
        // Each name is read by reflection as a public instance field and its object starts hidden,
        // so both controllers need all five fields.
        foreach (string hidden in new[] { "Contaner", "Contaner_Xray", "Reefer", "Reefer_Xray", "XrayModel" })
        {
            ((GameObject)typeof(T).GetField(hidden).GetValue(script)).SetActive(false);
        }
        return script;
    }

    protected static ARTruck BuildARTruck()
    {
        ARTruck truck = Showroom<ARTruck>();
        AddChild<Animation>(truck.infoObj);
        truck.Video.AddComponent<VideoPlayer>();
        ObjectCameraDistance distance = new GameObject("AR Camera").AddComponent<ObjectCameraDistance>();
        // The AR camera sits at z = 10, far from the 0.5 at which ZoneTests sees a model hidden.
        distance.transform.position = new Vector3(0, 0, 10);
        distance.shededObj = truck.ShadedModel;
        distance.xrayObj = truck.XrayModel;
        return truck;
    }

    protected static Truck3D BuildTruck3D()
    {
        // The camera is tagged MainCamera before the scene is built, so Camera.main finds it for
        // the field-of-view checks.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        Truck3D truck = Showroom<Truck3D>();
        truck.videoClips = SceneBuilder.Many<VideoClip>("Clip", 10);
        truck.HSClick = SceneBuilder.Many<GameObject>("Label", 10).ToArray();
        truck.hotspot = SceneBuilder.Many<Collider>("Hotspot", 3).Select(c => c.gameObject).ToArray();
        truck.interior.AddComponent<Collider>();
        VideoPlane(truck.VideoPlane);
        return truck;
    }
}
