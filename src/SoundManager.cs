/*
 * Keeps a single sound player alive across scene loads. The first instance becomes Instance and
 * persists, and any later one destroys itself. Each configured Sound gets its own AudioSource on
 * this object, and Play and Stop look up entries by name.
 */
using System;
using UnityEngine.Audio;
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public static SoundManager Instance;

    public Sound[] sounds;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;

            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            // Returning here skips source setup on a duplicate that is being destroyed.
            return;
        }


        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }


    }

    public void Play(string soundName)
    {
        Sound sound = Array.Find(sounds, x => x.name == soundName);

        if (sound == null)
        {
            Debug.LogWarning("SoundManager: Sound not found with name: " + soundName);
            return;
        }

        // A sound that is already playing is not restarted, so repeated calls during its playback
        // are ignored.
        if (!sound.source.isPlaying)
        {
            sound.source.Play();
        }
    }


    public void Stop(string soundName)
    {
        Sound sound = Array.Find(sounds, x => x.name == soundName);

        if (sound == null)
        {
            Debug.LogWarning("SoundManager: Sound not found with name: " + soundName);
            return;
        }

        sound.source.Stop();
    }
}
