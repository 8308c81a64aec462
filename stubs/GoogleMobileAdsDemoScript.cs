// Stand-in for the AdMob interstitial script on the scene object "AdMob": no ad network here, the
// ad is only logged.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
    public void ShowInterstitial() { Debug.Log("AdMob interstitial shown"); }
}
