/*
 * UpdateEditWindow looks up BuilderManager's selected ID in BuilderActions' map and copies that
 * object's values into the widgets. BuilderActions calls it after changing the selected object.
 */
using UnityEngine;

/// <summary>
/// The builder's edit panel: shows the selected object's name, position, rotation, lock, floors
/// and roof access.
/// </summary>
public class BuilderEditWin : MonoBehaviour
{
	public static BuilderEditWin instance;

	public UIInput nameInput = null;
	public UILabel positionLabel = null;
	public UILabel rotationLabel = null;
	public UIToggle isLockedToggle = null;
	public UILabel floorLevelsLabel = null;
	public UIToggle hasRoofAccessToggle = null;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void UpdateEditWindow()
	{
		long selectedObjectID = BuilderManager.instance.selectedObjectID;
		// A deleted or unset selection clears every field instead of leaving stale values on
		// screen.
		if(!BuilderActions.instance.mapObjects.ContainsKey(selectedObjectID))
		{
			ClearEditWindowDisplay();
			return;
		}
		MapObject mapObject = BuilderActions.instance.mapObjects[selectedObjectID];
		nameInput.value = mapObject.objectName;
		// Position and rotation are world values, shown in Vector3's default string form.
		positionLabel.text = mapObject.moTransform.position.ToString();
		rotationLabel.text = mapObject.moTransform.eulerAngles.ToString();
		isLockedToggle.value = mapObject.isLocked;
		// BuilderActions keeps this count at one or more.
		floorLevelsLabel.text = mapObject.floorLevels.ToString();
		hasRoofAccessToggle.value = mapObject.hasRoofAccess;
	}

	public void ClearEditWindowDisplay()
	{
		nameInput.value = string.Empty;
		positionLabel.text = string.Empty;
		rotationLabel.text = string.Empty;
		isLockedToggle.value = false;
		floorLevelsLabel.text = string.Empty;
		hasRoofAccessToggle.value = false;
	}
}
