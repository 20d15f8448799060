using UnityEngine;

/// <summary>
/// One named sound. SoundManager gives it its own AudioSource, stored in source.
/// </summary>
[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    public float volume;
    public float pitch;
    public bool loop;
    public AudioSource source;
}
