/*
 * Handles premium currency: rewarded video ads through Chartboost, purchases by tier through
 * UnibillManager, and store and top-collector data loaded from PlayerIO BigDB. The shop refresh
 * writes server values into existing profiles keyed by type ID and into their labels. The
 * top-collector refresh rebuilds a numbered dictionary and then asks the top list UI to redraw.
 * The video buttons can show only on the Android Google Play build target, and Awake hides them.
 */
using UnityEngine;
using System.Collections.Generic; //for Lists 
using System.Globalization;
using PlayerIOClient;

public class PremiumCurrencyManager : MonoBehaviour {
	public static PremiumCurrencyManager instance;
	public GameObject watchVideoButton;
	public GameObject freePremiumMenuButton;
	void Awake(){
		instance = this;
		ShowGooglePremiumVideoButton (false);
	}
	public void CollectDailyGiveAway()
	{
	}

	/// <summary>
	/// The button is hidden before the ad request and the popup shows in both branches. If no
	/// rewarded video is ready, one is only cached for a later call and nothing plays now.
	/// </summary>
	public void WatchVideo(){
		MenuManager.instance.NewPopUp ("Loading Video...");
		ShowGooglePremiumVideoButton (false);
		if(ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.IAPStore)){
			ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.IAPStore);
		}else{
			ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.IAPStore);
		}
	}

	/// <summary>
	/// Shows the Watch video button based on _currentBuildTarget (button only shows on android googleplay)
	/// </summary>
	/// <param name="showUIElement">If set to <c>true</c> show UI element.</param>
	public void ShowGooglePremiumVideoButton(bool showUIElement)
	{
		// On any other build target both buttons are forced off, whatever the argument says.
		if(GameManager._currentBuildTarget == GameManager.BuildTargetTypes.AndroidGooglePlay){
			if(watchVideoButton.activeSelf!=showUIElement){
				watchVideoButton.SetActive(showUIElement);
			}
			if(freePremiumMenuButton.activeSelf!=showUIElement){
				freePremiumMenuButton.SetActive(showUIElement);
			}
		}else{
			watchVideoButton.SetActive(false);
			freePremiumMenuButton.SetActive(false);
		}
	}
	/// <summary>
	/// Tiers 0 to 3 must be keys of premiumCurrencyProfilesByTypeID, or the lookup in
	/// InitiateBuyPremiumCurrency throws.
	/// </summary>
	public void BuyOneDollar (){
		InitiateBuyPremiumCurrency(0);
	}
	public void BuyFiveDollars (){
		InitiateBuyPremiumCurrency(1);
	}
	public void BuyTenDollars (){
		InitiateBuyPremiumCurrency(2);
	}
	public void BuyTwentyDollars (){
		InitiateBuyPremiumCurrency(3);
	}
	public void InitiateBuyPremiumCurrency(long typeID){
		// productID is whatever the last shop refresh wrote from the server's PID field.
		UnibillManager.instance.InitiatePurchase(typeID,PremiumCurrencyObjects.instance.premiumCurrencyProfilesByTypeID[typeID].productID);
	}

	public void UpdatePremiumCurrencyShopInfo(){
		// Asynchronous range query on IndexByTypeID with no bounds and at most 100 rows. Rows
		// whose T value has no local profile are skipped.
		GameManager.instance.pioCurrentLoginClient.BigDB.LoadRange("StorePremium","IndexByTypeID",null,null,null,100,
		                                                           delegate(DatabaseObject[] resultArray) {
			if(resultArray != null && resultArray.Length > 0 ){
				foreach(DatabaseObject result in resultArray){
					long tempTypeID = result.GetLong("T");
					if(PremiumCurrencyObjects.instance.premiumCurrencyProfilesByTypeID.ContainsKey(tempTypeID)){
						PremiumCurrencyObjects.instance.premiumCurrencyProfilesByTypeID[tempTypeID].isEnabledOnServer = result.GetBool("E");
						PremiumCurrencyObjects.instance.premiumCurrencyProfilesByTypeID[tempTypeID].currencyAmount = result.GetInt("A");
						PremiumCurrencyObjects.instance.premiumCurrencyProfilesByTypeID[tempTypeID].currencyBonusAmount = result.GetInt("B");
						PremiumCurrencyObjects.instance.premiumCurrencyProfilesByTypeID[tempTypeID].currencyOriginalAmount = result.GetInt("OA");
						PremiumCurrencyObjects.instance.premiumCurrencyProfilesByTypeID[tempTypeID].currencyCost = result.GetInt("C");
						PremiumCurrencyObjects.instance.premiumCurrencyProfilesByTypeID[tempTypeID].productID = result.GetString("PID");
						PremiumCurrencyObjects.instance.premiumCurrencyProfilesByTypeID[tempTypeID].amountLabel.text = result.GetInt("A").ToString();
						// The bonus label gets a "+ " prefix; for example, B = 50 shows "+ 50".
						PremiumCurrencyObjects.instance.premiumCurrencyProfilesByTypeID[tempTypeID].bonusLabel.text = "+ " + result.GetInt("B").ToString();
						PremiumCurrencyObjects.instance.premiumCurrencyProfilesByTypeID[tempTypeID].originalLabel.text = result.GetInt("OA").ToString();
						// C is stored in cents, so C = 499 gives 4.99, shown as "$4.99" because
						// the format always uses en-US whatever the device locale.
						PremiumCurrencyObjects.instance.premiumCurrencyProfilesByTypeID[tempTypeID].costLabel.text = (result.GetInt("C")*0.01f).ToString("C",new System.Globalization.CultureInfo("en-US"));
					}
				}
			}
		},
		    delegate(PlayerIOError error) {
			Debug.Log("failed = " + error);
		});
	}

	/// <summary>
	/// tempTypeID is captured by the callback and acts as a rank counter starting at 0. The
	/// dictionary is cleared before the request, so it stays empty until the callback runs.
	/// </summary>
	public void UpdatePremiumCurrencyTopCollectors(){
		long tempTypeID = 0;
		PremiumCurrencyTopProfiles.instance.premiumCurrencyTopProfilesByTypeID.Clear();
		GameManager.instance.pioCurrentLoginClient.BigDB.LoadRange("PlayerObjects","IndexByTotalCollectedPremium",null,null,null,10,
		                                                           delegate(DatabaseObject[] resultArray) {
			if(resultArray != null && resultArray.Length > 0 ){
				foreach(DatabaseObject result in resultArray){
					// Players with 0 collected are skipped, so keys run without gaps. For example,
					// TCP values 300, 0 and 120 give keys 0 and 1.
					if(result.GetInt("TCP") > 0 && PremiumCurrencyTopProfiles.instance.premiumCurrencyTopProfilesByTypeID.ContainsKey(tempTypeID) == false){
						PremiumCurrencyTopProfile tempProfile = new PremiumCurrencyTopProfile();
						tempProfile.playerID = result.Key;
						tempProfile.displayName = ColorUtils.ReplaceSimpleName(result.GetString("UserName"));
						tempProfile.premiumValue = result.GetInt("TCP");
						PremiumCurrencyTopProfiles.instance.premiumCurrencyTopProfilesByTypeID.Add(tempTypeID,tempProfile);
						tempTypeID ++;
					}
				}
				// The redraw happens only when rows came back. An empty result leaves the
				// dictionary cleared and the UI as it was.
				PremiumCurrencyTopList.instance.GetPremiumTopList();
			}
		},
		    delegate(PlayerIOError error) {
			// On failure the error is only logged.
			Debug.Log("failed = " + error);
		});
	}
}
