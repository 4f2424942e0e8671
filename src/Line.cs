/*
 * Re-rolls one row of obstacles and sets the row's score multiplier from the obstacles left.
 */
using UnityEngine;

public class Line : MonoBehaviour {
	public GameObject[] obstacle;
	public int plants;
    public LineScore lineScore;

	public void SetLine()
	{
		plants = obstacle.Length;
		
		for(short a = 0; a < obstacle.Length; ++a)
		{
			obstacle[a].SetActive(true);
		}
		
		// Three random picks hide obstacles, and picks that land on an already hidden one are
		// skipped, so one to three disappear. Example: 5 obstacles with picks 2, 2 and 4 leave 3
		// plants.
		for(short a = 0; a < 3; ++a)
		{
			int i = Random.Range(0, obstacle.Length);
			if(obstacle[i].activeSelf)
			{
				obstacle[i].SetActive(false);
				--plants;
			}
		}
		
        lineScore.SetMultiplier(plants);
	}
	
}
