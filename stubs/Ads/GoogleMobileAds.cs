// Plain stand-in for the AdMob SDK (GoogleMobileAds.Api, not its code): no ad network is reached.
// A load makes the ad ready; showing prints a line and uses an interstitial up.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Debug.Log("[ad] AdMob interstitial " + adUnitId + " shown");
            loaded = false;
        }
    }

    public class BannerView
    {
        readonly string label;
        bool loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            label = "AdMob banner " + adUnitId + " at " + position;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Show();
        }

        public void Show()
        {
            if (loaded)
                Debug.Log("[ad] " + label + " shown");
        }

        public void Hide() => Debug.Log("[ad] " + label + " hidden");

        public void Destroy()
        {
            loaded = false;
            Debug.Log("[ad] " + label + " destroyed");
        }
    }
}
