/*
 * Keeps one persistent hi-score label across scenes, reached through go. On each scene load it
 * repositions itself through PositionOnScreen and rereads the saved hi-score. In the menu it is
 * visible near the top; in the game it is hidden at mid-screen.
 */
using UnityEngine;


public class HiScore : MonoBehaviour {
	public TextMesh t_hiScore;
	public TextMesh t_shadow;

	private static bool started;
	
	public static HiScore go;

    public PositionOnScreen positioning;
	
	void Start()
	{
		// A second copy destroys itself, so the first instance is the one that persists.
		if(started) Destroy(gameObject);
		else
		{
			started = true;
			DontDestroyOnLoad(gameObject);
			go = this;
		}
		
		t_hiScore.text = "HI-SCORE " + PlayerPrefs.GetInt("Hi-Score",0).ToString("00000");
		t_shadow.text = "HI-SCORE " + PlayerPrefs.GetInt("Hi-Score",0).ToString("00000");
	}

    void OnLevelWasLoaded(int level)
    {
        switch(level)
        {
            case (int)ExtraInfo.SCENE.Menu:
                // Offsets are screen fractions: x 0.5 centres the text and y 0.94 places it near
                // the top.
                positioning.offset = new Vector3(0.5f, 0.94f, 0);
                positioning.enabled = true;
                TurnVisible(true);
                break;
            case (int)ExtraInfo.SCENE.Game:
                positioning.offset = new Vector3(0.5f, 0.53f, 0);
                positioning.enabled = true;
                TurnVisible(false);
                break;
        }

        t_hiScore.text = "HI-SCORE " + PlayerPrefs.GetInt("Hi-Score", 0).ToString("00000");
        t_shadow.text = "HI-SCORE " + PlayerPrefs.GetInt("Hi-Score", 0).ToString("00000");
    }

    /// <summary>
    /// Shows or hides both the text and its shadow.
    /// </summary>
    public void TurnVisible(bool state)
    {
        t_hiScore.renderer.enabled = state;
        t_shadow.renderer.enabled = state;
    }
}
