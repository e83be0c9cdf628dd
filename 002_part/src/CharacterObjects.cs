using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One character model of the catalogue, with its price and whether the player owns it.
/// </summary>
[System.Serializable]
public class CharacterObjectPrefab {
	public long characterID;
	public string displayName = string.Empty;
	public GameObject prefabObject = null;
	public int ItemPremiumCost = 0;
	[System.NonSerialized]
	public bool isOwned = false;
}

/// <summary>
/// Builds a lookup of character models keyed by ID from the inspector array; ID 10 is the default
/// model.
/// </summary>
public class CharacterObjects : MonoBehaviour {

	public static CharacterObjects instance;
	public const long defaultCharacterID = 10;
	public CharacterObjectPrefab[] characterObjectPrefabs;
	public Dictionary<long, CharacterObjectPrefab> characterObjectPrefabByID = new Dictionary<long, CharacterObjectPrefab>();

	void Awake () {
		instance = this;

		for (int i = 0; i < characterObjectPrefabs.Length; i++){
			if (characterObjectPrefabs[i] != null && !characterObjectPrefabByID.ContainsKey(characterObjectPrefabs[i].characterID)){
				characterObjectPrefabByID.Add(characterObjectPrefabs[i].characterID, characterObjectPrefabs[i]);
			}
		}
	}

	void OnDestroy(){
		instance = null;
	}

	/// <summary>
	/// An unknown ID gives the default model.
	/// </summary>
	public CharacterObjectPrefab GetCharacterObjectPrefabByID(long characterID){
		if (!characterObjectPrefabByID.ContainsKey(characterID)){
			return characterObjectPrefabByID[defaultCharacterID];
		}
		return characterObjectPrefabByID[characterID];
	}
}
