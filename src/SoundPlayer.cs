/*
 * Persistent sound-effects player. The first instance keeps its AudioSource in a static, and Play
 * fires one-shot clips only when sound is on.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
    private static bool started;
    private static AudioSource source;

    void Start()
    {
        if (started) Destroy(gameObject);
        else
        {
            started = true;
            source = audio;
            DontDestroyOnLoad(gameObject);
        }

    }

    public static void Play(AudioClip clip)
    {
        // Logs and returns when no instance has started yet.
        if (!source)
        {
            Debug.Log("There's no audio source in the scene.");
            return;
        }

        if (MusicAndSoundConfig.sound)
            source.PlayOneShot(clip);
    }
}
