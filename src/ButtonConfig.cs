/*
 * Toggle button for music or sound. The flag in MusicAndSoundConfig is flipped, stored in
 * PlayerPrefs as 1 or 0, and shown by swapping between the starting sprite and offTexture.
 */
using UnityEngine;

public class ButtonConfig : Clickable 
{
	public Sprite offTexture;
	public bool isMusic = true;
	private Sprite onTexture;
	public SpriteRenderer spriteRenderer;
		
	void Start()
	{
		// The sprite assigned in the scene counts as the on image, so it is captured before any
		// swap.
		onTexture = spriteRenderer.sprite;
		
		if(isMusic)
		{
			if(MusicAndSoundConfig.music)
				spriteRenderer.sprite = onTexture;
			else
				spriteRenderer.sprite = offTexture;
		} else
		{
			if(MusicAndSoundConfig.sound)
				spriteRenderer.sprite = onTexture;
			else
				spriteRenderer.sprite = offTexture;
		}
		
	}
	
	public override void OnClick()
	{
		if(isMusic)
		{
			MusicAndSoundConfig.music = !MusicAndSoundConfig.music;
			if(MusicAndSoundConfig.music)
			{
				PlayerPrefs.SetInt("music",1);
				spriteRenderer.sprite = onTexture;
				// Music also starts or stops the persistent MusicSource right away, while sound
				// changes take effect on the next SoundPlayer.Play.
				MusicSource.MS.Play();
			}else
			{
				PlayerPrefs.SetInt("music",0);
				spriteRenderer.sprite = offTexture;
				MusicSource.MS.Stop();
			}
		}else
		{
			MusicAndSoundConfig.sound = !MusicAndSoundConfig.sound;
			if(MusicAndSoundConfig.sound)
			{
				PlayerPrefs.SetInt("sound",1);
				spriteRenderer.sprite = onTexture;
			}else
			{
				PlayerPrefs.SetInt("sound",0);
				spriteRenderer.sprite = offTexture;
			}
		}	
	}
}
