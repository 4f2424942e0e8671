/*
 * Warning marker for a falling pot: Show places it at the pot's x and a fixed height, and Hide
 * turns it off.
 */
using UnityEngine;

public class PotAnnouncer : MonoBehaviour {
    public SpriteRenderer announcer;
    public SpriteRenderer arrow;
    private float limit_up;

	void Start () 
	{
		// limit_up is the world y at 80 percent of the screen height.
		limit_up = Camera.main.ScreenToWorldPoint( Screen.height * Vector3.up * 0.8f).y;
	}

    public void Show()
    {
        transform.position = new Vector3(Board.B.potMov.PositionX(), limit_up, transform.position.z);

        announcer.enabled = true;
        arrow.enabled = true;
        arrow.animation.Play();
    }

    public void Hide()
    {
        announcer.enabled = false;
        arrow.enabled = false;
        arrow.animation.Stop();
    }
}
