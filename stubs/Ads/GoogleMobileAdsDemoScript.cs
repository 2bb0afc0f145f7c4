// Stand-in for the Google Mobile Ads service, which can't run here: a rewarded video is always
// ready, plays at once and hands its reward to the selection screen.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public bool checkRewardedVideo()
    {
        return true;
    }

    public void ShowRewardBasedVideo()
    {
        print("Rewarded video watched");
        BusSelectionScript.instance.Unlock_On_Videos();
    }

    public void ShowInterstitial()
    {
        print("Interstitial shown");
    }
}
