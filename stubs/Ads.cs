// Stand-in for the rewarded-video ad service: there is no ad network here, so an ad counts as
// watched as soon as it is shown.
using System;

public static class Ads
{
    public static void ShowRewardedAd(Action onWatched)
    {
        onWatched();
    }
}
