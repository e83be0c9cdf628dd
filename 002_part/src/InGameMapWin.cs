/*
 * Shows the maps held by InGameCustomMapLoader as a vertical list of buttons and tracks which one
 * is selected. UpdateEdittableMapsListDisplay rebuilds the buttons from the loader's dictionary.
 * Setting selectedMapID accepts only IDs in that dictionary, and each accepted value refreshes the
 * highlight and the detail labels. currentSelectedMapButton remembers the highlighted button so
 * the next selection can turn it off. The load panel is hidden in Awake and shown only for the
 * server creator.
 */
using System.Collections.Generic;
using UnityEngine;

public class InGameMapWin : MonoBehaviour
{
	public static InGameMapWin instance;
	
	public GameObject buttonPrefab;
	
	//Load
	public GameObject loadContent;
	public GameObject loadTargetParent;	
				
	public UILabel loadMapName;
	public UILabel loadMapID;
	public UILabel loadMapGameMode;
	public UILabel loadMapUpdatedDate;
	/// <summary>
	/// Buttons are stacked downward by height plus spacer, 30 units per row, starting at yPos.
	/// </summary>
	float yPositionSpacer = 2;
	float yPositionHeightOffset = 28.0f;
	float yPos = -30.0f;
	public Dictionary<long, GameObject> edittableMapButtons = new Dictionary<long, GameObject>();
	public long currentSelectedMapButton = 0;

	public long selectedMapID
	{
		get {return _selectedMapID;}
		set 
		{
			// An ID missing from the loader, or any value while the loader is absent, is logged
			// and leaves the previous selection and visuals unchanged.
			if (InGameCustomMapLoader.instance != null && InGameCustomMapLoader.instance.customMapProfiles.ContainsKey(value) == true)
			{
				_selectedMapID = value;
						
				UpdateSelectionVisuals(); 
			}
			else
			{
				Debug.Log("mapObjects does not contain " + value);
			}
		}
	}
	long _selectedMapID;
	string currentSelectedButton;
	
	private void Awake()
	{	
		instance = this;

		loadContent.SetActive(false);
	}

	void OnDestroy() 
	{	
		instance = null;
	}
		
	public void UpdateLoadSaveEnabled()
	{
		if (GameManager.instance.isServerCreator) 
		{
			loadContent.SetActive(true);
		}
		else
		{
			loadContent.SetActive(false);
		}
	}

	public void UpdateSelectionVisuals()
	{
		SetEdittableMapSelectedButton();
		UpdateLoadMapSelectedDisplayFields();
	}
	
	public void ClearEdittableMapsListButtons()
	{
		foreach(KeyValuePair<long, GameObject> buttons in edittableMapButtons)
		{
			if (buttons.Value != null) 
			{
				Destroy(buttons.Value);
			}
		}		
		edittableMapButtons.Clear();
		// Resets the layout so the first rebuilt button lands at -30 again.
		yPos = -30.0f;
	}
		
	public void UpdateEdittableMapsListDisplay()
	{
		ClearEdittableMapsListButtons();
	
		foreach(KeyValuePair<long, CustomMapProfile> setMaps in InGameCustomMapLoader.instance.customMapProfiles) 
		{
			GameObject newTemplateButton = Instantiate(buttonPrefab) as GameObject;	
			
			newTemplateButton.transform.parent = loadTargetParent.transform;
			newTemplateButton.transform.localPosition = new Vector3(0,yPos,0);
			newTemplateButton.transform.localScale = new Vector3(1,1,1);
			newTemplateButton.name = setMaps.Value.mapName;
			
			//Get Total Element Height of button
			if (yPositionHeightOffset == 0.0f) { yPositionHeightOffset = yPositionHeightOffset;}
			
			// With a height of 28 and a spacer of 2, the rows sit at -30, -60, -90 and so on.
			yPos -= (yPositionHeightOffset + yPositionSpacer);
			
			ButtonSelectMap mapButton = newTemplateButton.AddComponent<ButtonSelectMap>();
			mapButton.mapID = setMaps.Value.mapID;
			
			ButtonProperties mapButtonText = newTemplateButton.GetComponent<ButtonProperties>();
			mapButtonText.label.text = setMaps.Value.mapName;
			(mapButtonText.highlight as UILabel).text = setMaps.Value.mapName;
			
			edittableMapButtons[setMaps.Value.mapID] = newTemplateButton;

			// The first map seen becomes the selection when none is set. Its button is already
			// registered, so the setter can highlight it.
			if (selectedMapID == 0) 
			{
				selectedMapID = setMaps.Value.mapID;
			}
		}
		
		SetEdittableMapSelectedButton();
	}
		
	public void SetEdittableMapSelectedButton()
	{
		if (currentSelectedMapButton != 0 && edittableMapButtons.ContainsKey(currentSelectedMapButton))
		{
			edittableMapButtons[currentSelectedMapButton].GetComponent<ButtonProperties>().highlight.enabled = false;
		}
		
		if (edittableMapButtons.ContainsKey(selectedMapID))
		{
			edittableMapButtons[selectedMapID].GetComponent<ButtonProperties>().highlight.enabled = true;
			currentSelectedMapButton = selectedMapID;
		}
	}
		
	public void UpdateLoadMapSelectedDisplayFields()
	{
		// Precondition: selectedMapID must be a key of customMapProfiles, or this indexer throws.
		// The mode label also needs GameModeStringTypes to cover the map's mode value.
		loadMapName.text = InGameCustomMapLoader.instance.customMapProfiles[selectedMapID].mapName;
		loadMapID.text = "ID: " + InGameCustomMapLoader.instance.customMapProfiles[selectedMapID].mapID.ToString();
		loadMapGameMode.text = GameManager.GameModeStringTypes[(int)InGameCustomMapLoader.instance.customMapProfiles[selectedMapID].mapGameMode];
		loadMapUpdatedDate.text = "Updated: " + InGameCustomMapLoader.instance.customMapProfiles[selectedMapID].mapUpdateDate.ToShortDateString();
	}
}
