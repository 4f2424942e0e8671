/*
 * Loads the music and sound flags from PlayerPrefs once per run, defaulting to on, and keeps the
 * first instance alive across scenes.
 */
using UnityEngine;

public class MusicAndSoundConfig : MonoBehaviour 
{
	public static bool music;
	public static bool sound;
	private static bool started;
	
	void Start () 
	{
		if(started) Destroy(gameObject);
		else
		{
			started = true;
			
			DontDestroyOnLoad(gameObject);
			
			if(PlayerPrefs.GetInt("music", 1) == 1)
				music = true;
			else
				music = false;
			
			if(PlayerPrefs.GetInt("sound",1) == 1)
				sound = true;
			else
				sound = false;
		}
	}
}
