/*
 * Closes the rating prompt and enables script again; the hi-score reappears when this button is
 * disabled.
 */
using UnityEngine;

public class ButtonRate : Clickable
{
    public string url;
    public bool never;
    public MonoBehaviour script;

    public override void OnClick()
    {
        if (url != string.Empty)
        {
            Application.OpenURL(url);
            // menuTimes -1 marks the prompt as answered, so RateUsPopUp stops counting and does
            // not open it again.
            PlayerPrefs.SetInt("menuTimes", -1);
        }

        if (never) PlayerPrefs.SetInt("menuTimes", -1);

        script.enabled = true;

        transform.parent.gameObject.SetActive(false);
    }

    void OnDisable()
    {
        HiScore.go.TurnVisible(true);
    }
}
