/*
 * Drives a map window with three panels: Main, Load and SaveAs. Choosing a panel hides all of
 * them, then shows the chosen one, but only in the builder's Map mode and only when editing is
 * allowed (offline editor or server creator). Main copies the name and public flag from
 * BuilderManager's current map profile, while Load and SaveAs request the editable maps list from
 * CustomMapLoader. UpdateEdittableMapsListDisplay rebuilds one button per loaded profile and keys
 * it by map ID, so the selection highlight can move between buttons. selectedMapID only accepts
 * IDs that CustomMapLoader holds, and it refreshes the highlight and the detail labels.
 */
using UnityEngine;
using System.Collections.Generic; //for Lists 

public class MapWin : MonoBehaviour {
	public static MapWin instance;
	public BuilderMapWinSubContent currentSubContent;
	public UIInput mapName;
	public UIToggle mapIsPublic;
	public GameObject mainContent;
	public GameObject loadContent;
	public GameObject saveAsContent;
	public GameObject buttonPrefab;
	public GameObject loadTargetParent;
	public UILabel loadMapName;
	public UILabel loadMapID;
	public UILabel loadMapGameMode;
	public UILabel loadMapUpdatedDate;
	public GameObject saveAsTargetParent;
	public UILabel saveAsMapName;
	public UILabel saveAsMapID;
	public UILabel saveAsMapGameMode;
	public UILabel saveAsMapUpdatedDate;
	/// <summary>
	/// Map ID of the button that is highlighted now; 0 means none. SetEdittableMapSelectedButton
	/// reads it to turn off the old highlight before it lights the new one.
	/// </summary>
	public long currentSelectedMapButton = 0;
	public Dictionary<long,GameObject> edittableMapButtons = new Dictionary<long,GameObject>();
	private long _selectedMapID = 0;

	private string currentSelectedButton;
	/// <summary>
	/// Layout of the button column: yPos starts at -30 and drops by 28 + 2 = 30 for each button, so
	/// the buttons sit at -30, -60, -90 and so on.
	/// </summary>
	private float yPositionSpacer = 2;
	private float yPositionHeightOffset = 28;
	private float yPos = -30;

	public MapWin(){}

	/// <summary>
	/// The setter ignores an unknown ID and only logs it, so the previous selection stays. Setting
	/// the same valid ID again still refreshes the visuals.
	/// </summary>
	public long selectedMapID{
		get{
			return _selectedMapID;
		}
		set{
			if(CustomMapLoader.instance.customMapProfiles.ContainsKey(value)){
				_selectedMapID = value;
				UpdateSelectionVisuals();
			}else{
				Debug.Log("mapObjects does not contain " + value);
			}
		}
	}


	/// <summary>
	/// Hides every panel at startup, so nothing shows until one of the SetSubContent methods runs.
	/// </summary>
	void Awake(){
		instance = this;
		DisableAllContent();
	}
	/// <summary>
	/// Clears the static reference so instance reads as null after this window is destroyed.
	/// </summary>
	void OnDestroy(){
		instance = null;
	}
	public void UpdateDisplayMapName(string passedString){
		mapName.value = passedString;
	}
	
	/// <summary>
	/// Writes the text in the input field back into the builder's current map profile.
	/// </summary>
	public void EditMapName(){
		BuilderManager.instance.currentMapProfile.mapName = mapName.value;
	}

	public void EditMapIsPublic(){
		BuilderManager.instance.currentMapProfile.mapIsPublic = mapIsPublic.value;
	}

	public void UpdateLoadSaveEnabled(){
		UpdateCurrentSubContent ();
	}

	public void UpdateMainDisplay(){
		UpdateDisplayMapName(BuilderManager.instance.currentMapProfile.mapName);
		mapIsPublic.value = BuilderManager.instance.currentMapProfile.mapIsPublic;
	}

	public void UpdateSelectionVisuals(){
		SetEdittableMapSelectedButton ();
		if (currentSubContent == BuilderMapWinSubContent.Load) {
			UpdateLoadMapSelectedDisplayFields ();
		} else if (currentSubContent == BuilderMapWinSubContent.SaveAs) {
			UpdateSaveAsMapSelectedDisplayFields ();
		}
	}

	/// <summary>
	/// Unity's Destroy removes the objects at the end of the frame. Resetting yPos makes the next
	/// rebuild start again at the top of the column.
	/// </summary>
	public void ClearEdittableMapsListButtons()
	{
		foreach (KeyValuePair<long,GameObject> entry in edittableMapButtons)
		{
			if(entry.Value!=null){
				Destroy(entry.Value);
			}
		}
		edittableMapButtons.Clear();
		yPos = -30;
	}

