// Stand-in for the Darriens interstitial ad SDK (not the SDK): there is no ad network here, so it
// shows a blank placeholder interstitial that the next mouse release closes.
using UnityEngine;

namespace Darriens
{
    public abstract class DInterstitialAd : MonoBehaviour
    {
        /// <summary>Off unless a test's own call sets it: then the ad fails to show.</summary>
        public static bool fail;
        bool shown;

        void Start()
        {
            if (fail)
            {
                OnAdFailed("no ad could be loaded");
                return;
            }
            Debug.Log("Ad: blank placeholder interstitial");
            shown = true;
            OnAdShown();
        }

        void Update()
        {
            if (!shown || !Input.GetMouseButtonUp(0)) return;
            shown = false;
            Debug.Log("Ad closed");
            OnCloseAd();
        }

        protected virtual void OnAdShown() { }
        protected virtual void OnCloseAd() { }
        protected virtual void OnAdFailed(string error) { }
    }
}
