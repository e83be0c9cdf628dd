/*
 * Sets up the Unibill in-app purchase library for the current build target and passes its purchase
 * events on to the game's managers. Start picks a billing platform and key from GameManager's IAP
 * target, then attaches the event handlers and calls Initialise, but only if the inventory
 * resource loads. InitiatePurchase sets GameManager.isPurchasing and stores the currency type ID
 * before asking Unibill to buy. The completion, cancel, deferral and failure handlers each clear
 * isPurchasing again. Only the completion handler sends the stored currency ID and the receipt on
 * to GameManager.
 */
using UnityEngine;
using Unibill;
using Unibill.Impl;

public class UnibillManager : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Start, so other scripts can reach this component through it only after Start has
	/// run.
	/// </summary>
	public static UnibillManager instance;
	PurchasableItem[] items;
    /// <summary>
    /// Written by InitiatePurchase and read by onPurchased, so a second purchase started before the
    /// first completes overwrites the currency used for the first.
    /// </summary>
    public long currentCurrencyTypeID;
	
	/// <summary>
	/// Static and set in Start; a target that matches none of the branches leaves these with their
	/// previous values.
	/// </summary>
	public static string currentIAPKey = string.Empty;
	public static BillingPlatform currentBillingPlatform;

	
	// Use this for initialization
	void Start () {
		instance = this;	
		
		// Amazon targets map to AmazonAppstore with no key, and Google targets map to GooglePlay
		// with a string chosen per target.
		if(GameManager.instance.currentIAPTarget == IAPTargetTypes.FooAmazonPremium)
		{
			currentIAPKey = string.Empty;
			currentBillingPlatform = BillingPlatform.AmazonAppstore;
		}
		else if(GameManager.instance.currentIAPTarget ==  IAPTargetTypes.FooGoogleFree)
		{
			currentIAPKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_FOO_FREE";
			currentBillingPlatform = BillingPlatform.GooglePlay;
		}
		else if(GameManager.instance.currentIAPTarget ==  IAPTargetTypes.FooGooglePremium)
		{
			currentIAPKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_FOO_PREMIUM";
			currentBillingPlatform = BillingPlatform.GooglePlay;
		}
		else if(GameManager.instance.currentIAPTarget ==  IAPTargetTypes.SooAmazonPremium)
		{
			currentIAPKey = string.Empty;
			currentBillingPlatform = BillingPlatform.AmazonAppstore;
		}
		else if(GameManager.instance.currentIAPTarget ==  IAPTargetTypes.SooGoogleFree)
		{
			currentIAPKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_SOO_FREE";
			currentBillingPlatform = BillingPlatform.GooglePlay;
		}
		else if(GameManager.instance.currentIAPTarget ==  IAPTargetTypes.SooGooglePremium)
		{
			currentIAPKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_SOO_PREMIUM";
			currentBillingPlatform = BillingPlatform.GooglePlay;
		}
		else if(GameManager.instance.currentIAPTarget ==  IAPTargetTypes.ZooAmazonPremium)
		{
			currentIAPKey = string.Empty;
			currentBillingPlatform = BillingPlatform.AmazonAppstore;
		}
		else if(GameManager.instance.currentIAPTarget ==  IAPTargetTypes.ZooGoogleFree)
		{
			currentIAPKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_ZOO_FREE";
			currentBillingPlatform = BillingPlatform.GooglePlay;
		}
		else if(GameManager.instance.currentIAPTarget ==  IAPTargetTypes.ZooGooglePremium)
		{
			currentIAPKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_ZOO_PREMIUM";
			currentBillingPlatform = BillingPlatform.GooglePlay;
		}
		else if(GameManager.instance.currentIAPTarget ==  IAPTargetTypes.ZooGooglePro)
		{
			currentIAPKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY_ZOO_PRO";
			currentBillingPlatform = BillingPlatform.GooglePlay;
		}		
		
		
		// If the inventory resource is missing, the GameObject is disabled, no handlers are
		// attached and Initialise is never called.
		if(Resources.Load("unibillInventory.json") == null)
        {
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");
            gameObject.SetActive(false);
        }
		else
		{
			// Attach appropriate event handlers.
	        Unibiller.onBillerReady += onBillerReady;
	        Unibiller.onTransactionsRestored += onTransactionsRestored;
	        Unibiller.onPurchaseCancelled += onCancelled;
	        Unibiller.onPurchaseFailed += onFailed;
	        Unibiller.onPurchaseCompleteEvent += onPurchased;
	        Unibiller.onPurchaseDeferred += onDeferred;
	        // The handlers are attached before Initialise so that onBillerReady can receive the
	        // result of initialisation.
	        Unibiller.Initialise(null);
		}
	}
	
	private void onBillerReady(UnibillState state)
	{
		Debug.Log("onBillerReady:" + state);
	}
	
	private void onTransactionsRestored(bool success)
	{
		Debug.Log("Transactions restored.");
	}

	private void onPurchased(PurchaseEvent e)
	{
		Debug.Log("Purchase OK: " + e.PurchasedItem.Id);
		Debug.Log("Receipt: " + e.Receipt);
		Debug.Log(string.Format("{0} has now been purchased {1} times.",
				e.PurchasedItem.name,
				Unibiller.GetPurchaseCount(e.PurchasedItem)));
		
		MenuManager.instance.NewPopUp("Purchased, Recording and Verifying Receipt, please wait ...");
		
        // Uses the currency ID stored by the most recent InitiatePurchase call.
        GameManager.instance.BuyPremiumCurrency(currentCurrencyTypeID, 0, e.PurchasedItem.Id, e.Receipt, string.Empty);
        GameManager.instance.isPurchasing = false;
		
		CustomizeManager.instance.ShowThankYouMessage();
	}
	
	
	private void onCancelled(PurchasableItem item)
	{
		Debug.Log("Purchase cancelled: " + item.Id);
		MenuManager.instance.NewPopUp("Transaction Cancelled for item: " + item.Id);
		
		GameManager.instance.isPurchasing = false;
	}
	
	private void onDeferred(PurchasableItem item)
	{
		Debug.Log("Purchase deferred blud: " + item.Id);
		MenuManager.instance.NewPopUp("Transaction is waiting for Parent Approval for item: " + item.Id);
		
		GameManager.instance.isPurchasing = false;
	}	

	/// <summary>
	/// Unlike a cancellation or deferral, a failure shows no popup and only logs the item.
	/// </summary>
	private void onFailed(PurchasableItem item)
	{
		Debug.Log("Purchase failed: " + item.Id);
		GameManager.instance.isPurchasing = false;
	}
	
	
	/// <summary>
	/// Needs Start to have attached the handlers first, or isPurchasing stays true with no handler
	/// to clear it.
	/// </summary>
	public void InitiatePurchase(long currencyTypeID, string skuID)
	{
		GameManager.instance.isPurchasing = true;
		currentCurrencyTypeID = currencyTypeID;
		Unibiller.initiatePurchase(skuID, string.Empty);
	}
}
