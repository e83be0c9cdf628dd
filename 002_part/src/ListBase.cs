/*
 * Base for lists of buttons keyed by a long ID. AddButtonToList creates and parents a button
 * without placing it, so ReAlignList or UpdateListButtons must run afterwards to stack all buttons
 * downward from y = 0 in the dictionary's enumeration order. SetSelectedButton moves the visual
 * selection, using a highlight component when the button has one and the button's colours
 * otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListBase : MonoBehaviour 
{
	public GameObject buttonPrefab;
	public GameObject targetParent;
	
	[System.NonSerialized]
	public float yPositionSpacer = 2;
	
	[System.NonSerialized]
	public float yPositionHeightOffset = 28.0f;
	long currentSelectedButtonID;
		
	float yPos = 0.0f;
	public Dictionary<long, GameObject> listButtons = new Dictionary<long, GameObject>();
	
	public void SetSelectedButton(long passedNewID)
	{
		// An ID of 0 means nothing was selected, so nothing is reset.
		if (currentSelectedButtonID != 0 && listButtons.ContainsKey(currentSelectedButtonID))
		{
			if (listButtons[currentSelectedButtonID].GetComponent<ButtonProperties>().highlight != null)
			{
				listButtons[currentSelectedButtonID].GetComponent<ButtonProperties>().highlight.enabled = false;
			}
			else
			{
				listButtons[currentSelectedButtonID].GetComponent<ButtonProperties>().button.defaultColor = listButtons[currentSelectedButtonID].GetComponent<ButtonProperties>().normalColor;
			}
		}
		
		if (passedNewID != 0 && listButtons.ContainsKey(passedNewID))
		{
			if (listButtons[passedNewID].GetComponent<ButtonProperties>().highlight != null)
			{
				listButtons[passedNewID].GetComponent<ButtonProperties>().highlight.enabled = true;
			}
			else
			{
				listButtons[passedNewID].GetComponent<ButtonProperties>().button.defaultColor = listButtons[passedNewID].GetComponent<ButtonProperties>().highlightColor;
			}
		}
		
		// The ID is stored even when it is 0 or not in the list; passing 0 clears the selection.
		currentSelectedButtonID = passedNewID;
	}
	
	public void UpdateListButtons()
	{
		ReAlignList();
	}

	public void ClearList()
	{
		if (listButtons.Count > 0)
		{
			foreach (KeyValuePair<long, GameObject> buttonReference in listButtons)
			{
				Destroy(buttonReference.Value);
			}
				
			listButtons.Clear();	
		}
	}
	
	public void ReAlignList()
	{
		if (listButtons.Count > 0)
		{
			yPos = 0;
			
			foreach (KeyValuePair<long, GameObject> buttonReference in listButtons)
			{
				buttonReference.Value.transform.localPosition = new Vector3(0,yPos,0);
				
				// With a height of 28 plus a spacer of 2, buttons land at 0, -30, -60.
				yPos -= (yPositionHeightOffset + yPositionSpacer);
			}
		}
	}
	
	public virtual void AddButtonToList(long passedObjectID)
	{
		GameObject newButton = Instantiate(buttonPrefab) as GameObject;	
		newButton.transform.parent = targetParent.transform;
		newButton.transform.localScale = new Vector3(1,1,1);
		newButton.name = passedObjectID.ToString();
		
		// An existing ID is overwritten in the dictionary without destroying its earlier button.
		listButtons[passedObjectID] = newButton;
	}
	
	public void RemovedButtonFromList(long passedObjectID)
	{
		if (listButtons.ContainsKey(passedObjectID))
		{
			if (listButtons[passedObjectID] != null)
			{
				Destroy(listButtons[passedObjectID]);
			}
		
			// The entry is removed even if its object was already destroyed. Remaining buttons
			// keep their positions until ReAlignList runs.
			listButtons.Remove(passedObjectID);
		}
	}
}
