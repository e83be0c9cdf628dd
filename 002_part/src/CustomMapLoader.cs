using System.Collections.Generic;
using UnityEngine;
using PlayerIOClient;

/// <summary>
/// The builder's map loader: lists the player's own maps from BigDB for MapWin, and saves the
/// current map through GameManager.
/// </summary>
public class CustomMapLoader : MonoBehaviour
{
	public static CustomMapLoader instance;

	public Dictionary<long, CustomMapProfile> customMapProfiles = new Dictionary<long, CustomMapProfile>();

	private void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	/// <summary>
	/// Own maps are matched by the player's ID as both the start and end of the creator index range.
	/// </summary>
	public void RequestLoadEdittableMapsList()
	{
		if (GameManager.instance != null && MapWin.instance != null)
		{
			GameManager.instance.pioCurrentLoginClient.BigDB.LoadRange("MapsB", "UIndex", null, GameManager.yourPlayerID, GameManager.yourPlayerID, 100, delegate(DatabaseObject[] resultArray)
			{
				customMapProfiles.Clear();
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
						customMapProfiles[newMapProfile.mapID] = newMapProfile;
					}
				}

				if (MapWin.instance != null)
				{
					MapWin.instance.UpdateEdittableMapsListDisplay();
				}
			}, delegate(PlayerIOError error)
			{
				Debug.Log("failed = " + error);
			});
		}
	}

	public void RequestBuilderSaveMap(long passedMapID)
	{
		CustomMapProfile currentMapProfile = BuilderManager.instance.currentMapProfile;
		GameManager.instance.SaveMap(passedMapID, currentMapProfile.mapName, currentMapProfile.mapGameMode, currentMapProfile.mapBuilderVer, currentMapProfile.mapIsPublic);
	}
}
