/*
 * Persistent background music player reached through MS; it starts playing only if music is
 * enabled.
 */
using UnityEngine;

public class MusicSource : MonoBehaviour {
    public static MusicSource MS;
	private static bool started;
	
	void Start()
	{
		if(started) Destroy(gameObject);
		else
		{
			started = true;
            MS = this;
			DontDestroyOnLoad(gameObject);
			if(MusicAndSoundConfig.music) Play();
		}	
		
	}

    public void Play()
    {
        audio.Play();
    }

    public void Stop()
    {
        audio.Stop();
    }

    void OnDestroy()
    {
        // Duplicates destroyed in Start also run OnDestroy, so only the live instance clears MS.
        if (MS == this) MS = null;
    }
}
