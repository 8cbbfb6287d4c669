// The start: builds the 3D showroom scene as Unity would load it, steps frames and taps its
// buttons, and prints what each tap changed.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

SceneManager.LoadScene("3DTruck");
GameObject cameraObject = new GameObject("Main Camera") { tag = "MainCamera" };
cameraObject.AddComponent<Camera>();

Truck3D truck = SceneBuilder.Build<Truck3D>();
truck.gameObject.AddComponent<ChangeSceneAsync>();
truck.truckColors.AddRange(new[] { Color.white, new Color(1, 0, 0), new Color(0, 0, 1), new Color(0.5f, 0.5f, 0.5f), Color.black });
truck.buttonColors.AddRange(truck.truckColors);
truck.videoClips = SceneBuilder.Many<VideoClip>("Hotspot clip", 10);
truck.HSClick = SceneBuilder.Many<GameObject>("Hotspot label", 10).ToArray();
truck.hotspot = SceneBuilder.Many<GameObject>("Hotspot", 10).ToArray();
foreach (GameObject hotspot in truck.hotspot) hotspot.AddComponent<Collider>();
truck.interior.AddComponent<Collider>();
truck.btnXRay.AddComponent<Image>();
GameObject specPanel = new GameObject("Spec panel");
specPanel.AddComponent<Animation>();
specPanel.AddComponent<ScrollRect>();
specPanel.transform.parent = truck.techSpecification.transform;
truck.VideoPlane.AddComponent<VideoPlayer>();
truck.VideoPlane.AddComponent<StreamVideo>();
truck.Contaner.SetActive(false);
truck.Contaner_Xray.SetActive(false);
truck.Reefer.SetActive(false);
truck.Reefer_Xray.SetActive(false);
truck.XrayModel.SetActive(false);
truck.gameObject.SetActive(true);
Engine.Step(0.02f);

void Tap(string what, Button button)
{
    button.onClick.Invoke();
    Engine.Step(0.02f);
    Console.Write(what + ": ");
}

Console.WriteLine($"Start: body {truck.bodyMat.color}, side deck shown {truck.SideDeck.activeSelf}, drive side {PlayerPrefs.GetString("HSIDE")}");
Tap("Colour 3", truck.btnColor3);
Console.WriteLine($"body {truck.bodyMat.color}, side deck {truck.trailerMat.color}");
Tap("Trailer 2", truck.btnTruck2);
Console.WriteLine($"container shown {truck.Contaner.activeSelf}, side deck shown {truck.SideDeck.activeSelf}, container {truck.containerMat.color}");
Tap("Drive side", truck.btnHDMode);
Console.WriteLine($"RHD shown {truck.RHDGroup.activeSelf}, LHD shown {truck.LHDGroup.activeSelf}, HSIDE {PlayerPrefs.GetString("HSIDE")}, sprite {truck.btnHDMode.GetComponent<Image>().sprite.name}");
Tap("X-ray", truck.btnXRayMode);
Console.WriteLine($"X-ray shown {truck.XrayModel.activeSelf}, shaded shown {truck.ShadedModel.activeSelf}, spec button shown {truck.btnSpec.gameObject.activeSelf}, field of view {Camera.main.fieldOfView}");
Tap("Spec", truck.btnSpec);
Console.WriteLine($"isSpecs {truck.isSpecs}, sprite {truck.btnSpec.GetComponent<Image>().sprite.name}");
truck.HotspotVideoPlay(3);
Engine.Step(0.02f);
VideoPlayer player = truck.VideoPlane.GetComponent<VideoPlayer>();
Console.WriteLine($"Hotspot 3: video bar shown {truck.VideoBar.activeSelf}, playing {player.isPlaying} {player.clip.name}");
Tap("AR", truck.btnAR);
Console.WriteLine($"loading image shown {truck.imgLoding.activeSelf}, active scene {SceneManager.GetActiveScene().name}");