	/// <summary>
	/// Button order follows the enumeration order of customMapProfiles. Only the Load and SaveAs
	/// panels get a parent assigned here.
	/// </summary>
	public void UpdateEdittableMapsListDisplay()
	{
		ClearEdittableMapsListButtons();

		foreach (KeyValuePair<long,CustomMapProfile> entry in CustomMapLoader.instance.customMapProfiles)
		{
			//Create a new prefab
			GameObject go = Instantiate(buttonPrefab) as GameObject;
			
			//Set it as a child of the parent
			if(instance.currentSubContent == BuilderMapWinSubContent.Load){
				go.transform.parent = loadTargetParent.transform;
			}else if(instance.currentSubContent == BuilderMapWinSubContent.SaveAs){
				go.transform.parent = saveAsTargetParent.transform;
			}
			//Reset its scale and it's position.
			go.transform.localPosition = new Vector3(0,yPos,0);
			go.transform.localScale = new Vector3(1,1,1);
			go.name = entry.Value.mapName;

			if(yPositionHeightOffset == 0){
				yPositionHeightOffset = yPositionHeightOffset;
			}
			
			// For example, with the default values the second button goes at -30 - 30 = -60.
			yPos -= yPositionHeightOffset + yPositionSpacer;

			// The prefab must already carry a ButtonProperties component whose highlight is a
			// UILabel, or the lines below throw.
			ButtonSelectMap _tempButton = go.AddComponent<ButtonSelectMap>();
			_tempButton.mapID = entry.Value.mapID;
			ButtonProperties _tempButtonProperties = go.GetComponent<ButtonProperties>();
			_tempButtonProperties.label.text = entry.Value.mapName;
			(_tempButtonProperties.highlight as UILabel).text  = entry.Value.mapName;


			// Assigning through the indexer overwrites an existing entry instead of throwing, so
			// the last profile with a given mapID keeps the slot.
			edittableMapButtons[entry.Value.mapID] = go;
		}
		// The new buttons start with the prefab's highlight state, so the current selection has to
		// be highlighted again.
		SetEdittableMapSelectedButton ();
	}

	/// <summary>
	/// If selectedMapID has no button yet (for example 0, or a list that is not loaded), the old
	/// highlight is still cleared and currentSelectedMapButton keeps its old value.
	/// </summary>
	public void SetEdittableMapSelectedButton(){
		if (currentSelectedMapButton != 0 && edittableMapButtons.ContainsKey (currentSelectedMapButton)) {
			edittableMapButtons [currentSelectedMapButton].GetComponent<ButtonProperties>().highlight.enabled = false;
		}
		
		
		if (edittableMapButtons.ContainsKey (selectedMapID)) {
			edittableMapButtons [selectedMapID].GetComponent<ButtonProperties>().highlight.enabled = true;
			currentSelectedMapButton = selectedMapID;
		}
	}

	/// <summary>
	/// Reads the profile at selectedMapID, which must be a key of customMapProfiles or the indexer
	/// throws. The game mode enum value, cast to int, indexes GameModeStringTypes.
	/// </summary>
	public void UpdateLoadMapSelectedDisplayFields()
	{
		loadMapName.text = CustomMapLoader.instance.customMapProfiles [selectedMapID].mapName;
		loadMapID.text = "ID: " + CustomMapLoader.instance.customMapProfiles [selectedMapID].mapID;
		loadMapGameMode.text = GameManager.GameModeStringTypes[(int)CustomMapLoader.instance.customMapProfiles [selectedMapID].mapGameMode] ;
		loadMapUpdatedDate.text = "Updated: " + CustomMapLoader.instance.customMapProfiles [selectedMapID].mapUpdateDate.ToShortDateString();
	}
	/// <summary>
	/// The same lookups as the Load panel, written to the SaveAs labels.
	/// </summary>
	public void UpdateSaveAsMapSelectedDisplayFields()
	{
		saveAsMapName.text = CustomMapLoader.instance.customMapProfiles [selectedMapID].mapName;
		saveAsMapID.text = "ID: " + CustomMapLoader.instance.customMapProfiles [selectedMapID].mapID;
		saveAsMapGameMode.text = GameManager.GameModeStringTypes[(int)CustomMapLoader.instance.customMapProfiles [selectedMapID].mapGameMode] ;
		saveAsMapUpdatedDate.text = "Updated: " + CustomMapLoader.instance.customMapProfiles [selectedMapID].mapUpdateDate.ToShortDateString();
	}

	/// <summary>
	/// The null checks let this run from Awake even when some panels are not assigned.
	/// </summary>
	public void DisableAllContent(){
		if(mainContent != null){
			mainContent.SetActive(false);
		}
		if(loadContent != null){
			loadContent.SetActive(false);
		}
		if(saveAsContent != null){
			saveAsContent.SetActive(false);
		}
	}

	public void SetSubContentMain(){
		currentSubContent = BuilderMapWinSubContent.Main;
		UpdateCurrentSubContent ();
	}
	public void SetSubContentLoad(){
		currentSubContent = BuilderMapWinSubContent.Load;
		UpdateCurrentSubContent ();
	}
	public void SetSubContentSaveAs(){
		currentSubContent = BuilderMapWinSubContent.SaveAs;
		UpdateCurrentSubContent ();
	}

	/// <summary>
	/// Outside Map builder mode nothing changes, and the panels keep their current state. Inside
	/// it, a user who may not edit ends up with every panel hidden.
	/// </summary>
	public void UpdateCurrentSubContent(){
		if(BuilderManager.instance.currentBuilderMode==BuilderModes.Map){
			DisableAllContent ();
			// The GameManager.instance null check keeps the offline-editor path working when there
			// is no GameManager.
			if(BuilderUtils.IsInEditorOffline() || (GameManager.instance!=null && GameManager.instance.isServerCreator==true )){
				if(currentSubContent == BuilderMapWinSubContent.Main){
					mainContent.SetActive (true);
					UpdateMainDisplay();
				}else if(currentSubContent == BuilderMapWinSubContent.Load){
					loadContent.SetActive (true);
					CustomMapLoader.instance.RequestLoadEdittableMapsList();
				}else if(currentSubContent == BuilderMapWinSubContent.SaveAs){
					saveAsContent.SetActive (true);
					CustomMapLoader.instance.RequestLoadEdittableMapsList();
				}
			}
		}
	}
}
