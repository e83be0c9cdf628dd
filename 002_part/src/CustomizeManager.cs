/*
 * Drives the customize screen's three tabs from GameManagerMenu.thisInstance.displayScreenType.
 * Each tab method first stores its screen type and then calls SetMenuSelection, which reads that
 * same value to switch the matching toggle on, so the two steps must stay in that order. The
 * character and premium tabs also refresh their content through their managers, and for non-guest
 * players they request a Chartboost rewarded video at the IAP store location. Awake registers the
 * static instance and resets the coin panels so the buy menu shows and the thank-you panel is
 * hidden; ShowThankYouMessage later swaps them.
 */
using UnityEngine;
 	    	
public class CustomizeManager : MonoBehaviour 
{	
	public static CustomizeManager instance;
	
	public UIToggle characterUIToggle;
	public UIToggle premiumUIToggle;
	public UIToggle purchaseHistoryUIToggle;
	
	public UIToggle graphicsUIToggle;
	public UIToggle audioUIToggle;
	public UIToggle controlsUIToggle;			
		    	
	//Premium Currency
	public UILabel premiumBalanceLabel;

	public GameObject buyCoinsMenu;
	public GameObject thankYouMenu;

	private void Awake()
	{	
		instance = this;
		thankYouMenu.SetActive(false);
		buyCoinsMenu.SetActive(true);
	}

	public void SetMenuSelection()
	{
		// Screen types other than these three leave every toggle as it was.
		switch(GameManagerMenu.thisInstance.displayScreenType)
		{
		case GameManagerMenu.DisplayScreenTypes.CustomizeCharacter:
			characterUIToggle.value = true;
			break;
		case GameManagerMenu.DisplayScreenTypes.PremiumCurrency:
			premiumUIToggle.value = true;
			break;
		case GameManagerMenu.DisplayScreenTypes.PurchaseHistory:
			purchaseHistoryUIToggle.value = true;
			break;
		}
	}

	public void CustomizeCharacter()
	{
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.CustomizeCharacter;
		
		SetMenuSelection();
		
		CharacterCustomizer.instance.UpdateCharacterCustomizer();

		if (GameManager.isLoggedInAsGuest == false)
		{
			ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.IAPStore);
		}
	}
	
	public void CustomizePurchaseHistory()
	{
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.PurchaseHistory;
		
		SetMenuSelection();
	}

	public void CustomizePremiumCurrency()
	{
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.PremiumCurrency;
		
		SetMenuSelection();
		
		PremiumCurrencyManager.instance.UpdatePremiumCurrencyShopInfo();
		
		PremiumCurrencyManager.instance.UpdatePremiumCurrencyTopCollectors();

		if (GameManager.isLoggedInAsGuest == false)
		{
			ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.IAPStore);
		}
	}

	public void UpdateBalanceDisplay()
	{
		if (premiumBalanceLabel.enabled) 
		{
			premiumBalanceLabel.text = Localization.Get("YourCoins") + ": " +GameManager.userPremiumBalance.ToString();
		}
	}
	
	public void ShowThankYouMessage()
	{
		thankYouMenu.SetActive(true);
		buyCoinsMenu.SetActive(false);
	}
}
