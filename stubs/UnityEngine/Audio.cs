// Stand-in for the Unity engine's AudioSource and AudioClip (plain own code, not the engine): nothing is heard,
// the source counts what it played.
using System;

namespace UnityEngine
{
    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public int playCount;
        public int oneShotCount;
        float _volume = 1f;

        public float volume { get { return _volume; } set { _volume = Math.Clamp(value, 0f, 1f); } }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (!isActiveAndEnabled) return;
            isPlaying = true;
            playCount++;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (!isActiveAndEnabled) return;
            oneShotCount++;
        }

    }
}
