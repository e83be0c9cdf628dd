/*
 * Serializable data for one premium-currency offer, with its amounts, cost, store product ID,
 * display labels and enable flags.
 */
using UnityEngine;
[System.Serializable]
public class PremiumCurrencyObjectProfile {
	public int _currencyTypeID;
	/// <summary>
	/// Copied from _currencyTypeID in PremiumCurrencyObjects.Awake and used there as the lookup
	/// key.
	/// </summary>
	public long currencyTypeID;

	public int currencyAmount = 0;
	public int currencyBonusAmount = 0;
	public int currencyOriginalAmount = 0;
	public int currencyCost = 0;

	public UILabel amountLabel;
	public UILabel bonusLabel;
	public UILabel originalLabel;
	public UILabel costLabel;


	public string productID = string.Empty;

	public bool isEnabledOnClient = true;
	[System.NonSerialized]
	public bool isEnabledOnServer = true;

}
