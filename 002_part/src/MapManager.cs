/*
 * Builds two static map registries when the component starts: an editor registry holding the map
 * builder entry and a game registry holding the playable online maps. Each profile is stored both
 * in a list, in creation order, and in a dictionary keyed by map ID, so callers can look maps up
 * by ID or by position. Start creates each profile first and then fills its game mode and max
 * player lists through the lookup methods, so a profile must be created before it is fetched. The
 * boolean on GetMapProfile and GetMapProfileByArrayID selects the editor registry when true and
 * the game registry otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

#region MapManager

public class MapManager : MonoBehaviour 
{
	/// <summary>
	/// These are static; Start clears the lists, so a second Start registers every profile once.
	/// The dictionaries keep the newest profile for each ID.
	/// </summary>
	static public Dictionary<string, MapProfile> mapProfiles = new Dictionary<string, MapProfile>();
	static public List<MapProfile> mapProfileList = new List<MapProfile>();
	
	/// <summary>
	/// The editor registry is kept apart from the game one, so the same ID could exist in both.
	/// Start puts only the map builder profile here.
	/// </summary>
	static public Dictionary<string, MapProfile> mapProfilesEdit = new Dictionary<string, MapProfile>();
	static public List<MapProfile> mapProfileListEdit = new List<MapProfile>();
    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    static public MapManager instance;
    /// <summary>
    /// These icons are copied into the profiles built in Start. A field left unassigned leaves that
    /// profile's mapSelectionIcon null.
    /// </summary>
    public Texture2D noImageSelectionIcon;
    public Texture2D mapBuilderSelectionIcon;
    public Texture2D customMapSelectionIcon;
    public Texture2D theDocksSelectionIcon;
	public Texture2D hillValleySelectionIcon;
    public Texture2D infestedMountainsSelectionIcon;
	public Texture2D manorSelectionIcon; 
	public Texture2D fireStationSelectionIcon; 
	public Texture2D streetsSelectionIcon; 
	public Texture2D policeStationSelectionIcon; 
    public Texture2D zombieCitySelectionIcon;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

	/// <summary>
	/// Runs after Awake, and it must have run on some MapManager before any lookup. Until then, ID
	/// lookups log and return null, and index lookups throw.
	/// </summary>
	void Start () 
	{ 
		string tempMapID = string.Empty;
		mapProfileList.Clear();
		mapProfileListEdit.Clear();

        #region MapBuilder
        tempMapID = "18";
        CreateMapProfileEdit(tempMapID, "Map Builder", "Editor_TeamDeathmatch", "Small", "TheDocks", mapBuilderSelectionIcon, 107);

        // Each fetch reads back the entry that the call above just created, so the ID must match.
        // A mismatch returns null, and the member access that follows then throws.
        GetMapProfileEdit(tempMapID).availableGameModesList.Add(GameManager.GameModeTypes.TDM);

        GetMapProfileEdit(tempMapID).availableMaxPlayersList.Add(1);
        GetMapProfileEdit(tempMapID).availableMaxPlayersList.Add(2);
        GetMapProfileEdit(tempMapID).availableMaxPlayersList.Add(3);
        GetMapProfileEdit(tempMapID).availableMaxPlayersList.Add(4);
        #endregion

        #region Online Maps
        // Game maps are added in this order, which fixes their list positions: index 0 is "17",
        // index 1 is "19", and so on through index 8, which is "11".
        tempMapID = "17";
        CreateMapProfile(tempMapID, "Zombie Mountains", "ZombieMountains", "Medium", "ScaryNight", infestedMountainsSelectionIcon, 111);

        GetMapProfile(tempMapID).availableGameModesList.Add(GameManager.GameModeTypes.SurvivalMMO);

        // Max player options keep the order in which they are added, so for "17" the list is 40,
        // 24, 32. Nothing here sorts them.
        GetMapProfile(tempMapID).availableMaxPlayersList.Add(40);
        GetMapProfile(tempMapID).availableMaxPlayersList.Add(24);
        GetMapProfile(tempMapID).availableMaxPlayersList.Add(32);

		//Custom
		tempMapID = "19";
		CreateMapProfile(tempMapID, "Custom Map", "Editor_TeamDeathmatch", "Small", "TheDocks", customMapSelectionIcon, 107);

		GetMapProfile(tempMapID).availableGameModesList.Add(GameManager.GameModeTypes.TDM);

		GetMapProfile(tempMapID).availableMaxPlayersList.Add(16);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(2);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(4);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(8);

		tempMapID = "15";
        CreateMapProfile(tempMapID, "The Streets", "Streets", "Small", "TheDocks", streetsSelectionIcon, 105);

		GetMapProfile(tempMapID).availableGameModesList.Add(GameManager.GameModeTypes.TDM);

		GetMapProfile(tempMapID).availableMaxPlayersList.Add(16);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(2);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(4);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(8);

		tempMapID = "12";
		CreateMapProfile(tempMapID, "The Fire Station", "FireStation", "Small", "TheDocks", fireStationSelectionIcon, 106);

		GetMapProfile(tempMapID).availableGameModesList.Add(GameManager.GameModeTypes.TDM);

		GetMapProfile(tempMapID).availableMaxPlayersList.Add(16);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(2);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(4);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(8);

		tempMapID = "10";
		CreateMapProfile(tempMapID, "Zombie City", "ZombieCity", "Large", "ScaryNight", zombieCitySelectionIcon, 111);

		GetMapProfile(tempMapID).availableGameModesList.Add(GameManager.GameModeTypes.SurvivalMMO);

		GetMapProfile(tempMapID).availableMaxPlayersList.Add(40);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(24);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(32);

		tempMapID = "13";
		CreateMapProfile(tempMapID, "Hill Valley", "HillValley", "Medium", "NightStalker", hillValleySelectionIcon, 110);

		GetMapProfile(tempMapID).availableGameModesList.Add(GameManager.GameModeTypes.CTP);

		GetMapProfile(tempMapID).availableMaxPlayersList.Add(32);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(8);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(16);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(24);

		tempMapID = "14";
		CreateMapProfile(tempMapID, "Zombie Manor", "Manor", "Medium", "ScaryHaunt", manorSelectionIcon, 104);

		GetMapProfile(tempMapID).availableGameModesList.Add(GameManager.GameModeTypes.COOPSurvivalMMO);

		GetMapProfile(tempMapID).availableMaxPlayersList.Add(4);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(1);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(2);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(3);

		tempMapID = "16";
		CreateMapProfile(tempMapID, "The Police Station", "PoliceStation", "Small", "TheDocks", policeStationSelectionIcon, 107);

		GetMapProfile(tempMapID).availableGameModesList.Add(GameManager.GameModeTypes.CTP);
		GetMapProfile(tempMapID).availableGameModesList.Add(GameManager.GameModeTypes.TDM);

		GetMapProfile(tempMapID).availableMaxPlayersList.Add(16);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(2);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(4);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(8);

		tempMapID = "11";
		CreateMapProfile(tempMapID, "The Docks", "Dockyard", "Small", "TheDocks", theDocksSelectionIcon, 106);

		GetMapProfile(tempMapID).availableGameModesList.Add(GameManager.GameModeTypes.TDM);
		GetMapProfile(tempMapID).availableGameModesList.Add(GameManager.GameModeTypes.CTP);

		GetMapProfile(tempMapID).availableMaxPlayersList.Add(16);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(2);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(4);
		GetMapProfile(tempMapID).availableMaxPlayersList.Add(8);

        #endregion
    }
	
    /// <summary>
    /// Creates a profile from the arguments and appends it to the game list and dictionary. The
    /// list always appends while the dictionary assignment replaces, so reusing an ID within one
    /// Start would leave two list entries for that ID.
    /// </summary>
    void CreateMapProfile(string passedMapID, string passedMapName, string passedSceneName, string passedMapSize, string passedSongName, Texture2D passedMapSelectionIcon, int passedMapVersionNumber)
    {
        MapProfile mapProfile = new MapProfile();
        mapProfile.mapID = passedMapID;
        mapProfile.mapVersionNumber = passedMapVersionNumber;
        mapProfile.mapName = passedMapName;
        mapProfile.sceneName = passedSceneName;
        mapProfile.mapSize = passedMapSize;
        mapProfile.songName = passedSongName;
        mapProfile.mapSelectionIcon = passedMapSelectionIcon;

        mapProfileList.Add(mapProfile);
        mapProfiles[passedMapID] = mapProfile;
	}
	
	/// <summary>
	/// Same as CreateMapProfile, but writes to the editor list and dictionary.
	/// </summary>
	void CreateMapProfileEdit(string passedMapID, string passedMapName, string passedSceneName, string passedMapSize, string passedSongName, Texture2D passedMapSelectionIcon, int passedMapVersionNumber)
    {
        MapProfile mapProfile = new MapProfile();
        mapProfile.mapID = passedMapID;
        mapProfile.mapVersionNumber = passedMapVersionNumber;
        mapProfile.mapName = passedMapName;
        mapProfile.sceneName = passedSceneName;
        mapProfile.mapSize = passedMapSize;
        mapProfile.songName = passedSongName;
        mapProfile.mapSelectionIcon = passedMapSelectionIcon;
        
        mapProfileListEdit.Add(mapProfile);
        mapProfilesEdit[passedMapID] = mapProfile;
    }

	/// <summary>
	/// Example: GetMapProfile("18") logs and returns null, because "18" exists only in the editor
	/// registry, while GetMapProfile("18", true) returns the map builder profile.
	/// </summary>
	static public MapProfile GetMapProfile(string passedMapID, bool passedIsCustomMap = false)
	{
		if(passedIsCustomMap == true)
		{
			return GetMapProfileEdit(passedMapID);
		}
		else
		{
			return GetMapProfileGame(passedMapID);
		}
	}

	/// <summary>
	/// The key is checked first, so a missing ID is logged and returns null instead of throwing.
	/// Callers must handle null.
	/// </summary>
	static public MapProfile GetMapProfileGame(string passedMapID)
	{
		if (!mapProfiles.ContainsKey(passedMapID))
		{
			Debug.Log("Error: The key '" + passedMapID + "' does not exit");
			return null;
		}
		return mapProfiles[passedMapID];
	}

	static public MapProfile GetMapProfileEdit(string passedMapID)
	{
		if (!mapProfilesEdit.ContainsKey(passedMapID))
		{
			Debug.Log("Error: The key '" + passedMapID + "' does not exit");
			return null;
		}
		return mapProfilesEdit[passedMapID];
	}

	/// <summary>
	/// A position-based lookup over the lists in creation order. The same flag selects the editor
	/// list when true.
	/// </summary>
	static public MapProfile GetMapProfileByArrayID(int passedMapID, bool passedIsCustomMap = false)
	{
		if(passedIsCustomMap == true)
		{
			return GetMapProfileEditByArrayID(passedMapID);
		}
		else
		{
			return GetMapProfileGameByArrayID(passedMapID);
		}
	}

	/// <summary>
	/// There is no bounds check: an index outside 0 to Count minus 1 throws
	/// ArgumentOutOfRangeException. With the maps added in Start, the valid game indexes are 0 to
	/// 8.
	/// </summary>
	static public MapProfile GetMapProfileGameByArrayID(int passedMapID)
	{
		return mapProfileList[passedMapID];
	}

	/// <summary>
	/// Start adds one editor profile, so only index 0 is valid after it runs.
	/// </summary>
	static public MapProfile GetMapProfileEditByArrayID(int passedMapID)
	{
		return mapProfileListEdit[passedMapID];
	}
}



/// <summary>
/// A data holder for one map. Fields the creator does not set keep these defaults.
/// </summary>
public class MapProfile
{
    public Texture2D mapSelectionIcon; 
	public int mapVersionNumber = 101;
	public string mapID = string.Empty;
    public string mapName = "New Map";
    public string sceneName = string.Empty;
    public string mapSize = string.Empty;
    public string songName = string.Empty;
	/// <summary>
	/// Both lists start empty and are filled by Start after the profile is created.
	/// </summary>
	public List<GameManager.GameModeTypes> availableGameModesList = new List<GameManager.GameModeTypes>();
	public List<int> availableMaxPlayersList = new List<int>();
}

#endregion
