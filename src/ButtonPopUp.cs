/*
 * Opens popUp with its animation, replays the hi-score animation and hides the parent panel.
 */
using UnityEngine;

public class ButtonPopUp : Clickable {

    /// <summary>
    /// 0 hides the hi-score, 1 shows it, and other values leave it alone; -1 is logged at Start as
    /// unassigned.
    /// </summary>
    public int state = -1;
    public GameObject popUp;

    void Start()
    {
        if (state == -1) Debug.Log("Value hasn't been assigned. " + gameObject.name);
    }

    public override void OnClick()
    {  
        switch (state)
        {
            case 0:
                HiScore.go.TurnVisible(false);
                break;
            case 1:
                HiScore.go.TurnVisible(true);
                break;
        }
        
        popUp.SetActive(true);
        if (popUp.animation) popUp.animation.Play();

        HiScore.go.animation.Play();

        transform.parent.gameObject.SetActive(false);
    }
}
