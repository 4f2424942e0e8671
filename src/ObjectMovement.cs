/*
 * Scrolls a loop of objects downward at Player.SPEED. Each object that passes below Y is moved to
 * sit offset above the previous object in the array.
 */
using UnityEngine;

public class ObjectMovement : MonoBehaviour {
	public Transform[] _object;
	public bool isLadder = true;

	public float offset = 9.842f;
	public float Y = -30;

    void Update() 
	{
		for(short a = 0; a < _object.Length; ++a)
		{
			_object[a].Translate(0,Time.deltaTime * -Player.SPEED,0);
		
            if(_object[a].localPosition.y < Y)
			{
				int i = a - 1;
				if(i < 0)
					i = _object.Length - 1;

                // Every tenth recycle, starting with the first, raises the speed by 1: 3 becomes 4
                // at once, then 5 on the eleventh recycle.
                if (GameManager.game.counter++ % 10 == 0)
                {
                    Player.SPEED += 1;
                }

                if (!isLadder)
                {
                    // Non-ladder rows get new obstacles from line[a], so both arrays share order,
                    // and the gap becomes a random 5 to 7.
                    GameManager.game.SetLine(a);
                    offset = Random.Range(5.0f, 7.0f);
                }
				
				_object[a].position = new Vector3(_object[a].position.x,
                                                  _object[i].position.y + offset, 
				                                  _object[a].position.z);
                
			}
		}
	}

}
