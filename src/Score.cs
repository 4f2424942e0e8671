/*
 * Tracks the current score, shows it padded to five digits on the text and its shadow, and saves
 * it as the hi-score.
 */
using UnityEngine;

public class Score : MonoBehaviour 
{

	public TextProperties t_score;
	public TextProperties t_shadow;
	int score = 0;

	public void Add(int a)
	{
        score += a;
        t_score.ChangeText(score.ToString("00000"));
        t_shadow.ChangeText(score.ToString("00000"));
	}

	public int GetScore()
	{
		return score;
	}
	
	public void SaveHiScore()
	{
		// Only a strictly higher score overwrites the stored one.
		if(score > PlayerPrefs.GetInt("Hi-Score",0))
			PlayerPrefs.SetInt("Hi-Score",score);
	}


    public void TurnVisible(bool state)
    {
        t_score.renderer.enabled = state;
        t_shadow.renderer.enabled = state;
    }
}
