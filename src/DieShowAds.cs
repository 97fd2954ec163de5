/*
 * Shows an ad through AdsControl once the saved "dietime" count reaches two, then resets it to
 * zero.
 */
using UnityEngine;

public class DieShowAds : MonoBehaviour
{
    private GoogleAdsDemo ggAds;

    private void Awake()
    {
        ggAds = FindObjectOfType<GoogleAdsDemo>();
    }

    public void ShowAds()
    {
        if (PlayerPrefs.GetInt("dietime") >=2)
        { 
            AdsControl.Instance.showAds();
            PlayerPrefs.SetInt("dietime", 0);
        }
    }
}
