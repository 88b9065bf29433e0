// Stand-in for the Unity engine (not Unity's code): no sound is made; sources only hold their clip,
// volume and play state.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop, isPlaying;

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        /// <summary>Plays on a temporary "One shot audio" object, removed after the clip's length.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            AudioSource source = new GameObject("One shot audio").AddComponent<AudioSource>();
            source.transform.position = position;
            source.clip = clip;
            source.volume = volume;
            source.Play();
            Object.Destroy(source.gameObject, clip.length);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
