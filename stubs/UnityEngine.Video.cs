// Stand-in for Unity's video player (UnityEngine.Video): it holds a clip and a play position and
// is prepared a frame after Prepare; no picture is decoded.
namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length { get; set; }
    }

    public class VideoPlayer : Behaviour
    {
        VideoClip videoClip;
        int preparedAt = -1;

        /// <summary>A new clip has to be prepared again.</summary>
        public VideoClip clip
        {
            get => videoClip;
            set { videoClip = value; preparedAt = -1; }
        }

        public double time { get; set; }
        public bool isPlaying { get; private set; }
        public bool isPrepared => preparedAt >= 0 && Time.frameCount > preparedAt && videoClip != null;

        public void Prepare() => preparedAt = Time.frameCount;
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;

        /// <summary>Stops and goes back to the start.</summary>
        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }
    }
}
