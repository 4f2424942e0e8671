/*
 * Sets the fade animator's fadein flag while enabled and clears it when disabled.
 */
using UnityEngine;

public class FadeOn : MonoBehaviour {
    public Animator fade;

    void OnEnable()
    {
        if (fade) fade.SetBool("fadein", true);
    }

    void OnDisable()
    {
        if (fade) fade.SetBool("fadein", false);
    }
}
