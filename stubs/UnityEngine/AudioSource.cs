// Stand-in for the Unity engine's AudioSource. There is no sound device here, so nothing is heard.
namespace UnityEngine
{
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}
