// Plain stand-in for the Chartboost SDK (ChartboostSDK, not its code): no ad network is reached.
// Caching makes a location's interstitial ready; showing prints a line and uses it up, unless
// auto-caching readies the next one.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLocation
    {
        Default
    }

    public static class CBExternal
    {
        public static void init()
        {
        }
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();
        static bool autoCache;

        public static void setAutoCacheAds(bool autoCacheAds) => autoCache = autoCacheAds;

        public static void cacheInterstitial(CBLocation location) => cached.Add(location);

        public static bool hasInterstitial(CBLocation location) => cached.Contains(location);

        public static void showInterstitial(CBLocation location)
        {
            if (!cached.Contains(location))
                return;
            Debug.Log("[ad] Chartboost interstitial shown at " + location);
            if (!autoCache)
                cached.Remove(location);
        }
    }
}
