// Stands in for Unity's audio. Not Unity: clips are silent lengths of time; a source is "playing"
// for its clip's length, or until Stop when it loops, and says when it plays and stops.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>A silent clip of the given length (the game's sounds are blank placeholders here).</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Component, Engine.IClock
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop;
        float left;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            Console.WriteLine($"[audio] play {clip?.name}");
            isPlaying = clip != null;
            left = clip?.length ?? 0;
        }

        public void Stop()
        {
            Console.WriteLine($"[audio] stop {clip?.name}");
            isPlaying = false;
        }

        void Engine.IClock.Tick(float dt)
        {
            if (isPlaying && (left -= dt) <= 0)
            {
                if (loop) left += clip.length; else isPlaying = false;
            }
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Stands in for Unity's mixer group, the one type of this namespace kept here.</summary>
    public class AudioMixerGroup : Object { }
}
