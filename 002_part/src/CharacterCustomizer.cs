/*
 * The current fields hold what the player is previewing, and the saved fields hold what was last
 * stored through GameManager. SetCharacter changes the current model, then redraws the labels and
 * the preview. The preview is an inert copy of the model's prefab, placed under a target transform
 * and tinted with the current colour. SaveCharacter copies current into saved only for an owned
 * model.
 */
using UnityEngine;

/// <summary>
/// The character screen: the chosen and the saved model and colour, the 3D preview, and buying or
/// saving the chosen model.
/// </summary>
public class CharacterCustomizer : MonoBehaviour {

	public static CharacterCustomizer instance;

	[System.NonSerialized]
	public long currentCharacterID = CharacterObjects.defaultCharacterID;
	[System.NonSerialized]
	public long savedCharacterID = CharacterObjects.defaultCharacterID;
	[System.NonSerialized]
	public Color currentColor = Color.white;
	[System.NonSerialized]
	public Color savedColor = Color.white;

	public Transform uiModel3DTarget;
	public UILabel characterNameLabel;
	public UILabel characterCostLabel;

	GameObject currentUIModel3D;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		instance = null;
	}

	public void SetCharacter (long passedCharacterID) {
		currentCharacterID = passedCharacterID;
		UpdateCharacterCustomizer();
	}

	public void UpdateCharacterCustomizer () {
		CharacterObjectPrefab character = CharacterObjects.instance.GetCharacterObjectPrefabByID(currentCharacterID);
		characterNameLabel.text = character.displayName;
		// An owned model shows the localized Owned text instead of its premium cost.
		characterCostLabel.text = character.isOwned ? Localization.Get("Owned") : character.ItemPremiumCost.ToString();

		UpdateUIModel3D(currentCharacterID, uiModel3DTarget);
		// This must follow UpdateUIModel3D, so that the new preview's name matches the ID and the
		// tint applies.
		UpdateCharacterColorPreview(currentCharacterID, currentColor);
	}

	// only an owned model is saved
	public void SaveCharacter () {
		if (CharacterObjects.instance.GetCharacterObjectPrefabByID(currentCharacterID).isOwned) {
			savedCharacterID = currentCharacterID;
			savedColor = currentColor;
			GameManager.instance.SaveCharacterModel(savedCharacterID, savedColor);
		}
	}

	/// <summary>
	/// Replaces the preview under the target with the model; its scripts stay off, as it only shows.
	/// </summary>
	public void UpdateUIModel3D (long passedCharacterID, Transform passedTarget) {
		// Only children marked with UIModel3DProperties are removed; other objects under the
		// target stay.
		foreach (Transform child in passedTarget) {
			if (child.GetComponent<UIModel3DProperties>() != null) {
				Destroy(child.gameObject);
			}
		}
		currentUIModel3D = Instantiate(CharacterObjects.instance.GetCharacterObjectPrefabByID(passedCharacterID).prefabObject) as GameObject;
		foreach (MonoBehaviour script in currentUIModel3D.GetComponentsInChildren<MonoBehaviour>()) {
			script.enabled = false;
		}
		// The name carries the ID, which UpdateCharacterColorPreview checks before tinting. For
		// example, model 10 becomes UIModel3D 10.
		currentUIModel3D.name = "UIModel3D " + passedCharacterID;
		currentUIModel3D.AddComponent<UIModel3DProperties>();
		currentUIModel3D.transform.parent = passedTarget;
		currentUIModel3D.transform.localPosition = Vector3.zero;
		currentUIModel3D.transform.localRotation = Quaternion.identity;
	}

	public void UpdateCharacterColorPreview (long passedCharacterID, Color passedColor) {
		if (currentUIModel3D != null && currentUIModel3D.name == "UIModel3D " + passedCharacterID) {
			foreach (Renderer modelRenderer in currentUIModel3D.GetComponentsInChildren<Renderer>()) {
				// Renderer.material gives each renderer its own material instance, so the tint
				// does not change the prefab's shared material.
				modelRenderer.material.color = passedColor;
			}
		}
	}
}
