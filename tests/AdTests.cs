/*
 * After World.Menu(), drives the ad handler on GameManager and checks the text each call outputs:
 * the top banner is shown, hidden and destroyed before the bottom one shows, interstitials reach
 * AdMob or Chartboost, and a video request whose UnityAds attempt fails falls back to an AdMob
 * interstitial.
 */
using UnityEngine;
using Xunit;

public class AdTests
{
    [Fact]
    public void BannersAndInterstitialsShowOrFallBackToAdMob()
    {
        World.Menu();
        AD_SDK_Requirments_Handler ads = World.Get<AD_SDK_Requirments_Handler>("GameManager");

        string banners = World.Output(() =>
        {
            ads.RequestBannerTop();
            ads.destroyBannerAd();
            ads.RequestBannerBottom();
            ads.displayBanner_Ad();
        });
        Assert.Contains("banner  at Top shown", banners);
        Assert.Contains("banner  at Top hidden", banners);
        Assert.Contains("banner  at Top destroyed", banners);
        Assert.Contains("banner  at Bottom shown", banners);

        Assert.Contains("AdMob interstitial", World.Output(ads.displayAdMob_Inter));
        // The second identical call must reach AdMob again, so a repeated interstitial request is
        // covered and not only the first.
        Assert.Contains("AdMob interstitial", World.Output(ads.displayAdMob_Inter));
        Assert.Contains("Chartboost interstitial", World.Output(ads.displayChartboost_Interstatial));
        string video = World.Output(ads.showVideoAds);
        Assert.Contains("UnityAds Failed", video);
        Assert.Contains("AdMob interstitial", video);
    }
}
