/*
 * Pressing key clicks every listed button, with each one's sound, as if it were tapped.
 */
using UnityEngine;


public class ButtonOnKey : MonoBehaviour {
    public Clickable[] buttons;
	public KeyCode key;
	
	void Update() {
	    if(Input.GetKeyDown(key))
		{
            for (byte a = 0; a < buttons.Length; ++a )
            buttons[a].Click();
		}	
		
	}
}
