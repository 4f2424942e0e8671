/*
 * Holds the game-wide state: the over flag, the obstacle lines, the recycle counter used by
 * ObjectMovement, and the world position of the screen's top-right corner. Player sets over and
 * invokes GameOver by name. GameOver shows the popup, restyles the score text into it and stores
 * the hi-score.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager game;
	public Line[] line;
    public GameObject GameOverPopUp;
	public int counter = 0;
    public bool over = false;
    public static Vector3 ScreenSize;
    private bool lost;

	void Start ()
	{
		game = this;
		
		foreach(Line a in line)
		{
			a.SetLine();
		}

        // ScreenSize.y is the world y of the screen's top edge, which FlowerPot reads.
        ScreenSize = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
	}
	
	public void SetLine(int i)
	{
        line[i].SetLine();
	}
	
	void GameOver()
	{
		// lost keeps the game-over sequence from running twice.
		if(lost)	return;
		lost = true;
		
		GameOverPopUp.SetActive(true);
        GameOverPopUp.animation.Play();
		
		Board.B.score.t_score.AssignParent(GameOverPopUp.transform);
		Board.B.score.t_score.SetLocalPosition(new Vector3(0, 1.5f, 0));
		// The score is padded to five digits; for example, 42 becomes Score 00042.
		Board.B.score.t_score.ChangeText("Score " + Board.B.score.GetScore().ToString("00000"));
		Board.B.score.t_score.Alignment(TextAlignment.Center);
		Board.B.score.t_score.Anchor(TextAnchor.MiddleCenter);
		Board.B.score.t_score.Size(112);
				
		Board.B.score.t_shadow.ChangeText("Score " + Board.B.score.GetScore().ToString("00000"));
		Board.B.score.t_shadow.Alignment(TextAlignment.Center);
		Board.B.score.t_shadow.Anchor(TextAnchor.MiddleCenter);
		Board.B.score.t_shadow.Size(112);
		
		Board.B.score.SaveHiScore();
		
		if(HiScore.go != null)
		{
			HiScore.go.TurnVisible(true);
			HiScore.go.animation.Play();
		}else 
		{
			Debug.Log("Hi-Score text is null");
		}
		
	}
}
