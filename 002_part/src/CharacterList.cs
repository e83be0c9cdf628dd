/*
 * Start makes one button per distinct ID in CharacterObjects' lookup, then highlights
 * CharacterCustomizer's current model.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The character screen's list: a button for each model of the catalogue.
/// </summary>
public class CharacterList : ListBase {

	public static CharacterList instance;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		instance = null;
	}

	void Start () {
		ClearList();
		foreach (KeyValuePair<long, CharacterObjectPrefab> character in CharacterObjects.instance.characterObjectPrefabByID) {
			AddButtonToList(character.Key);
		}
		ReAlignList();
		SetSelectedButton(CharacterCustomizer.instance.currentCharacterID);
	}

	public override void AddButtonToList (long passedObjectID) {
		base.AddButtonToList(passedObjectID);
		// The button's objectID and its label both come from the catalogue entry under the same
		// key.
		ButtonCharacterObject characterButton = listButtons[passedObjectID].GetComponent<ButtonCharacterObject>();
		characterButton.objectID = passedObjectID;
		characterButton.label.text = CharacterObjects.instance.characterObjectPrefabByID[passedObjectID].displayName;
	}
}
