// Stand-in for the ad services (no ad network here): an ad counts as loaded only once the host
// or a test marks it so, and showing one logs which ad it was and spends it.
using UnityEngine;

public class AdmobManager : MonoBehaviour
{
    /// <summary>
    /// Host side: set when an ad of that kind is to count as loaded.
    /// </summary>
    public bool interstitialLoaded;
    public bool unityAdLoaded;

    public bool IsInterstitialLoaded()
    {
        return interstitialLoaded;
    }

    public bool IsUnityAdLoaded()
    {
        return unityAdLoaded;
    }

    public void ShowInterstitial()
    {
        Debug.Log("Ad shown: interstitial");
        interstitialLoaded = false;
    }

    public void ShowUnityAd()
    {
        Debug.Log("Ad shown: unity");
        unityAdLoaded = false;
    }
}
