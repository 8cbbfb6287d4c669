/*
 * Runs a timed photo capture and its preview. The camera button hides the UI panel and starts a
 * countdown that runs once a second. At zero it sets IsCapture, which drives a flash fade in
 * Update, and one second later SaveGallery plays the shutter sound, shows the logo and date, and
 * asks ScreenshotManager for a screenshot. When ScreenshotManager raises ScreenshotFinishedSaving,
 * SetImage loads the file whose path is stored under the PlayerPrefs key "SharePath" into the
 * preview and shows the action buttons. Cancel deletes that file, Save deletes it and takes
 * another screenshot, and Share takes another and then opens the native share sheet. The steps are
 * chained by Invoke calls with method-name strings, so renaming a method silently breaks the
 * chain.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

using VoxelBusters.NativePlugins;
using VoxelBusters.AssetStoreProductUtility.Demo;
using VoxelBusters.AssetStoreProductUtility;

using VoxelBusters.NativePlugins.UtilityScripts;

public class SharingScript : MonoBehaviour
{
    public GameObject sound;

    public AudioClip Capture_Sound;

    public GameObject Flash;
    public bool IsCapture;
    public Color IsAlpha;
    public Color IsAlpha_;

    public GameObject Ui_Panel;
    public GameObject Logo;
    public GameObject GmBtnContainer;
    public Text txtCount;
    public Text dateText;

    public bool TOOGLECAMERA = true;

    [Header(" ")]
    public GameObject Fream;
    public Image photoimg;
    public InputField nameField;
    [Header("BUTTONS")]
    public Button btnCamera;
    public Button btnCancel;
    public Button btnSave;
    public Button btnShare;
    /// <summary>
    /// Set in Start to the most recently started instance.
    /// </summary>
    public static SharingScript objSharing;

    [SerializeField]
#pragma warning disable 0414
    [Header("Share Sheet Properties")]
    private eShareOptions[] m_excludedOptions = new eShareOptions[0];

    [SerializeField]
    [Header("Share Properties ")]
    private string m_shareMessage = "share message";
    public AudioSource clickAS;


    /// <summary>
    /// Seconds left in the countdown. It is reset to 5 on every camera click.
    /// </summary>
    int Count = 5;
    void Start()
    {
        Logo.SetActive(false);
        objSharing = this;
        btnCamera.onClick.AddListener(savephoto);
        btnCancel.onClick.AddListener(btnCancelClick);
        btnSave.onClick.AddListener(btnSaveClick);
        btnShare.onClick.AddListener(btnShareClick);
        // A saved screenshot shows in the preview.
        ScreenshotManager.ScreenshotFinishedSaving += SetImage;
    }
    void OnDestroy()
    {
        // The level reload after sharing destroys this object; the next capture goes to its copy.
        ScreenshotManager.ScreenshotFinishedSaving -= SetImage;
    }
    public void savephoto()
    {
        clickAS.Play();
        nameField.text = string.Empty;
        Count = 5;

        // The UI panel is hidden only when no capture is running. CaptureFalse sets TOOGLECAMERA
        // back to true.
        if (TOOGLECAMERA && !IsCapture)
        {
            TOOGLECAMERA = false;
            Ui_Panel.SetActive(false);
        }
        // The first call comes at once, then one per second. The calls show 5, 4, 3, 2 and 1, and
        // the sixth call, five seconds in, finds Count at 0 and stops the repeat.
        InvokeRepeating("CountDown", 0, 1.0f);
    }
    void CountDown()
    {
        Debug.Log("Into CountDown : " + Count);
        if (!txtCount.gameObject.activeSelf)
        {
            txtCount.gameObject.SetActive(true);
        }

        if (Count == 0)
        {
            CancelInvoke("CountDown");
            txtCount.gameObject.SetActive(false);
            IsCapture = true;
            // The countdown text is hidden a second before SaveGallery asks for the screenshot.
            Invoke("SaveGallery", 1f);
        }
        else
        {
            txtCount.text = Count.ToString();
            Count--;
        }
    }
    void SaveGallery()
    {
        sound.GetComponent<AudioSource>().clip = Capture_Sound;
        sound.GetComponent<AudioSource>().Play();




        Logo.SetActive(true);
        // Shows today's date as day/month/year beside the logo just before the capture request.
        dateText.text = DateTime.Now.Date.ToString("dd/MM/yyyy");
        ScreenshotManager.SaveScreenshot("MyScreenshot", "ScreenshotApp","jpeg", new Rect(0,0,0,0));

        // Shows the button container half a second after the capture request. SetImage also
        // schedules Active once the file is saved.
        Invoke("Active", 0.5f);
    }
    public void Active()
    {
        Debug.Log("in Active");

        Logo.SetActive(true);
        GmBtnContainer.SetActive(true);
    }
    void ShareImageAtPathUsingShareSheet(string path)
    {
        Debug.Log("Image Path 2: " + path);
        // Create share sheet
        ShareSheet _shareSheet = new ShareSheet();
        // Serialized and empty by default, so no share options are excluded unless set in the
        // inspector.
        _shareSheet.ExcludedShareOptions = m_excludedOptions;
        _shareSheet.AttachImageAtPath(path);

        // Set popover location for iPad devices
        NPBinding.UI.SetPopoverPointAtLastTouchPosition();

        // Show share sheet
        NPBinding.Sharing.ShowView(_shareSheet, FinishedSharing);
    }
    private void FinishedSharing(eShareResult _result)
    {
        Ui_Panel.SetActive(true);
        Logo.SetActive(false);
        // Ignores the share result and reloads the current level, which resets all state.
        // OnDestroy drops the event subscription so the old instance is not called again.
        Application.LoadLevel(Application.loadedLevel);
    }
    void Update()
    {
        if (IsCapture)
        {
            // Color.Lerp clamps its factor to 0–1. At timeScale 1 the flash moves 20% of the
            // remaining way toward IsAlpha each frame, while the factor of 5 in the other branch
            // clamps to 1 and snaps straight to IsAlpha_. At timeScale 0 the colour does not
            // change.
            Flash.GetComponent<Image>().color = Color.Lerp(Flash.GetComponent<Image>().color, IsAlpha, Time.timeScale * 0.2f);
            // Scheduled again on every frame while capturing. The earliest call clears IsCapture
            // about 0.8 s after the flash starts.
            Invoke("CaptureFalse", 0.8f);
        }
        else if (!IsCapture)
        {
            Flash.GetComponent<Image>().color = Color.Lerp(Flash.GetComponent<Image>().color, IsAlpha_, Time.timeScale * 5f);
        }
    }
    public void CaptureFalse()
    {
        IsCapture = false;
        TOOGLECAMERA = true;
    }
    public void btnCameraClick()
    {

    }
    public void btnAddFream()
    {
        Fream.SetActive(true);
    }
    public void SetImage()
    {

        Debug.Log("Into Set Image");
        // Everything below depends on the file at this stored path. When it is missing, the method
        // only logs and hides the logo.
        string path = PlayerPrefs.GetString("SharePath");
        Debug.Log("Received PATH : " + path);

        if (File.Exists(path))
        {
            Debug.Log("Into Set Image, FILE EXISTS");
            byte[] bytes = File.ReadAllBytes(path);

            // The 4x4 size is only a starting size. LoadImage resizes the texture to the decoded
            // image.
            Texture2D tex = new Texture2D(4, 4);
            tex.LoadImage(bytes);
            tex.Apply();
            // The sprite covers the whole texture and is pivoted at its centre.
            photoimg.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            photoimg.color = Color.white;
            photoimg.gameObject.SetActive(true);

            Debug.Log("in Active1");
            Invoke("Active", 0.1f);

        }
        else
        {
            Debug.Log("Into Set Image, FILE NOT EXISTS");
        }
        Logo.SetActive(false);
    }

    public void btnCancelClick()
    {
        clickAS.Play();
        GmBtnContainer.SetActive(false);
        // Deletes the captured file, then restores the layout through ResetSceneAssets.
        File.Delete(PlayerPrefs.GetString("SharePath"));
        Invoke("ResetSceneAssets", 0);
    }
    public void btnSaveClick()
    {
        clickAS.Play();
        Debug.Log("LOCAL FILE : " + PlayerPrefs.GetString("SharePath"));
        // Deletes the previous file and requests a fresh screenshot with the buttons hidden. The
        // layout resets two seconds later.
        File.Delete(PlayerPrefs.GetString("SharePath"));
        GmBtnContainer.SetActive(false);
        ScreenshotManager.SaveScreenshot("MyScreenshot", "ScreenshotApp", "jpeg", new Rect(0, 0, 0, 0));

        Invoke("ResetSceneAssets", 2f);
    }
    public void btnShareClick()
    {
        clickAS.Play();
        GmBtnContainer.SetActive(false);
        ScreenshotManager.SaveScreenshot("MyScreenshot", "ScreenshotApp", "jpeg", new Rect(0, 0, 0, 0));
        // The share sheet opens three seconds after the new screenshot is requested and reads the
        // path stored under "SharePath" at that moment.
        Invoke("CaptureScreen", 3f);


    }
    void CaptureScreen()
    {

        ShareImageAtPathUsingShareSheet(PlayerPrefs.GetString("SharePath"));
        Invoke("ResetSceneAssets", 1f);
    }
    /// <summary>
    /// Returns to the pre-capture layout: the UI panel is shown, and the logo, preview and buttons
    /// are hidden.
    /// </summary>
    private void ResetSceneAssets()
    {
        Ui_Panel.SetActive(true);
        Logo.SetActive(false);
        photoimg.gameObject.SetActive(false);
        GmBtnContainer.SetActive(false);
    }


}
