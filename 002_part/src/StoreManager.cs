/*
 * Buys the character selected in CharacterCustomizer when its premium cost is at most the user's
 * balance, leaving the purchase itself to GameManager; otherwise it shows a not-enough-coins
 * popup.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {
	public StoreManager(){}

	public void BuyCharacter(){

		if(CharacterObjects.instance.characterObjectPrefabByID[CharacterCustomizer.instance.currentCharacterID].ItemPremiumCost <= GameManager.userPremiumBalance){
			GameManager.instance.BuyCharacter(CharacterCustomizer.instance.currentCharacterID);
			MenuManager.instance.NewPopUp("Processing, please wait.");
		}else{
			MenuManager.instance.NewPopUp("Not Enough Coins.");
		}
	}
}
