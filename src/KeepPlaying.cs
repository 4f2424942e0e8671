/*
 * Resumes play: restores the paused systems, shows and animates the pause button, and closes this
 * popup.
 */
using UnityEngine;

public class KeepPlaying : Clickable 
{
	public override void OnClick() 
	{
        PauseButton.P.ToggleThings(true);
        PauseButton.P.gameObject.SetActive(true);
		PauseButton.P.animation.Play();
		
        transform.parent.gameObject.SetActive(false);
	}
}
