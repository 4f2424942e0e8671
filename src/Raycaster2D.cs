/*
 * Turns mouse presses into Click calls on the collider under the pointer when it is tagged
 * Clickable. Setting launch to false disables this, and Awake turns it back on for each scene.
 */
using UnityEngine;

public class Raycaster2D : MonoBehaviour {
public static bool launch = true;

void Awake()
{
    launch = true;
}

	void Update () 
	{	
	    if(launch && Input.GetMouseButtonDown(0))
		{
            Vector2 v = camera.ScreenToWorldPoint(Input.mousePosition);
			Collider2D hit = Physics2D.OverlapPoint(v);
			if(hit != null && hit.tag == "Clickable")
				hit.transform.GetComponent<Clickable>().Click();
		}		
	}
}
