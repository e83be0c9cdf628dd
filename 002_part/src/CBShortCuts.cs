/*
 * Hooks Chartboost interstitial and rewarded-video events while enabled and unhooks the same
 * handlers on disable. A completed rewarded video at the IAPStore location shows a thank-you popup
 * and sends a reward receipt stamped with BuilderUtils' millisecond timestamp, and a cached one
 * there shows the premium video button. When GameManagerMenu.forceCloseAfterAd is set, an
 * interstitial that fails to load, is dismissed, is closed or is clicked quits the application.
 * The other events are only logged.
 */
using UnityEngine;
using ChartboostSDK;

// Shortcut to direct access all Chartboost event hooks
public class CBShortCuts : MonoBehaviour {

	/// <summary>
	/// Each += here has a matching -= in OnDisable; adding one without the other leaves a handler
	/// on a static event, which keeps this component referenced after it is gone.
	/// </summary>
	void OnEnable() {
		// Listen to all impression-related events
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitialEvent;
		Chartboost.didDismissInterstitial += didDismissInterstitialEvent;
		Chartboost.didCloseInterstitial += didCloseInterstitialEvent;
		Chartboost.didClickInterstitial += didClickInterstitialEvent;
		Chartboost.didCacheInterstitial += didCacheInterstitialEvent;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		
		//Using rewarded video
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;

	}

	void OnDisable() {
		// Remove event handlers
		Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitialEvent;
		Chartboost.didDismissInterstitial -= didDismissInterstitialEvent;
		Chartboost.didCloseInterstitial -= didCloseInterstitialEvent;
		Chartboost.didClickInterstitial -= didClickInterstitialEvent;
		Chartboost.didCacheInterstitial -= didCacheInterstitialEvent;
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
		
		//Using rewarded video
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
	}


	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
	{
		Debug.Log("didFailToLoadRewardedVideo: " + location);
	}

	/// <summary>
	/// Only the IAPStore location is rewarded; the reward argument is not used, and the receipt
	/// carries only the timestamp.
	/// </summary>
	void didCompleteRewardedVideo(CBLocation location, int reward)
	{
		Debug.Log("didCompleteRewardedVideo: " + location);
		if(location == CBLocation.IAPStore) 
		{
			MenuManager.instance.NewPopUp("Thank you.");

			GameManager.instance.RewardReceiptVerify(BuilderUtils.GetTotalMillisecondsSinceEpoch());
		}
	}
	
	void didCacheRewardedVideo(CBLocation location)
	{
		Debug.Log("didCacheRewardedVideo: " + location);
		// The premium video button is shown only once a video for IAPStore has been cached and is
		// ready to play.
		if(location == CBLocation.IAPStore) 
		{
			PremiumCurrencyManager.instance.ShowGooglePremiumVideoButton(true);
		}
	}
	
	void didDisplayRewardedVideo(CBLocation location)
	{
		Debug.Log("didDisplayRewardedVideo: " + location);
		// This popup is shown for every location, not only IAPStore.
		MenuManager.instance.NewPopUp("Video Loaded.");
	}

	// Example delegate for didFailToLoadInterstitial
	void didFailToLoadInterstitialEvent(CBLocation location, CBImpressionError error) {
		// With forceCloseAfterAd set, the app quits even when the ad could not load, so quitting
		// does not depend on an ad being shown.
		if(GameManagerMenu.forceCloseAfterAd)
		{
			Application.Quit();
		}
	}
	
	// Example delegate for didDismissInterstitial
	void didDismissInterstitialEvent(CBLocation location) {
		Debug.Log("didDismissInterstitialEvent: " + location);

		// Dismiss, close and click all quit under the same flag, so whichever of them fires first
		// ends the app.
		if(GameManagerMenu.forceCloseAfterAd)
		{
			Application.Quit();
		}
	}
	
	// Example delegate for didCloseInterstitial
	void didCloseInterstitialEvent(CBLocation location) {
		Debug.Log("didCloseInterstitialEvent: " + location);

		if(GameManagerMenu.forceCloseAfterAd)
		{
			Application.Quit();
		}
	}
	
	// Example delegate for didClickInterstitial
	void didClickInterstitialEvent(CBLocation location) {
		Debug.Log("didClickInterstitialEvent: " + location);

		if(GameManagerMenu.forceCloseAfterAd)
		{
			Application.Quit();
		}
	}
	
	// Example delegate for didCacheInterstitial
	void didCacheInterstitialEvent(CBLocation location) {
		Debug.Log("didCacheInterstitialEvent: " + location);
	}

	// Example delegate for didDisplayInterstitial
	void didDisplayInterstitial(CBLocation location) {
		Debug.Log("didDisplayInterstitial: " + location);
	}
}
