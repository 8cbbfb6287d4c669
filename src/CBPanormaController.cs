/*
 * Controls for a video scene. One button changes scene, and optional play/pause, forward and back
 * buttons act on the VideoPlayer vp. Each optional button gets a listener only when it is
 * assigned, so scenes without those controls still start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class CBPanormaController : MonoBehaviour
{
    public Button virtualDriveBtn;
    public Button btnPlay;
    public string loadsceneName;
    public VideoPlayer vp;
    public Button fwd;
    public Button bwd;
    public AudioSource clickAS;
    /// <summary>
    /// Only its parity matters: odd means paused and even means playing.
    /// </summary>
    int playClickCount;
    public Sprite playSprite;
    public Sprite pauseSprite;
    // Start is called before the first frame update
    void Start()
    {
        virtualDriveBtn.onClick.AddListener(OnVirtualDriveBtnClick);
        if (fwd != null)
        {
            fwd.onClick.AddListener(OnFwd);
        }
        if (bwd != null)
        {
            bwd.onClick.AddListener(OnBwd);
        }
        if (btnPlay != null)
        {
            btnPlay.onClick.AddListener(OnPlayClick);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnVirtualDriveBtnClick()
    {
        clickAS.Play();
        print("Load virtual drive mode");
        // Inside the virtual drive scene, the change goes through the ChangeSceneAsync component
        // on this object. Anywhere else it is a plain synchronous load. Both use the loadsceneName
        // field.
        if (SceneManager.GetActiveScene().name == "VRCBVirtualDrive")
        {
            GetComponent<ChangeSceneAsync>().ChangeScene(loadsceneName);
        }
        else
        {
            SceneManager.LoadScene(loadsceneName);
        }
    }

    public void OnPlayClick()
    {
        clickAS.Play();
        // The first click makes the count 1, which is odd, so it pauses and shows the play sprite.
        // The second click makes it 2 and resumes with the pause sprite.
        playClickCount++;
        if (playClickCount % 2 == 0)
        {
            btnPlay.GetComponent<Image>().sprite = pauseSprite;
            vp.Play();
        }
        else
        {
            btnPlay.GetComponent<Image>().sprite = playSprite;
            vp.Pause();
        }

    }

    public void DisableDirectSign()
    {
    }

    public void OnFwd()
    {
        if (vp.time < vp.clip.length)
        {
            // Each click seeks 0.06 s, for example from 10.00 to 10.06. Play() then resumes
            // playback even if the video was paused.
            vp.time += 0.06f;
            vp.Play();
        }
    }

    public void OnBwd()
    {
        if (vp.time > 0)
        {
            vp.time -= 0.06f;
            vp.Play();
        }
    }
}
