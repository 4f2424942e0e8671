/*
 * Shows the web sprite rotated 270 degrees about z and opens a store page on click; with no web
 * sprite the button hides itself.
 */
using UnityEngine;

public class ButtonMoreGames : Clickable 
{
    public SpriteRenderer button;
    public Sprite web;
	public Sprite android;
	
	void Start () 
	{
        if (web)
        {
            button.sprite = web;
            transform.eulerAngles = Vector3.forward * 270;
        }
        else gameObject.SetActive(false);
	}
	
	public override void OnClick()
	{
        if (web)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.alsato.potsandladders");
            // The rotation is applied again after the page opens.
            transform.eulerAngles = Vector3.forward * 270;
        }
	}
}
