// Stand-in for the ad service's component. No ad network is here: it prints that an interstitial
// shows.
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
    public void showIntersAd(GameObject callbackObject, int index)
    {
        print("[ad] interstitial " + index + " shows");
    }
}
