// Stand-in for the ad services: none is rebuilt. showAds prints one line saying an ad was shown.
using UnityEngine;

public class AdsControl
{
    public static AdsControl Instance = new AdsControl();

    public void showAds() { Debug.Log("An ad was shown."); }
}

public class GoogleAdsDemo : MonoBehaviour { }
