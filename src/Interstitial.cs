/*
 * Stops click raycasting while an interstitial ad is showing, and restores it when the ad closes
 * or fails.
 */
using UnityEngine;
using Darriens;

public class Interstitial : DInterstitialAd
{
    protected override void OnAdShown()
    {
        Raycaster2D.launch = false;
    }

    protected override void OnCloseAd()
    {
        Raycaster2D.launch = true;
    }

    protected override void OnAdFailed(string error)
    {
        Raycaster2D.launch = true;
        Debug.Log("FAILED");
        Debug.Log("ERROR: " + error);
    }

}
