/*
 * Opens the settings popup and plays its animation.
 */
using UnityEngine;

public class SettingsButton : Clickable
{
    public GameObject pop;

    public override void OnClick()
    {
        pop.SetActive(true);
        pop.animation.Play();
    }
}
