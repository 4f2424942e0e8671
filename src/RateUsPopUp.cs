using UnityEngine;

public class RateUsPopUp : MonoBehaviour 
{
	public const bool TESTING = true;
	public GameObject popUp;
	
}
