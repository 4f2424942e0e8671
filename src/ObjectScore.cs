using UnityEngine;

/// <summary>
/// Base class for scoring objects: Add credits score times multiplier, which defaults to 1, to
/// Board's Score.
/// </summary>
public abstract class ObjectScore : MonoBehaviour {
    public int score;
    private int multiplier = 1;

    protected void Add()
	{
        Board.B.score.Add(score * multiplier);
	}

    public void SetMultiplier(int m)
    {
        multiplier = m;
    }		
}
