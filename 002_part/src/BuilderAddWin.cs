/*
 * Buttons are keyed by prefab type ID, widened to long for ListBase and narrowed back for
 * ButtonAddObject. Start builds them once, aligns them, then highlights BuilderManager's chosen
 * type.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The builder's add panel: a button for each object prefab, the chosen one highlighted.
/// </summary>
public class BuilderAddWin : ListBase
{
	public static BuilderAddWin instance;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	void Start()
	{
		ClearList();
		foreach(KeyValuePair<int, MapObjectPrefab> prefabPair in BuilderObjects.instance.mapObjectPrefabsDictionary)
		{
			AddButtonToList(prefabPair.Key);
		}
		ReAlignList();
		SetSelectedButton();
	}

	public override void AddButtonToList(long passedObjectID)
	{
		base.AddButtonToList(passedObjectID);
		ButtonAddObject addButton = listButtons[passedObjectID].GetComponent<ButtonAddObject>();
		// The cast back to int loses nothing, since every key here came from an int prefab ID.
		addButton.prefabTypeID = (int)passedObjectID;
		addButton.label.text = BuilderObjects.instance.GetMapObjectPrefabByUID((int)passedObjectID).displayName;
	}

	public void SetSelectedButton()
	{
		SetSelectedButton(BuilderManager.instance.selectedPrefabTypeIDToAdd);
	}
}
