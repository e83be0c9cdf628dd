/*
 * AddMapObject replaces any object that has the same ID. It then registers floor one as the
 * instance itself and lets UpdateFloorLevels add the upper floors. The update methods change the
 * entry in mapObjects, ignore unknown IDs, and refresh the edit window only for the selected
 * object. ApplyFloorProperties recomputes which parts each floor shows whenever the floor count or
 * roof access changes. When the list window exists, it gets a button for each added object and is
 * re-sorted.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Creates, tracks, updates and deletes the map's objects. Each object is made from its
/// BuilderObjects prefab and named by its ID; upper floors are copies of it stacked as children.
/// </summary>
public class BuilderActions : MonoBehaviour
{
	public static BuilderActions instance;

	/// <summary>
	/// Keyed by object ID, which is also the name of each object's GameObject. The list and edit
	/// windows read from this map.
	/// </summary>
	public Dictionary<long, MapObject> mapObjects = new Dictionary<long, MapObject>();
	/// <summary>
	/// Level n sits floorHeight * (n - 1) above the base, so with 3.0 level 3 is 6.0 up.
	/// </summary>
	public float floorHeight = 3.0f;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void AddMapObject(long passedObjectID, string passedObjectName, int passedPrefabTypeID, bool passedIsLocked, int passedFloorLevels, bool passedHasRoofAccess, float passedX, float passedY, float passedZ, float passedRotationY)
	{
		MapObjectPrefab mapObjectPrefab = BuilderObjects.instance.GetMapObjectPrefabByUID(passedPrefabTypeID);
		// An unknown prefab type is logged and nothing is added. Any existing object with this ID
		// is left as it was.
		if(mapObjectPrefab == null || mapObjectPrefab.prefabObject == null)
		{
			Debug.Log("No prefab for prefabTypeID "+passedPrefabTypeID);
			return;
		}

		if(mapObjects.ContainsKey(passedObjectID))
		{
			// Re-adding an ID destroys the old GameObject first, so no orphan is left in the
			// scene.
			DeleteMapObject(passedObjectID);
		}

		GameObject newGameObject = Instantiate(mapObjectPrefab.prefabObject, new Vector3(passedX, passedY, passedZ), Quaternion.Euler(0, passedRotationY, 0)) as GameObject;
		newGameObject.name = passedObjectID.ToString();

		MapObject newMapObject = new MapObject();
		newMapObject.objectID = passedObjectID;
		newMapObject.prefabTypeID = passedPrefabTypeID;
		newMapObject.objectName = passedObjectName;
		newMapObject.category = mapObjectPrefab.category;
		newMapObject.isLocked = passedIsLocked;
		newMapObject.hasRoofAccess = passedHasRoofAccess;
		newMapObject.moGameObject = newGameObject;
		newMapObject.moTransform = newGameObject.transform;
		newMapObject.mapObjectProperties = newGameObject.GetComponent<MapObjectProperties>();

		// Level 1 is the base instance itself, not a copy. UpdateFloorLevels only creates levels 2
		// and up.
		SubMapObject firstFloor = new SubMapObject();
		firstFloor.subMapObject = newGameObject;
		firstFloor.subMapObjectTransform = newGameObject.transform;
		firstFloor.mapObjectProperties = newMapObject.mapObjectProperties;
		firstFloor.level = 1;
		newMapObject.subMapObjects[1] = firstFloor;

		mapObjects[passedObjectID] = newMapObject;

		// This runs after the entry is stored, because UpdateFloorLevels looks the ID up in
		// mapObjects.
		UpdateFloorLevels(passedObjectID, passedFloorLevels);

		if(BuilderListWin.instance != null)
		{
			BuilderListWin.instance.AddButtonToList(passedObjectID);
			BuilderListWin.instance.SortList();
		}
	}

	public void DeleteMapObject(long passedObjectID)
	{
		if(mapObjects.ContainsKey(passedObjectID))
		{
			if(mapObjects[passedObjectID].moGameObject != null)
			{
				Destroy(mapObjects[passedObjectID].moGameObject);
			}
			mapObjects.Remove(passedObjectID);
		}
	}

	/// <summary>
	/// A change made here, not by the server, is flagged to be sent.
	/// </summary>
	public void UpdateMapObjectName(long passedObjectID, string passedObjectName, bool passedFromServer)
	{
		if(mapObjects.ContainsKey(passedObjectID))
		{
			mapObjects[passedObjectID].objectName = passedObjectName;
			mapObjects[passedObjectID].sendUpdateName = !passedFromServer;

			if(BuilderListWin.instance != null)
			{
				BuilderListWin.instance.UpdateButtonLabel(passedObjectID);
			}
			UpdateEditWindowFor(passedObjectID);
		}
	}

	public void UpdateMapObjectPosition(long passedObjectID, float passedX, float passedY, float passedZ)
	{
		if(mapObjects.ContainsKey(passedObjectID))
		{
			// Only the base moves; upper floors follow because they are its children.
			mapObjects[passedObjectID].moTransform.position = new Vector3(passedX, passedY, passedZ);
			UpdateEditWindowFor(passedObjectID);
		}
	}

	public void UpdateMapObjectRotation(long passedObjectID, float passedX, float passedY, float passedZ)
	{
		if(mapObjects.ContainsKey(passedObjectID))
		{
			mapObjects[passedObjectID].moTransform.eulerAngles = new Vector3(passedX, passedY, passedZ);
			UpdateEditWindowFor(passedObjectID);
		}
	}

	public void UpdateMapObjectIsLocked(long passedObjectID, bool passedIsLocked)
	{
		if(mapObjects.ContainsKey(passedObjectID))
		{
			mapObjects[passedObjectID].isLocked = passedIsLocked;
			UpdateEditWindowFor(passedObjectID);
		}
	}

	public void SetHasRoofAccess(long passedObjectID, bool passedHasRoofAccess)
	{
		if(mapObjects.ContainsKey(passedObjectID))
		{
			mapObjects[passedObjectID].hasRoofAccess = passedHasRoofAccess;
			ApplyFloorProperties(mapObjects[passedObjectID]);
			UpdateEditWindowFor(passedObjectID);
		}
	}

	/// <summary>
	/// Floors above the first are copies of the prefab, one floor height apart; at least one floor
	/// stays.
	/// </summary>
	public void UpdateFloorLevels(long passedObjectID, int passedFloorLevels)
	{
		if(!mapObjects.ContainsKey(passedObjectID))
		{
			return;
		}
		MapObject mapObject = mapObjects[passedObjectID];
		// Zero or a negative count is kept as one floor.
		mapObject.floorLevels = Mathf.Max(1, passedFloorLevels);

		// The keys are copied first so entries can be removed while looping. Going from 4 floors
		// to 2 removes levels 3 and 4.
		foreach(int level in new List<int>(mapObject.subMapObjects.Keys))
		{
			if(level > mapObject.floorLevels)
			{
				Destroy(mapObject.subMapObjects[level].subMapObject);
				mapObject.subMapObjects.Remove(level);
			}
		}

		// Copies are parented to the base, so they take its position and rotation.
		GameObject prefabObject = BuilderObjects.instance.GetMapObjectPrefabByUID(mapObject.prefabTypeID).prefabObject;
		for(int level = 2; level <= mapObject.floorLevels; level++)
		{
			if(!mapObject.subMapObjects.ContainsKey(level))
			{
				GameObject floor = Instantiate(prefabObject) as GameObject;
				floor.name = passedObjectID.ToString();
				floor.transform.parent = mapObject.moTransform;
				// With floorHeight 3, level 2 sits at local y 3 and level 4 at local y 9.
				floor.transform.localPosition = new Vector3(0, floorHeight * (level - 1), 0);
				floor.transform.localRotation = Quaternion.identity;

				SubMapObject subMapObject = new SubMapObject();
				subMapObject.subMapObject = floor;
				subMapObject.subMapObjectTransform = floor.transform;
				subMapObject.mapObjectProperties = floor.GetComponent<MapObjectProperties>();
				subMapObject.level = level;
				mapObject.subMapObjects[level] = subMapObject;
			}
		}

		// This runs after every floor change, so a former top floor loses its roof parts and the
		// new top floor gains them.
		ApplyFloorProperties(mapObject);
		UpdateEditWindowFor(passedObjectID);
	}

	// The first floor shows its own parts, the top floor its roof, blocked without roof access
	void ApplyFloorProperties(MapObject passedMapObject)
	{
		foreach(SubMapObject subMapObject in passedMapObject.subMapObjects.Values)
		{
			if(subMapObject.mapObjectProperties != null)
			{
				bool isFirstFloor = subMapObject.level == 1;
				// On a one-floor object, level 1 is both first and top floor, so it shows
				// first-floor parts and the roof.
				bool isTopFloor = subMapObject.level == passedMapObject.floorLevels;
				subMapObject.mapObjectProperties.EnableFirstFloorOnlyObjects(isFirstFloor);
				subMapObject.mapObjectProperties.EnableFirstFloorExcludedObjects(!isFirstFloor);
				subMapObject.mapObjectProperties.EnableRoofOnlyObjects(isTopFloor);
				subMapObject.mapObjectProperties.EnableRoofBlockers(isTopFloor && !passedMapObject.hasRoofAccess);
			}
		}
	}

	void UpdateEditWindowFor(long passedObjectID)
	{
		// Refreshes only when the changed object is the selected one and both the manager and the
		// window exist.
		if(BuilderManager.instance != null && BuilderManager.instance.selectedObjectID == passedObjectID && BuilderEditWin.instance != null)
		{
			BuilderEditWin.instance.UpdateEditWindow();
		}
	}
}
