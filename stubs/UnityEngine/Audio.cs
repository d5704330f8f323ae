// Stand-in for the game engine's audio (no audio device here): a source plays for its clip's
// length, or until Stop when it loops.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        /// <summary>
        /// Host side: the clip's length in seconds.
        /// </summary>
        public float clipLength = 1f;
        bool playing;
        float startTime;

        public bool isPlaying
        {
            get { return playing && (loop || Time.time - startTime < clipLength); }
        }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
