/*
 * Scores a row once as it passes below the character, adding score times the plants left, and
 * re-arms when the recycled row is above the character again.
 */
using UnityEngine;

public class LineScore : ObjectScore {
	bool canAdd = true;
		
	void Update () 
	{
        if (canAdd)
        {
            if (transform.position.y < Board.B.chm.transform.position.y)
            {
                canAdd = false;
                Add();
            }
        }

        if (!canAdd)
        {
            if (transform.position.y > Board.B.chm.transform.position.y)
            {
                canAdd = true;
            }
        }
	}
}
