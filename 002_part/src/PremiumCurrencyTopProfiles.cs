/*
 * Holds the shared dictionary of top premium-currency entries, keyed by a long, that
 * PremiumCurrencyTopList reads; the static instance is set on Awake and cleared on destroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class PremiumCurrencyTopProfiles : MonoBehaviour {

	public static PremiumCurrencyTopProfiles instance;
	public Dictionary<long, PremiumCurrencyTopProfile> premiumCurrencyTopProfilesByTypeID = new Dictionary<long, PremiumCurrencyTopProfile>();
	
	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	void OnDestroy(){
		instance = null;
	}
}

[System.Serializable]
public class PremiumCurrencyTopProfile {
	public int premiumValue = 0;
	public string playerID = string.Empty;
	public string displayName = string.Empty;
}
