/*
 * Ends the run when the character touches an obstacle or a pot; contacts with other tags are
 * ignored.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    public static float SPEED = 3;

    public AudioClip bushSount;
    public AudioClip potSound;

	void Start()
	{
        // SPEED is static and survives scene reloads, so each game resets it to 3.
        SPEED = 3;
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
        bool okay = true;
        switch (coll.tag)
        {
            case "Obstacle":
                okay = false;
                SoundPlayer.Play(bushSount);
                break;
            case "FlowerPot":
                okay = false;
                Board.B.potMov.Break();
                SoundPlayer.Play(potSound);
                break;         
        }
     
		if(!okay)
		{
            Board.B.chAnim.SetBool("Dead", true);
            // Gravity drops the body, SPEED 0 stops scrolling, and GameOver follows 1.5 seconds
            // later.
            rigidbody2D.gravityScale = 1;
			GameManager.game.over = true;
			GameManager.game.Invoke("GameOver",1.5f);
			SPEED = 0;

            PauseButton.P.gameObject.SetActive(false);
		}
	}
}
