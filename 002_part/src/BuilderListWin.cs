using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The builder's list panel: a button for each object of the map, sorted by name, the selected one
/// highlighted.
/// </summary>
public class BuilderListWin : ListBase
{
	public static BuilderListWin instance;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public override void AddButtonToList(long passedObjectID)
	{
		base.AddButtonToList(passedObjectID);
		listButtons[passedObjectID].GetComponent<ButtonListObject>().objectID = passedObjectID;
		UpdateButtonLabel(passedObjectID);
	}

	public void UpdateButtonLabel(long passedObjectID)
	{
		if(listButtons.ContainsKey(passedObjectID) && BuilderActions.instance.mapObjects.ContainsKey(passedObjectID))
		{
			listButtons[passedObjectID].GetComponent<ButtonListObject>().label.text = BuilderActions.instance.mapObjects[passedObjectID].objectName;
		}
	}

	public void SetSelectedButton()
	{
		SetSelectedButton(BuilderManager.instance.selectedObjectID);
	}

	// ReAlignList lays the buttons out in the dictionary's order, so the order is rebuilt by name
	public void SortList()
	{
		List<KeyValuePair<long, GameObject>> sorted = listButtons.OrderBy(pair => BuilderActions.instance.mapObjects.ContainsKey(pair.Key) ? BuilderActions.instance.mapObjects[pair.Key].objectName : string.Empty).ThenBy(pair => pair.Key).ToList();
		listButtons.Clear();
		foreach(KeyValuePair<long, GameObject> pair in sorted)
		{
			listButtons[pair.Key] = pair.Value;
		}
		ReAlignList();
	}
}
