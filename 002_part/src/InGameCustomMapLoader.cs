/*
 * Loads custom maps from the PlayerIO BigDB table "MapsB" for the in-game map window. On Start it
 * fills customMapProfiles, keyed by map ID, with the player's own maps and with public maps, and
 * asks InGameMapWin to rebuild its buttons from that dictionary. InGameLoadMap later fetches one
 * map record by ID, rebuilds its objects through BuilderActions and switches the display to
 * Deploy. The static instance is set in Awake and cleared in OnDestroy, so callers can test it
 * against null.
 */
using System.Collections.Generic;
using UnityEngine;
using PlayerIOClient;

public class InGameCustomMapLoader : MonoBehaviour
{
	public static InGameCustomMapLoader instance;
	public GameObject ParentToDelete;

	private void Awake()
	{	
		instance = this;
	}

	void OnDestroy() 
	{	
		instance = null;
	}
		
	//Map 
	public Dictionary<long, CustomMapProfile> customMapProfiles = new Dictionary<long, CustomMapProfile>();

	void Start()
	{
		RequestLoadPlayableMapsList();
	}

	public void RequestSetMap()
	{
		GameManager.instance.SetMap(InGameMapWin.instance.selectedMapID);
	}

	public void InGameLoadMap(long passedMapID)
	{
		if (GameManager.instance != null)
		{
			// The load is asynchronous: everything below runs in the callback once the record
			// arrives, and a null record only logs.
			GameManager.instance.pioCurrentLoginClient.BigDB.Load("MapsB", passedMapID.ToString(), delegate(DatabaseObject result)
			{
				if (result != null)
				{
					DatabaseArray sendObjects = result.GetArray("O");

					for(int i = 0; i < sendObjects.Count; i++)
					{	
						DatabaseObject sendObject = sendObjects.GetObject(i);
											
						MapObject newMapObject = new MapObject();
											
						newMapObject.objectID = sendObject.GetLong("I");
						newMapObject.prefabTypeID = sendObject.GetInt("T");
						newMapObject.objectName = sendObject.GetString("N");
						newMapObject.isLocked = sendObject.GetBool("L");
						if (sendObject.Contains("R")) 
						{ 
							newMapObject.hasRoofAccess = sendObject.GetBool("R"); 
						}
												
						// Records without an "S" field get one floor level, and records without
						// "R" leave hasRoofAccess at the MapObject default.
						int sendSetFloorLevels = 1;
						if (sendObject.Contains("S")) 
						{ 
							sendSetFloorLevels = sendObject.GetInt("S"); 
						}
						newMapObject.floorLevels = sendSetFloorLevels;
						
						BuilderActions.instance.AddMapObject(newMapObject.objectID, newMapObject.objectName, newMapObject.prefabTypeID, newMapObject.isLocked, newMapObject.floorLevels, newMapObject.hasRoofAccess, sendObject.GetFloat("X"), sendObject.GetFloat("Y"), sendObject.GetFloat("Z"), sendObject.GetFloat("V"));
					}

					// Batching, the switch to Deploy and destroying ParentToDelete happen only
					// after every object has been added.
					if (StaticBatcher.instance != null)
					{
						StaticBatcher.instance.BatchObjects();
					}
			
					GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.Deploy;
					
					Destroy(ParentToDelete);
				}
				else
				{
					Debug.Log("No Maps yet");
				}
			});	
		}
	}

	public void RequestLoadPlayableMapsList()
	{
		if (GameManager.instance != null && InGameMapWin.instance != null)
		{
			if (GameManager.isLoggedInAsGuest == false) 
			{
				// Guests skip this query. For other players it reads up to 100 records from the
				// "UIndex" index whose value equals the player's ID, and keeps only those that
				// pass BuilderUtils.MeetsBuilderVersion.
				GameManager.instance.pioCurrentLoginClient.BigDB.LoadRange("MapsB", "UIndex", null, GameManager.yourPlayerID, GameManager.yourPlayerID, 100, delegate(DatabaseObject[] resultArray)
				{
					if (resultArray != null) 
					{	
						foreach(DatabaseObject db in resultArray)
						{
							if (BuilderUtils.MeetsBuilderVersion(db.GetInt("V")) == true)
							{
								CustomMapProfile newMapProfile = new CustomMapProfile();
								newMapProfile.mapID = db.GetLong("I");
								newMapProfile.mapName = db.GetString("N");
								newMapProfile.mapCreator = db.GetString("U");
								newMapProfile.mapBuilderVer = db.GetInt("V");
								newMapProfile.mapGameMode = (GameManager.GameModeTypes)db.GetInt("M");
								newMapProfile.mapIsPublic = db.GetBool("P");
								newMapProfile.mapCreationDate = db.GetDateTime("D");
								newMapProfile.mapUpdateDate = db.GetDateTime("E");
								newMapProfile.mapUseCount = db.GetInt("C");
								// Assigning by key rather than with Add means a map seen twice
								// replaces its earlier profile instead of throwing.
								customMapProfiles[newMapProfile.mapID] = newMapProfile;
							}
						}
						
						if (InGameMapWin.instance != null)
						{
							InGameMapWin.instance.UpdateEdittableMapsListDisplay();
						}
					}
				}, delegate(PlayerIOError error)
				{
					Debug.Log("failed = " + error);
				});
			}

			// This query also runs for guests, and it is issued without waiting for the query
			// above, so the two callbacks may finish in either order.
			GameManager.instance.pioCurrentLoginClient.BigDB.LoadRange("MapsB", "CIndex", null, null, null, 20, delegate(DatabaseObject[] resultArray)
			{
				if (resultArray != null) 
				{	
					foreach(DatabaseObject db in resultArray)
					{
						// Maps already stored are skipped. This covers the player's own maps only
						// if their query has already returned; otherwise the own-maps callback
						// later overwrites the entry by key.
						if (!customMapProfiles.ContainsKey(db.GetLong("I")))
						{
							// A public map is kept only if its name differs from "New Map", its
							// use count is at least 2 (a count of 1 is rejected) and it meets the
							// builder version.
							if (db.GetString("N") != "New Map" && db.GetInt("C") > 1 && BuilderUtils.MeetsBuilderVersion(db.GetInt("V")) == true && db.GetBool("P") == true)
							{
								CustomMapProfile newMapProfile = new CustomMapProfile();
								newMapProfile.mapID = db.GetLong("I");
								newMapProfile.mapName = db.GetString("N");
								newMapProfile.mapCreator = db.GetString("U");
								newMapProfile.mapBuilderVer = db.GetInt("V");
								newMapProfile.mapGameMode = (GameManager.GameModeTypes)db.GetInt("M");
								newMapProfile.mapIsPublic = db.GetBool("P");
								newMapProfile.mapCreationDate = db.GetDateTime("D");
								newMapProfile.mapUpdateDate = db.GetDateTime("E");
								newMapProfile.mapUseCount = db.GetInt("C");
								customMapProfiles[newMapProfile.mapID] = newMapProfile;
							}
						}
						
						if (InGameMapWin.instance != null)
						{
							InGameMapWin.instance.UpdateEdittableMapsListDisplay();
						}
					}
				}
			}, delegate(PlayerIOError error)
			{
				Debug.Log("failed = " + error);
			});
		}
	}
}
