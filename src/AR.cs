/*
 * Two-button scene menu: each button plays the click sound, shows the loading image and asks the
 * ChangeSceneAsync on this object to load either ARTruck or ManualTruck. Vuforia's behaviour is
 * switched off at start if one exists.
 */
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
public class AR : MonoBehaviour
{
    public GameObject imgLoding;
    public Button btnMarker,btnManual;
    public AudioSource clickAS;
    
    void Start()
    {
        if (VuforiaBehaviour.Instance != null) VuforiaBehaviour.Instance.enabled = false;
        imgLoding.SetActive(false);
        btnMarker.onClick.AddListener(btnMarkerClick);
        btnManual.onClick.AddListener(btnManualClick);
    }
    public void btnMarkerClick()
    {
        clickAS.Play();
        imgLoding.SetActive(true);
        GetComponent<ChangeSceneAsync>().ChangeScene("ARTruck");
    }
    public void btnManualClick()
    {
        clickAS.Play();
        imgLoding.SetActive(true);
        GetComponent<ChangeSceneAsync>().ChangeScene("ManualTruck");
    }
}
