/*
 * Drops a pot down a random lane at intervals. Once the timer runs out the pot falls at 2.5 times
 * Player.SPEED and shows the announcer once per drop. After reaching local y -30 it waits 9 to 17
 * seconds and picks a new lane.
 */
using UnityEngine;

public class FlowerPot : MonoBehaviour {

    public SpriteRenderer img;
    public Sprite normal;
    public Sprite broken;

    /// <summary>
    /// The first fall begins after 7 seconds.
    /// </summary>
    private float timer = 7;
    private bool setAnnouncer = true;

    void Start()
    {
        AssignPosition();
    }

    void OnEnable()
    {
        img.sprite = normal;
    }
	
	void Update () 
	{
        if (timer > 0) timer -= Time.deltaTime;
        else
        {
            if (transform.localPosition.y > -30)
            {
                // Example: at SPEED 3 the pot falls 7.5 units per second.
                transform.Translate(Vector3.down * Player.SPEED * 2.5f * Time.deltaTime);
                if(setAnnouncer)
                {
                    Board.B.announcer.Show();
                    setAnnouncer = false;
                }
            }
            else
            {
                timer = Random.Range(9f, 17f);
                AssignPosition();
                setAnnouncer = true;
            }
        }

        // The announcer is hidden once the pot is below the top screen edge or the game ends.
        if(transform.position.y < GameManager.ScreenSize.y || GameManager.game.over)
        {
            Board.B.announcer.Hide();
        }
	}

	private void AssignPosition()
	{
        // The integer Random.Range excludes 5, so this gives lanes 1 to 4.
        transform.localPosition = Board.B.chm.GetPosition(Random.Range(1, 5));
	}

    public float PositionX()
    {
        return transform.position.x;
    }

    public void Break()
    {
        img.sprite = broken;
    }

    public void Disable()
    {
        transform.position = Vector3.down * 30;
    }
}
