/*
 * Pause button reached through P. It opens the pause popup, hides itself, and freezes the
 * scrollers, pot, animator and score text through ToggleThings.
 */
using UnityEngine;

public class PauseButton : Clickable
{
    public static PauseButton P;
    public GameObject pop;

    void Start()
    {
        P = this;
    }

    public override void OnClick()
    {
        pop.SetActive(true);
        pop.animation.Play();

        gameObject.SetActive(false);
        ToggleThings(false);
    }

    public void ToggleThings(bool enable)
    {
        Board.B.score.TurnVisible(enable);
        Board.B.stairsMov.enabled = enable;
        Board.B.plantsMov.enabled = enable;
        Board.B.bricksMov.enabled = enable;
        Board.B.potMov.enabled = enable;
        Board.B.chAnim.enabled = enable;
    }

    public void OnApplicationPause(bool paused)
    {
        // Going to the background clicks the button, so the game pauses with the usual sound and
        // popup.
        if (paused) Click();
    }

    void OnDestroy()
    {
        P = null;
    }
}
