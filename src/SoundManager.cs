/*
 * Plays named sound effects from one object that persists across scenes. The first SoundManager to
 * wake survives scene loads and gives each Sound entry its own AudioSource. Later copies destroy
 * their whole object. Play starts every entry whose name matches, each time with a new random
 * pitch between minPitch and maxPitch.
 */
using System;
using UnityEngine;

[Serializable]
public class Sound
{
    public string name;

    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;

    [Range(.1f, 3f)]
    [HideInInspector]
    public float pitch;

    [HideInInspector]
    public AudioSource source;
}

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public float minPitch;
    public float maxPitch;

    public Sound[] sounds;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            // Returning keeps the duplicate from adding sources to an object that is being
            // destroyed.
            return;
        }

        foreach (Sound sound in sounds)
        {
            sound.source = gameObject.AddComponent<AudioSource>();
            sound.source.clip = sound.clip;
            sound.source.volume = sound.volume;
            sound.source.pitch = sound.pitch;
        }
    }

    public void Play(string name)
    {
        foreach (Sound sound in sounds)
        {
            if (sound.name == name)
            {
                // Random.Range with floats includes both ends, so equal bounds give a fixed pitch.
                sound.source.pitch = UnityEngine.Random.Range(minPitch, maxPitch);
                sound.source.volume = sound.volume;
                sound.source.Play();
            }
        }
    }
}
