using UnityEngine;

public class RateUsPopUp : MonoBehaviour 
{
	public const bool TESTING = true;
	public GameObject popUp;
	
	/// <summary>
	/// Counts the menu visits in "menuTimes" until the prompt is answered (-1), and opens it with the
	/// hi-score hidden on every visit while testing, else on every fifth.
	/// </summary>
	void Start()
	{
		int times = PlayerPrefs.GetInt("menuTimes", 0);
		if(times == -1) return;
		PlayerPrefs.SetInt("menuTimes", ++times);
		if(TESTING || times % 5 == 0)
		{
			popUp.SetActive(true);
			if(HiScore.go) HiScore.go.TurnVisible(false);
		}
	}
}
