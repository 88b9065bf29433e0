// Plain stand-in for the Unity Ads SDK (UnityEngine.Advertisements, not its code): no ad network is
// reached, and it is supported on mobile players only, so not on this desktop platform.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;

        public static bool isSupported => Application.platform == RuntimePlatform.IPhonePlayer;

        public static void Initialize(string gameId, bool testMode) => ready = true;

        public static bool IsReady() => ready;

        public static void Show()
        {
            Debug.Log("[ad] Unity Ads video shown");
            ready = false;
        }
    }
}
