/*
 * Indexes the premium-currency profiles assigned in the inspector. Awake copies each profile's int
 * type ID into its long field and adds the profile to a dictionary under that ID, and lookups read
 * that dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class PremiumCurrencyObjects : MonoBehaviour {

	public static PremiumCurrencyObjects instance;
	public PremiumCurrencyObjectProfile[] premiumCurrencyObjectProfiles;
	public Dictionary<long, PremiumCurrencyObjectProfile> premiumCurrencyProfilesByTypeID = new Dictionary<long, PremiumCurrencyObjectProfile>();

	// Use this for initialization
	void Awake () {
		instance = this;

		for (int i = 0; i < premiumCurrencyObjectProfiles.Length; i++){
			if (premiumCurrencyObjectProfiles[i] != null){
				premiumCurrencyObjectProfiles[i].currencyTypeID = premiumCurrencyObjectProfiles[i]._currencyTypeID;
				// Null slots are skipped, and Dictionary.Add throws if two profiles share a type
				// ID, so the IDs must be unique.
				premiumCurrencyProfilesByTypeID.Add(premiumCurrencyObjectProfiles[i].currencyTypeID, premiumCurrencyObjectProfiles[i]);
			}
		}
	}

	void OnDestroy(){
		instance = null;
	}

	public PremiumCurrencyObjectProfile GetPremiumCurrencyProfileByTypeID(long typeID){
		if (premiumCurrencyProfilesByTypeID == null){
			Debug.LogError("premiumCurrencyObjectPrefabByID is not filled in");
			return null;
		}
		//Item not found return default profile, pos 0
		if (!premiumCurrencyProfilesByTypeID.ContainsKey(typeID)){
			// An unknown ID falls back to the profile stored under type ID 0, so this fallback
			// needs a profile with ID 0.
			return premiumCurrencyProfilesByTypeID[0];
		}
		
		return premiumCurrencyProfilesByTypeID[typeID];
	}	
}
