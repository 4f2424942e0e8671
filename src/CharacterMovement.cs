/*
 * Moves the character across four fixed lanes with mouse or touch drags, and runs a short attack
 * on taps. Each drag is measured in world units between button down and button up. Move jumps one
 * lane and signals the animator through JumpDir, which Update resets to 0 every frame. Attack
 * enables attZone for 0.3 seconds and blocks jumps until that timer runs out. GetPosition maps
 * lane numbers 1 to 4 to the same x positions, and FlowerPot uses it to drop pots into lanes.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour {
	/// <summary>
	/// Lanes sit 1.42 units apart, symmetric around x = 0.
	/// </summary>
	private Vector3 LEFT = -2.13f * Vector3.right;
	private Vector3 MIDL = -0.71f * Vector3.right;
	private Vector3 MIDR =  0.71f * Vector3.right;
	private Vector3 RIGHT = 2.13f * Vector3.right;
    public enum POSITON
    {
        left = 1,
        midl = 2,
        midr = 3,
        right = 4
    }
	private Vector3 finalPos;
	
	/// <summary>
	/// Holds a POSITON value as an int, from 1 to 4.
	/// </summary>
	private int actualPos;
	
	private Vector3 oldMousePos;
	
    public Collider2D attZone;
    private float attTimer;
    private bool canJump = true;

    public AudioClip jumpClip;

    void Start()
	{
		// The character starts in the mid-left lane.
		actualPos = (short)POSITON.midl;
	}
	
	void Update()
	{
        if (GameManager.game.over)
        {
            enabled = false;
        }

        // Cleared every frame, so a JumpDir of -1 or 1 set by Move lasts one frame.
        Board.B.chAnim.SetInteger("JumpDir",0);

        if (Input.GetMouseButtonDown(0))
        {
			oldMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		} 
		else if(Input.GetMouseButtonUp(0))
		{
			Vector3 movement = Camera.main.ScreenToWorldPoint(Input.mousePosition) - oldMousePos;
			if(canJump)
			{
				// Drags longer than 0.3 world units jump. Any positive x goes right, and all
				// others, including purely vertical drags, go left. Example: a drag of (0.1, 0.5)
				// has a length of about 0.51 and moves right.
				if(movement.magnitude > 0.3f)
				{
					if(movement.x > 0 && canJump)
					{
						Move(false);
					}
					else
					{
						Move(true);
					}
				}
				else
				{
                    // Taps and drags of 0.3 units or less attack instead of jumping.
                    Attack();
				}
			}
		}

        // When the timer runs out, the attack zone and the animation are switched off and jumping
        // is allowed again.
        if (attTimer > 0) attTimer -= Time.deltaTime;
        else
        {
            attZone.enabled = false;
            Board.B.chAnim.SetBool("Attack", false);
            canJump = true;
        }
	}

    private void Attack()
    {
        Board.B.chAnim.SetBool("Attack", true);
        attZone.enabled = true;
        attTimer = .3f;
        canJump = false;
    }

	
	
	/// <summary>
	/// A step past an outer lane returns early, so no sound plays; assigning a whole lane vector
	/// also sets y and z to 0.
	/// </summary>
	private void Move(bool isLeft)
	{
		if(isLeft) 
			if(actualPos == (short)POSITON.right)		//Esta a la der.
			{
				actualPos = (short)POSITON.midr;
				transform.position = MIDR;
				Board.B.chAnim.SetInteger("JumpDir",-1);
			}
			else if(actualPos == (short)POSITON.midr)		//Esta en el medio derecho.
			{
				actualPos = (short)POSITON.midl;
				transform.position = MIDL;
				Board.B.chAnim.SetInteger("JumpDir",-1);
			}
			else if(actualPos == (short)POSITON.midl)		//Esta en el medio izquierdo.
			{
				actualPos = (short)POSITON.left;
				transform.position = LEFT;
				Board.B.chAnim.SetInteger("JumpDir",-1);
			}
            else
            {
                return;
            }
		else
			if(actualPos == (short)POSITON.left)			//Esta a la izq.
			{
				actualPos = (short)POSITON.midl;
				transform.position = MIDL;
				Board.B.chAnim.SetInteger("JumpDir",1);
			}
			else if(actualPos == (short)POSITON.midl)		//Esta en el medio izquierdo.
			{
				actualPos = (short)POSITON.midr;
				transform.position = MIDR;
				Board.B.chAnim.SetInteger("JumpDir",1);
			}
			else if(actualPos == (short)POSITON.midr)		//Esta en el medio derecho.
			{
				actualPos = (short)POSITON.right;
				transform.position = RIGHT;
				Board.B.chAnim.SetInteger("JumpDir",1);
			}
            else
            {
                return;
            }

        SoundPlayer.Play(jumpClip);
    }
	
	public Vector3 GetPosition(int n)
	{
		switch(n)
		{
		case (short)POSITON.left:		
			return LEFT;
		case (short)POSITON.midl:		
			return MIDL;
		case (short)POSITON.midr:		
			return MIDR;
		case (short)POSITON.right:		
			return RIGHT;
		default:
			// Numbers outside 1 to 4 give (0, 50, 0).
			return Vector3.up * 50;
		}
	}
}
