/*
 * Scene-wide registry reached through the static B, giving other scripts the character, score,
 * announcer, scrollers, pot, animator and ad.
 */
using UnityEngine;

public class Board : MonoBehaviour
{
    public static Board B;

    public CharacterMovement chm;
    public PotAnnouncer announcer;
    public Score score;

    public ObjectMovement stairsMov;
    public ObjectMovement plantsMov;
    public ObjectMovement bricksMov;
    public FlowerPot potMov;

    public Animator chAnim; // Character's Animator.
    public Interstitial interstitial;

    /// <summary>
    /// Set in Awake so the reference exists before other scripts' Start and Update read it.
    /// </summary>
    void Awake()
    {
        B = this;
    }

    void OnDestroy()
    {
        B = null;
    }
}
