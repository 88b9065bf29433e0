/*
 * Sets up AdMob, Chartboost and Unity Ads when the object wakes, and exposes calls to show
 * banners, interstitials and videos. Awake first copies the Android ID fields into the working
 * IDs. It then preloads an AdMob interstitial, starts Chartboost with auto-caching and initializes
 * Unity Ads where supported. The Chartboost and video methods fall back to the AdMob interstitial
 * when their own ad isn't ready, and each shown interstitial triggers loading of the next one.
 */
using UnityEngine;

using GoogleMobileAds.Api;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class AD_SDK_Requirments_Handler : MonoBehaviour {

	[SerializeField] string Android_admob_bannerID;
	[SerializeField] string Android_admob_InterID;
	[SerializeField] string Android_unityAd_ID;
	[SerializeField] string iOS_admob_bannerID;
	[SerializeField] string iOS_admob_InterID;
	[SerializeField] string iOS_unityAd_ID;
	public bool testMode_UnityAds;

	/// <summary>
	/// Working IDs read by the request methods; only selectAdIds_Platform sets them, so it must run
	/// before any ad request.
	/// </summary>
	string admob_bannerID, admob_InterID, unityAd_ID;
	private InterstitialAd interstitial;
	private BannerView bannerView;

	void Awake(){
		// Must come before RequestInterstitial, which builds the ad from admob_InterID.
		selectAdIds_Platform ();
		RequestInterstitial ();
		CBExternal.init ();
		Chartboost.setAutoCacheAds (true);
		Chartboost.cacheInterstitial (CBLocation.Default);

		if (Advertisement.isSupported) {Advertisement.Initialize (unityAd_ID, testMode_UnityAds);}
	
		Debug.Log ("Your AdMob Banner Id = " + admob_bannerID + " -------------------------- Your AdMob Interstitial Id = " + admob_InterID + " ------------------------------ Your unityAd_ID = " + unityAd_ID);
	}


	void selectAdIds_Platform()
	{
		admob_bannerID = Android_admob_bannerID;
		admob_InterID = Android_admob_InterID;
		unityAd_ID = Android_unityAd_ID;

	}

	/// <summary>
	/// bannerView stays null until RequestBannerTop or RequestBannerBottom has run, so this method
	/// and displayBanner_Ad need one of those called first.
	/// </summary>
	public void destroyBannerAd()
	{
		bannerView.Hide();
		bannerView.Destroy();
	}
	public void RequestBannerTop()
	{
		// Overwrites any previous banner reference without destroying the earlier banner.
		bannerView = new BannerView(admob_bannerID, AdSize.SmartBanner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}
	public void RequestBannerBottom()
	{
		bannerView = new BannerView(admob_bannerID, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}
	private void RequestInterstitial()
	{
		interstitial = new InterstitialAd(admob_InterID);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}


	public void displayAdMob_Inter()
	{

		if (interstitial.IsLoaded())  {
			interstitial.Show();
			// Starts loading the next interstitial right away so a later call can find one ready.
			RequestInterstitial ();
		}
		else {Debug.Log ("Display Admob Interstitial was called but the interstitial.IsLoaded() status = " + interstitial.IsLoaded());}
	}		

	public void displayBanner_Ad()
	{
		bannerView.Show();
	}

	public void displayChartboost_Interstatial()
	{
		if (Chartboost.hasInterstitial (CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
			Chartboost.cacheInterstitial (CBLocation.Default);
		}
		else
		{
			Debug.Log ("Display Admob Interstitial because Chartboost Failed to be loaded = " +  Chartboost.hasInterstitial (CBLocation.Default));
			displayAdMob_Inter ();
		}
	}


	public void showVideoAds()
	{
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else {
			Debug.Log ("Display Admob Interstitial because UnityAds Failed to be loaded = " +  Advertisement.IsReady ());
			displayAdMob_Inter ();
		}
	}
}
