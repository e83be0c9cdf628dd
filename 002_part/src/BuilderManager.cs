/*
 * Runs the map builder's editing state as a scene-wide singleton. It holds the current builder
 * mode, the selected map object (kept both as an ID and as a GameObject) and the prefab type
 * chosen for adding. The selection setters check BuilderActions.instance.mapObjects before they
 * accept a value. They then call UpdateSelectionVisuals, which re-enters the current mode so its
 * gizmos are hidden, repositioned and shown again. Each SetBuilderMode method calls
 * DisableAllGizmos before enabling its own gizmos. Save, load and delete requests are handed on to
 * MapWin, CustomMapLoader, GameManager or BuilderActions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuilderManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; other scripts reach the builder through it and check
	/// it for null where it may be absent.
	/// </summary>
	public static BuilderManager instance;
	public BuilderModes currentBuilderMode = BuilderModes.None;
	public UIRoot uiRoot = null;
	public Camera builderCamera = null;

	/// <summary>
	/// Enabled only by SetBuilderModeAdd and hidden by DisableAllGizmos.
	/// </summary>
	public GameObject addCollider = null;
	public GameObject gizmoPlaceholder = null;
	public GameObject editGizmo = null;
	public GameObject copyGizmo = null;
	public GameObject listGizmo = null;
	public GameObject advancedListGizmo = null;
	/// <summary>
	/// Tracks whether advancedListGizmo is shown; it is changed only through
	/// EnableAdvancedListGizmo, so the flag and the object stay in step.
	/// </summary>
	bool advancedListGizmoEnabled = false;

	public UIScrollView uiScrollView = null;

	int _selectedPrefabTypeIDToAdd = 0; // set in ButtonAddObject.OnClick()
	/// <summary>
	/// Zero means nothing is selected: DeselectAll resets it to 0, and the mode and delete methods
	/// test it against 0.
	/// </summary>
	long _selectedObjectID = 0;
	GameObject _selectedObject = null;

	/// <summary>
	/// While true, SaveMap opens the save-as window instead of saving under an ID; ClearMap sets it
	/// back to true.
	/// </summary>
	[NonSerialized]
	public bool currentMapIsNew = true;
	/// <summary>
	/// Replaced rather than edited by ClearCurrentMapProfile, so any reference to the old profile
	/// kept elsewhere is not reset.
	/// </summary>
	[NonSerialized]
	public CustomMapProfile currentMapProfile = new CustomMapProfile();

	// get-set functions start

	public int selectedPrefabTypeIDToAdd
	{ 
		get
		{
			return this._selectedPrefabTypeIDToAdd;
		}
		// Stores the new type, then asks the add window, if it is open, to refresh its highlighted
		// button; the type is not checked against the registered prefabs.
		set
		{
			this._selectedPrefabTypeIDToAdd = value;

			if(BuilderAddWin.instance != null)
			{
				BuilderAddWin.instance.SetSelectedButton();
			}
		}
	}

	public long selectedObjectID
	{ 
		get
		{
			return this._selectedObjectID;
		}
		// Accepts only an ID found in mapObjects whose moGameObject is not null, and then sets the
		// ID and the object together before refreshing the visuals. Any other ID is only logged
		// and the old selection stays. To clear the selection, call DeselectAll or set
		// selectedObject to null.
		set
		{
			if(BuilderActions.instance.mapObjects.ContainsKey(value))
			{
				if(BuilderActions.instance.mapObjects[value].moGameObject != null)
				{
					this._selectedObjectID = value;
					this._selectedObject = BuilderActions.instance.mapObjects[value].moGameObject;
					
					UpdateSelectionVisuals();
				}
				else
				{
					Debug.Log("mapObjects[ "+value+" ].moGameObject is null");
				}
			}
			else
			{
				Debug.Log("mapObjects does not contain "+value);
			}
		}
	}

	public GameObject selectedObject
	{ 
		get
		{
			return this._selectedObject;
		}
		// Null clears the selection through DeselectAll. Otherwise the ID is read from the
		// GameObject's name with long.Parse, so the name must be its numeric ID: a name of "1042"
		// selects ID 1042, and a non-numeric name throws FormatException.
		set
		{
			if(value != null)
			{
				if(BuilderActions.instance.mapObjects.ContainsKey(long.Parse(value.name)))
				{
					this._selectedObject = value;
					this._selectedObjectID = long.Parse(value.name);
					
					UpdateSelectionVisuals();
				}
				else
				{
					Debug.Log("mapObjects does not contain "+long.Parse(value.name));
				}
			}
			else
			{
				DeselectAll();
			}
		}
	}

	// get-set functions end

	// local functions start

	void Awake()
	{
		// Resetting here gives currentMapProfile a fresh profile before any Start runs.
		instance = this;

		ClearCurrentMapProfile();
	}


	void OnDestroy()
	{
		instance = null;
	}
	
	void Start()
	{
		// Call the default mode.
		SetBuilderModeAdd();
	}

	/// <summary>
	/// Re-enters Edit or List mode so that its gizmos follow the new selection; in other modes only
	/// the list window's highlight is refreshed.
	/// </summary>
	public void UpdateSelectionVisuals()
	{
		if(currentBuilderMode == BuilderModes.Edit)
		{
			SetBuilderModeEdit();

			if(BuilderEditWin.instance != null)
			{
				BuilderEditWin.instance.UpdateEditWindow();
			}
		}
		else if(currentBuilderMode == BuilderModes.List)
		{
			SetBuilderModeList();
		}
		
		if(BuilderListWin.instance != null)
		{
			BuilderListWin.instance.SetSelectedButton();
		}
		
		
	}
	
	/// <summary>
	/// Clears both selection fields and hides every gizmo, the add collider included, then empties
	/// the edit window if it is open; currentBuilderMode is left unchanged.
	/// </summary>
	public void DeselectAll()
	{
		this._selectedObject = null;
		this._selectedObjectID = 0;
		
		DisableAllGizmos();
		
		if(BuilderEditWin.instance != null)
		{
			BuilderEditWin.instance.ClearEditWindowDisplay();
		}
	}

	/// <summary>
	/// A new map has no ID yet, so it goes to the save-as window; otherwise it is saved under
	/// currentMapProfile.mapID.
	/// </summary>
	public void SaveMap()
	{
		Debug.Log("SaveMap currentMapIsNew = "+currentMapIsNew.ToString());
		
		if(currentMapIsNew)
		{
			MapWin.instance.SetSubContentSaveAs();
		}
		else
		{
			CustomMapLoader.instance.RequestBuilderSaveMap(this.currentMapProfile.mapID);
		}
	}

	public void RequestDeleteCurrentMap()
	{
		GameManager.instance.RequestDeleteCurrentMap();
	}

	public void SaveMapAs()
	{
		MapWin.instance.SetSubContentSaveAs();
	}

	public void LoadMap()
	{
		MapWin.instance.SetSubContentLoad();
	}

	public void ClearMap()
	{
		Debug.Log("ClearMap");
		
		// Loop through mapObjects dictionary and destroy all of the mapObjectTransforms
		foreach(KeyValuePair<long, MapObject> objPair in BuilderActions.instance.mapObjects)
		{
			// The GameObject is destroyed only when the object has a transform; its list button is
			// removed either way.
			if(BuilderActions.instance.mapObjects[objPair.Key].moTransform != null)
			{
				UnityEngine.Object.Destroy( BuilderActions.instance.mapObjects[objPair.Key].moGameObject );
			}
			
			BuilderListWin.instance.RemovedButtonFromList(objPair.Key);

		}
		
		// Cleared only after the loop, since changing a Dictionary while enumerating it throws
		// InvalidOperationException.
		BuilderActions.instance.mapObjects.Clear();
		
		DeselectAll();
		
		// The builder now holds a new map: there is no selection, the profile is fresh, and the
		// next SaveMap opens save-as.
		currentMapIsNew = true;

		ClearCurrentMapProfile();

		if(MapWin.instance != null)
		{
			MapWin.instance.UpdateMainDisplay();
		}
	}

	public void ClearCurrentMapProfile()
	{
		currentMapProfile = new CustomMapProfile();

		if(MapManager.instance != null)
		{
			// Stamps the builder version from the edit profile keyed "18", only when a MapManager
			// exists; otherwise the version keeps its default.
			currentMapProfile.mapBuilderVer = MapManager.GetMapProfileEdit("18").mapVersionNumber;
		}
	}

	/// <summary>
	/// This method and the two below only switch the menu screen, and they do nothing when no
	/// GameManagerMenu exists.
	/// </summary>
	public void OpenMenu()
	{
		if(GameManagerMenu.thisInstance != null)
		{
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.Deploy;
		}
	}

	public void OpenChatroom()
	{
		if(GameManagerMenu.thisInstance != null)
		{
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ChatroomScreen;
		}
	}

	public void OpenGraphicsOptions()
	{
		if(GameManagerMenu.thisInstance != null)
		{
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.GraphicsOptions;
		}
	}
	
	// Modes start
	public void SetBuilderModeNone()
	{
		currentBuilderMode = BuilderModes.None;
		DisableAllGizmos();
	}
	
	/// <summary>
	/// Needs MapWin.instance; it switches the map window to its main page.
	/// </summary>
	public void SetBuilderModeMap()
	{
		currentBuilderMode = BuilderModes.Map;
		DisableAllGizmos();
		MapWin.instance.SetSubContentMain();
	}
	
	/// <summary>
	/// Add is the default mode, set from Start, and it is the only mode that enables addCollider.
	/// </summary>
	public void SetBuilderModeAdd()
	{
		currentBuilderMode = BuilderModes.Add;
		DisableAllGizmos();
		addCollider.SetActive(true);
	}

	/// <summary>
	/// Needs BuilderEditWin.instance. The gizmos are positioned before they are enabled so they
	/// appear at the selected object, and they are shown only when the selection ID is not 0.
	/// </summary>
	public void SetBuilderModeEdit()
	{
		currentBuilderMode = BuilderModes.Edit;
		BuilderEditWin.instance.UpdateEditWindow();

		DisableAllGizmos();

		if(this.selectedObjectID != 0)
		{
			UpdateEditGizmoPosition();
			UpdateGizmoPlaceHolderPosition();
			editGizmo.SetActive(true);
			gizmoPlaceholder.SetActive(true);
		}
	}
	
	/// <summary>
	/// Works like edit mode but with listGizmo; nothing is shown when the selection ID is 0.
	/// </summary>
	public void SetBuilderModeList()
	{
		currentBuilderMode = BuilderModes.List;
		DisableAllGizmos();
		
		if(this.selectedObjectID != 0)
		{
			UpdateListGizmoPosition();
			UpdateGizmoPlaceHolderPosition();
			listGizmo.SetActive(true);
			gizmoPlaceholder.SetActive(true);
		}
	}

	/// <summary>
	/// Each mode switch calls this before enabling its own gizmos; it also turns off the advanced
	/// list gizmo and clears its flag.
	/// </summary>
	void DisableAllGizmos()
	{
		editGizmo.SetActive(false);
		listGizmo.SetActive(false);
		copyGizmo.SetActive(false);
		gizmoPlaceholder.SetActive(false);
		addCollider.SetActive(false);

		EnableAdvancedListGizmo(false);
	}

	public void ToggleAdvancedListGizmo()
	{
		EnableAdvancedListGizmo(!advancedListGizmoEnabled);
	}

	void EnableAdvancedListGizmo(bool passedBool)
	{
		advancedListGizmoEnabled = passedBool;
		advancedListGizmo.SetActive(passedBool);
	}

	/// <summary>
	/// With a GameManager, removal is requested from it; without one, the selected object is
	/// deleted locally at once and the selection is cleared.
	/// </summary>
	public void RequestDeleteSelectedNetMapObject()
	{
		if(GameManager.instance != null)
		{
			GameManager.instance.RequestRemoveMapObject(this.selectedObjectID);
		}
		else
		{
			DeleteSelectedMapObject();
		}
	}

	/// <summary>
	/// Clears the selection only if the removed object was the selected one.
	/// </summary>
	public void DeleteSpecificMapObject(long passedMapObjectID)
	{
		DeleteMapObject(passedMapObjectID);

		if(passedMapObjectID == this.selectedObjectID)
		{
			DeselectAll();
		}
	}
	
	public void DeleteSelectedMapObject()
	{
		DeleteMapObject(this.selectedObjectID);
		
		DeselectAll();
	}
	
	/// <summary>
	/// ID 0 stands for no selection and is ignored. Otherwise the object is removed through
	/// BuilderActions and its list button is dropped; the list is re-sorted only in List mode.
	/// </summary>
	public void DeleteMapObject(long passedMapObjectID)
	{
		if(passedMapObjectID != 0)
		{
			BuilderActions.instance.DeleteMapObject(passedMapObjectID);
			
			BuilderListWin.instance.RemovedButtonFromList(passedMapObjectID);

			if(currentBuilderMode == BuilderModes.List)
			{
				// only sort when this object is in view
				BuilderListWin.instance.SortList();
			}
		}

	}
	
	/// <summary>
	/// The placeholder is repositioned in every mode, while the edit or list gizmo is repositioned
	/// only in its own mode.
	/// </summary>
	public void UpdateAllActiveGizmoPositions()
	{
		if(currentBuilderMode == BuilderModes.Edit)
		{
			UpdateEditGizmoPosition();
		}
		else if(currentBuilderMode == BuilderModes.List)
		{
			UpdateListGizmoPosition();
		}
		
		UpdateGizmoPlaceHolderPosition();
		
	}
	
	/// <summary>
	/// Projects the selected object's world position from builderCamera into the UI camera's space,
	/// then passes the local position through UIVector3FloorToInt; the edit and placeholder methods
	/// below work the same way and do nothing without a selection.
	/// </summary>
	public void UpdateListGizmoPosition()
	{
		if(selectedObject != null)
		{
			listGizmo.transform.position = NGUIToolsExtended.UIPositionAtGameObjectPosition(
				builderCamera, 
				UICamera.currentCamera, 
				this.selectedObject.transform.position	
			);
			
			listGizmo.transform.localPosition = NGUIToolsExtended.UIVector3FloorToInt(listGizmo.transform.localPosition);
		}
		
	}
	
	public void UpdateEditGizmoPosition()
	{
		if(selectedObject != null)
		{
			editGizmo.transform.position = NGUIToolsExtended.UIPositionAtGameObjectPosition(
				builderCamera, 
				UICamera.currentCamera, 
				this.selectedObject.transform.position	
			);
			
			editGizmo.transform.localPosition = NGUIToolsExtended.UIVector3FloorToInt(editGizmo.transform.localPosition);
		}
		
	}

	public void UpdateGizmoPlaceHolderPosition()
	{
		if(selectedObject != null)
		{
			gizmoPlaceholder.transform.position = NGUIToolsExtended.UIPositionAtGameObjectPosition(
				builderCamera, 
				UICamera.currentCamera, 
				this.selectedObject.transform.position	
			);
			
			gizmoPlaceholder.transform.localPosition = NGUIToolsExtended.UIVector3FloorToInt(gizmoPlaceholder.transform.localPosition);
		}
		
	}
}
