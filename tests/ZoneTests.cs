/*
 * Tests the scripts that react to where the camera is and which way it faces. Each test builds the
 * script with SceneBuilder, fills its material or animation lists, then moves its transform;
 * Facing sets pitch and yaw and steps one frame so the zone choice is redone. Yaw 0 is the front
 * zone, yaw 180 the rear, yaw 90 the side, and a 30° pitch the top. The highlighter scripts switch
 * the entered zone's materials between the Standard and outline shaders or change their emission.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Near-camera hiding, measurement lines and the zone highlights.</summary>
public class ZoneTests : HostTest
{
    [Fact]
    public void CurrentModelHidesNearTheCameraAndTriggerRestoresScale()
    {
        ObjectCameraDistance distance = SceneBuilder.Build<ObjectCameraDistance>();
        distance.shededObj.transform.localScale = Vector3.one * 2;
        // At 0.5 from the model the active mode's model hides, and at 2 it shows; in X-ray mode
        // only the X-ray model hides and the shaded one stays on.
        distance.transform.position = new Vector3(0, 0, 0.5f);
        Activate(distance);
        Assert.False(distance.shededObj.activeSelf);
        distance.transform.position = new Vector3(0, 0, 2);
        Engine.Step(0.1f);
        Assert.True(distance.shededObj.activeSelf);
        distance.modeStatus = ObjectCameraDistance.status.xray;
        distance.transform.position = new Vector3(0, 0, 0.5f);
        Engine.Step(0.1f);
        Assert.False(distance.xrayObj.activeSelf);
        Assert.True(distance.shededObj.activeSelf);

        // The trigger puts back the scale held at activation (2), not the 5 set just before.
        distance.shededObj.transform.localScale = Vector3.one * 5;
        distance.gameObject.SendMessage("OnTriggerEnter", distance.shededObj.AddComponent<Collider>());
        Assert.Equal(Vector3.one * 2, distance.shededObj.transform.localScale);
    }

    [Fact]
    public void YawPicksTheMeasurementLine()
    {
        MeasurementVisiblity lines = Activate(SceneBuilder.Build<MeasurementVisiblity>());
        // Each yaw shows exactly one line, or none at 180: 10 gives width, 90 height and 250
        // length.
        foreach ((float yaw, GameObject shown) in new[] { (10f, lines.widthLine), (250f, lines.lengthLine), (90f, lines.heightLine), (180f, null) })
        {
            lines.transform.eulerAngles = new Vector3(0, yaw, 0);
            Engine.Step(0.1f);
            foreach (GameObject line in new[] { lines.lengthLine, lines.widthLine, lines.heightLine }) Assert.Equal(line == shown, line.activeSelf);
        }
    }

    static void Facing(Component view, float pitch, float yaw)
    {
        view.transform.eulerAngles = new Vector3(pitch, yaw, 0);
        Engine.Step(0.1f);
    }

    [Fact]
    public void XRayZoneGlowsAndDescribesOncePerEntryWhileSpecsShow()
    {
        Truck3D truck = Activate(BuildTruck3D());
        EmissionGlowScript glow = SceneBuilder.Build<EmissionGlowScript>();
        List<Animation>[] zones = { glow.frontAnims, glow.rearAnims, glow.sideAnims, glow.topAnims };
        foreach (List<Animation> zone in zones) zone.Add(SceneBuilder.Make<Animation>("Zone part"));
        glow.Desc = SceneBuilder.Many<Animation>("Description", 8);
        glow.xRayObj = truck.XrayModel;
        // The canvas starts hidden and is shown once the glow runs with X-ray on.
        glow.descCanvas.SetActive(false);
        glow.descCanvas.AddComponent<DescCanvasController>().eGlowScript = glow;
        Tap(truck.btnXRayMode);
        Activate(glow);
        Engine.Step(0.1f);
        Assert.True(glow.descCanvas.activeSelf);
        Assert.Same(glow.glowOn, glow.frontAnims[0].clip);
        Assert.All(new[] { glow.rearAnims[0], glow.sideAnims[0], glow.topAnims[0] }, a => Assert.Same(glow.glowOff, a.clip));
        Assert.Same(glow.descOn, glow.Desc[0].clip);
        // A stopped front clip stays stopped while the view stays in the front zone, so glowOn is
        // played only on entry.
        glow.frontAnims[0].Stop();
        Engine.Step(0.1f);
        Assert.False(glow.frontAnims[0].isPlaying);

        // Moving to the rear plays glowOff on the front and swaps description 0 for 1; a 30° pitch
        // then picks the top zone and description 5.
        Facing(glow, 0, 180);
        Assert.Same(glow.glowOn, glow.rearAnims[0].clip);
        Assert.Same(glow.glowOff, glow.frontAnims[0].clip);
        Assert.Same(glow.descOn, glow.Desc[1].clip);
        Assert.Same(glow.descOff, glow.Desc[0].clip);
        Facing(glow, 30, 180);
        Assert.Same(glow.glowOn, glow.topAnims[0].clip);
        Assert.Same(glow.descOn, glow.Desc[5].clip);
        Assert.Same(glow.descOff, glow.Desc[1].clip);
        // Once the descOff clip has run, its description object is switched off, leaving only
        // description 5 active.
        Engine.Step(glow.descOff.length);
        Assert.Equal(new[] { glow.Desc[5] }, glow.Desc.Where(d => d.gameObject.activeSelf));

        // Specs off hides the canvas and plays descOff on the current description; specs on shows
        // it again, and the next frame replays descOn.
        Tap(truck.btnSpec);
        Assert.False(glow.descCanvas.activeSelf);
        Assert.Same(glow.descOff, glow.Desc[5].clip);
        Tap(truck.btnSpec);
        Assert.True(glow.descCanvas.activeSelf);
        Engine.Step(0.1f);
        Assert.Same(glow.descOn, glow.Desc[5].clip);

        // Front, rear and front again inside descOff.length: the front panel stays shown.
        Facing(glow, 0, 0);
        Facing(glow, 0, 180);
        Facing(glow, 0, 0);
        Engine.Step(glow.descOff.length);
        Assert.Equal(new[] { glow.Desc[0] }, glow.Desc.Where(d => d.gameObject.activeSelf));
    }

    static Material Paint(Color color) => new Material(Shader.Find("Standard")) { color = color };

    [Fact]
    public void EnteredZonePulsesItsOutlineOnceThenRestores()
    {
        HighlighterGlowScript glow = SceneBuilder.Build<HighlighterGlowScript>();
        Material front = Paint(TruckColors[1]), rear = Paint(TruckColors[2]);
        Texture2D texture = new Texture2D(1, 1);
        front.SetTexture("_MainTex", texture);
        glow.frontMats.Add(front);
        glow.rearMats.Add(rear);
        Activate(glow);
        Shader outline = Shader.Find("Outlined/Silhouetted Diffuse"), standard = Shader.Find("Standard");
        Assert.Same(outline, front.shader);
        // Clamping to [widest, 1] keeps the largest outline width seen while the outline shader is
        // on; the pulse peaks at 0.005.
        float widest = 0;
        for (int frame = 0; frame < 30 && front.shader == outline; frame++)
        {
            widest = Mathf.Clamp(front.GetFloat("_Outline"), widest, 1);
            Engine.Step(0.1f);
        }
        Assert.Equal(0.005f, widest, 4);
        // After the pulse the Standard shader is back, with the original colour and texture.
        Wait(1);
        Assert.Same(standard, front.shader);
        Assert.Equal(TruckColors[1], front.color);
        Assert.Same(texture, front.GetTexture("_MainTex"));

        Facing(glow, 0, 180);
        Assert.Same(outline, rear.shader);
        // Disabling the script restores the zone it is outlining.
        glow.enabled = false;
        Assert.Same(standard, rear.shader);
        Assert.Equal(TruckColors[2], rear.color);
    }

    [Fact]
    public void FacingZoneEmissionFollowsTime()
    {
        HighlighterScript glow = SceneBuilder.Build<HighlighterScript>();
        Material front = Paint(Color.white), top = Paint(Color.white);
        glow.frontMats.Add(front);
        glow.topMats.Add(top);
        glow.gameObject.SetActive(true);
        // One 1.5 s step gives the front emission 0.5 grey while the top, not faced, stays black.
        // After the pitch moves to 30 and 0.25 s pass, the top reads 0.25 and the front is black
        // again.
        Engine.Step(1.5f);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), front.GetColor("_EmissionColor"));
        Assert.Equal(Color.black, top.GetColor("_EmissionColor"));
        glow.transform.eulerAngles = new Vector3(30, 0, 0);
        Engine.Step(0.25f);
        Assert.Equal(new Color(0.25f, 0.25f, 0.25f), top.GetColor("_EmissionColor"));
        Assert.Equal(Color.black, front.GetColor("_EmissionColor"));
    }

    [Fact]
    public void FacingZoneOutlinePulsesAtSpeedOthersRestore()
    {
        HighlighterWithGlowScript glow = SceneBuilder.Build<HighlighterWithGlowScript>();
        Material front = Paint(TruckColors[1]), side = Paint(TruckColors[2]);
        Texture2D texture = new Texture2D(1, 1);
        front.SetTexture("_MainTex", texture);
        glow.frontMats.Add(front);
        glow.sideMats.Add(side);
        glow.speed = 1;
        glow.colorFrom = Color.black;
        Activate(glow);
        // With speed 1, 0.4 s (four frames) gives an outline width of 0.4 / 200 = 0.002 and an
        // outline red of 0.4, starting from colorFrom black.
        Wait(0.4f);
        Assert.Equal(0.4f / 200, front.GetFloat("_Outline"), 5);
        Assert.Equal(0.4f, front.GetColor("_OutlineColor").r, 4);
        Assert.Same(Shader.Find("Standard"), side.shader);

        // Facing yaw 90 moves the outline to the side material and gives the front back its
        // Standard shader, colour and texture.
        Facing(glow, 0, 90);
        Assert.Same(Shader.Find("Outlined/Silhouetted Diffuse"), side.shader);
        Assert.Same(Shader.Find("Standard"), front.shader);
        Assert.Equal(TruckColors[1], front.color);
        Assert.Same(texture, front.GetTexture("_MainTex"));
    }
}
