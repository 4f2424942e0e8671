/*
 * Base class for buttons: Click plays clip, then runs the subclass's OnClick.
 */
using UnityEngine;

public abstract class Clickable : MonoBehaviour {

    public AudioClip clip;
	
	public void Click()
	{
        SoundPlayer.Play(clip);
        OnClick();
		
	}
	
	public abstract void OnClick();
}
