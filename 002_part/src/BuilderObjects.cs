/*
 * Defines map object data and keeps a registry of placeable prefabs keyed by prefabTypeID.
 * MapObjectPrefab describes one prefab type as set in the inspector, and MapObject is one placed
 * instance with its GameObject, its sub-objects and flags named for name, position, rotation and
 * scale updates. SubMapObject is a child object that carries a level. BuilderObjects is a
 * singleton that fills its prefab dictionary from arrays handed in by BuilderObjectsCategory and
 * maps category labels to PrefabCategories.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class MapObjectPrefab
{
	public int prefabTypeID = 0;
	public string displayName = string.Empty;
	public string fileName = string.Empty;
	public GameObject prefabObject = null;
	public PrefabCategories category = PrefabCategories.Architecture;
	public bool isLockedByDefault = true;
}

public class MapObject

{
	public long objectID = 0;
	public int prefabTypeID = 0;
	public string objectName = string.Empty;
	public int floorLevels = 1;
	public PrefabCategories category = PrefabCategories.Architecture;
	public bool isLocked = false;
	public Dictionary<int, SubMapObject> subMapObjects = new Dictionary<int, SubMapObject>();
	public bool hasRoofAccess = true;

	public MapObjectProperties mapObjectProperties = null;

	/// <summary>
	/// Both may be null; BuilderManager checks moGameObject before selecting and moTransform before
	/// destroying.
	/// </summary>
	public GameObject moGameObject = null;
	public Transform moTransform = null;

	public bool sendUpdateName = false;
	public bool sendUpdatePosition = false;
	public bool sendUpdateRotation = false;
	public bool sendUpdateScale = false;
}

public class SubMapObject
{
	public GameObject subMapObject = null;
	public Transform subMapObjectTransform = null;
	public MapObjectProperties mapObjectProperties = null;
	public int level = 1;
}

public class BuilderObjects : MonoBehaviour
{
	public static BuilderObjects instance;

	public Dictionary<int, MapObjectPrefab> mapObjectPrefabsDictionary = new Dictionary<int, MapObjectPrefab>();

	public Dictionary<string, PrefabCategories> objectCategoryByLabels = new Dictionary<string, PrefabCategories>();

	void Awake()
	{
		instance = this;


		// Labels must match exactly, including case; note that "Terrain" maps to
		// PrefabCategories.Terrains.
		objectCategoryByLabels["Architecture"] = PrefabCategories.Architecture;
		objectCategoryByLabels["Game Logic"] = PrefabCategories.GameLogic;
		objectCategoryByLabels["Storage"] = PrefabCategories.Storage;
		objectCategoryByLabels["Terrain"] = PrefabCategories.Terrains;
		objectCategoryByLabels["Decorations"] = PrefabCategories.Decorations;
	}
	
	
	void OnDestroy()
	{
		instance = null;
	}


    /// <summary>
    /// Returns null when the dictionary is missing or the ID is not registered, so callers must
    /// check the result.
    /// </summary>
    public MapObjectPrefab GetMapObjectPrefabByUID(int prefabTypeID)
    {
        if (mapObjectPrefabsDictionary == null)
		{
			return null;
		}

        if (!mapObjectPrefabsDictionary.ContainsKey(prefabTypeID))
		{
			return null;
		}

        return mapObjectPrefabsDictionary[prefabTypeID];
    }

    /// <summary>
    /// The first prefab registered for an ID is kept, and later entries with the same prefabTypeID
    /// are skipped instead of making Dictionary.Add throw; a null array or a null element throws.
    /// </summary>
    public void AddObjectArrayToObjectDictionary(MapObjectPrefab[] passedGOArray)
    {
		for(int i=0; i<passedGOArray.Length;i++)
		{
			if(!mapObjectPrefabsDictionary.ContainsKey(passedGOArray[i].prefabTypeID))
			{
	        	mapObjectPrefabsDictionary.Add(passedGOArray[i].prefabTypeID, passedGOArray[i]);
			}
		}
    }

}
