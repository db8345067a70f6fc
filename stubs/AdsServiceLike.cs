// Stand-in for the ad service, which is not rebuilt: it shows no ad and counts each rewarded ad
// as watched.
using System;

public class AdsServiceLike
{
    public void ShowRewarded(string placement, Action onRewarded)
    {
        onRewarded();
    }
}
