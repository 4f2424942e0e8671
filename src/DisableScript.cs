/*
 * Turns the referenced script off when this object starts.
 */
using UnityEngine;

public class DisableScript : MonoBehaviour {
    public MonoBehaviour script;
	
	void Start () 
	{
        script.enabled = false;
	}
	
}
