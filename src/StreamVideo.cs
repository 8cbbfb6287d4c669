using System.Collections;
using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Sits on the video plane beside its VideoPlayer and plays the clip a hotspot asks for.
/// </summary>
public class StreamVideo : MonoBehaviour
{
    /// <summary>
    /// Gives the clip to the plane's VideoPlayer and plays it once it is prepared.
    /// </summary>
    public IEnumerator PlayVideoOnDemand(VideoClip clip)
    {
        VideoPlayer videoPlayer = GetComponent<VideoPlayer>();
        videoPlayer.clip = clip;
        videoPlayer.Prepare();
        while (!videoPlayer.isPrepared)
        {
            yield return null;
        }
        videoPlayer.Play();
    }
}
