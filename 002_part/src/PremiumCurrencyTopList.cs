/*
 * Builds a list of top premium-currency holders from the shared PremiumCurrencyTopProfiles
 * dictionary. GetPremiumTopList clears the buttons, adds one per entry and then realigns the list,
 * with row height and spacing set in Start. Each button shows the entry's display name and its
 * premium value in coins, and carries the entry's player ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class PremiumCurrencyTopList : ListBase {

	public static PremiumCurrencyTopList instance;

	// Use this for initialization
	void Awake () {
		instance = this;
	}

	void OnDestroy(){
		instance = null;
	}

	// Use this for initialization
	void Start () {
		yPositionHeightOffset = 36.0f;
		yPositionSpacer = 5.0f;
	}

	public void GetPremiumTopList(){
		ClearList();
		AddAllPremiumTopProfiles();
		ReAlignList();
	}

	public void AddAllPremiumTopProfiles(){
		// Buttons are created in the dictionary's enumeration order, once for each key.
		foreach (KeyValuePair<long, PremiumCurrencyTopProfile> myPair in PremiumCurrencyTopProfiles.instance.premiumCurrencyTopProfilesByTypeID){
			AddButtonToList(myPair.Key);
		}
	}

	public override void AddButtonToList(long passedObjectID){
		// The key check guards the repeated dictionary reads below; an unknown ID only logs and
		// adds no button.
		if (PremiumCurrencyTopProfiles.instance.premiumCurrencyTopProfilesByTypeID.ContainsKey(passedObjectID)){
			GameObject tempButton = Instantiate(buttonPrefab) as GameObject;
			tempButton.transform.parent = targetParent.transform;
			tempButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			tempButton.name = "Top: " + PremiumCurrencyTopProfiles.instance.premiumCurrencyTopProfilesByTypeID[passedObjectID].displayName;
			
			ButtonPropertiesPremiumTop tempButtonProperties = tempButton.GetComponent<ButtonPropertiesPremiumTop>();
			
			tempButtonProperties.label.text = PremiumCurrencyTopProfiles.instance.premiumCurrencyTopProfilesByTypeID[passedObjectID].displayName;
			tempButtonProperties.valueLabel.text = PremiumCurrencyTopProfiles.instance.premiumCurrencyTopProfilesByTypeID[passedObjectID].premiumValue.ToString() + " Coins";
			tempButtonProperties.buttonPlayerProfileObject.playerID = PremiumCurrencyTopProfiles.instance.premiumCurrencyTopProfilesByTypeID[passedObjectID].playerID;
			
			
			listButtons[passedObjectID] = tempButton;
		}
		else{
			Debug.Log("AddButtonToList : passedObjectID = " + passedObjectID.ToString() + " is not in the dictionary");
		}
	}
}
