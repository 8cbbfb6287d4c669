/*
 * Sets up the interior panorama scene. On start it picks the skybox texture from the saved
 * steering side and wires three buttons. Each button plays the click sound, shows the loading
 * image and hands a scene name to ChangeSceneAsync on this object.
 */
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

public class Interior : MonoBehaviour
{
    public Texture LHDCube, RHDCube;
        public Transform cam;
        public GameObject imgLoding;
    public AudioSource clickAS;
    [Header("BUTTONS")]
    public Button btnAR;
    public Button btnVR;
    public Button btnSkip;
    void Start()
    {
        ShowPanorma();
        btnAR.onClick.AddListener(btnARClick);
        btnVR.onClick.AddListener(btnVRClick);
        btnSkip.onClick.AddListener(btnSkipClick);

        if (VuforiaBehaviour.Instance != null) VuforiaBehaviour.Instance.enabled = false;
    }
    public void Loding()
    {
        imgLoding.SetActive(false);
    }
    void Update()
    {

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
    public void btnSkipClick()
    {
        clickAS.Play();
        imgLoding.SetActive(true);
        GetComponent<ChangeSceneAsync>().ChangeScene("3DTruck");
    }
    public void ShowPanorma()
    {
        // HSIDE is written by the truck scene. Any value other than LHD, including no saved key,
        // selects the RHD cube. The texture is set on the current skybox material itself.
        if (PlayerPrefs.GetString("HSIDE") == "LHD")
        {
            RenderSettings.skybox.SetTexture("_Tex", LHDCube);
        }
        else
        {
            RenderSettings.skybox.SetTexture("_Tex", RHDCube);
        }
    }
}
