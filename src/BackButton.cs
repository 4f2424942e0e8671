/*
 * Clicking hides the parent object, which closes the panel holding this button.
 */
using UnityEngine;

public class BackButton : Clickable 
{
	
	public override void OnClick() 
	{
        transform.parent.gameObject.SetActive(false);
	}
}
