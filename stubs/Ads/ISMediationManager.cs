// Stand-in for the ad mediation service, which can't run here: a video is always ready and an
// interstitial only prints that it showed.
using UnityEngine;

public class ISMediationManager : MonoBehaviour
{
    public static ISMediationManager instance;

    void Awake()
    {
        instance = this;
    }

    public bool isRewardedVideoAvailable()
    {
        return true;
    }

    public void ShowInterstitial()
    {
        print("Interstitial shown");
    }
}
