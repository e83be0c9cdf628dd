/*
 * Builds a separate static map registry keyed by map display name rather than by a numeric ID,
 * holding three maps that each offer one or more game modes. Every profile gets the same max
 * player options, 24, 32, 48, 8 and 16, in that order. Its mapID is set to the display name, while
 * mapName and mapVersionNumber keep their MapProfile defaults. These static fields are distinct
 * from MapManager's even though the names match.
 */
using UnityEngine;   
using System.Collections.Generic;

#region MapManagerCustom

public class MapManagerCustom : MonoBehaviour 
{
	public Texture2D noImageSelectionIcon;
    public Texture2D theDocksSelectionIcon;
	public Texture2D hillValleySelectionIcon;
    public Texture2D infestedMountainsSelectionIcon;
	
	static public Dictionary<string, MapProfile> mapProfiles = new Dictionary<string, MapProfile>();
	static public List<MapProfile> mapProfileList = new List<MapProfile>();
	
	static public Dictionary<string, MapProfile> mapProfilesEdit = new Dictionary<string, MapProfile>();
	static public List<MapProfile> mapProfileListEdit = new List<MapProfile>();
    
    void Start () 
	{ 
		// Only the game list is cleared. Dictionary entries are replaced by key on a rerun, so
		// each name appears once in both.
		mapProfileList.Clear();
		// Each profile is created before GetMapProfile reads it back to add modes, so the lookup
		// name must match the first argument exactly.
		CreateMapProfile("Zombie Infested Mountains", "ZombieInfestedMountains", "Large", "ScaryNight", infestedMountainsSelectionIcon);
		GetMapProfile("Zombie Infested Mountains").availableGameModesList.Add(GameManager.GameModeTypes.SurvivalMMO);
		GetMapProfile("Zombie Infested Mountains").availableGameModesList.Add(GameManager.GameModeTypes.TDM);
		GetMapProfile("Zombie Infested Mountains").availableGameModesList.Add(GameManager.GameModeTypes.CTP);
		    
   		CreateMapProfile("The Docks", "Dockyard", "Small", "TheDocks", theDocksSelectionIcon);
		GetMapProfile("The Docks").availableGameModesList.Add(GameManager.GameModeTypes.TDM);
		GetMapProfile("The Docks").availableGameModesList.Add(GameManager.GameModeTypes.CTP);
		
		CreateMapProfile("Hill Valley", "HillValley", "Medium", "NightStalker", hillValleySelectionIcon);
		GetMapProfile("Hill Valley").availableGameModesList.Add(GameManager.GameModeTypes.CTP);
    }
    
    void CreateMapProfile(string passedMapName, string passedSceneName, string passedMapSize, string passedSongName, Texture2D passedMapSelectionIcon) 
	{
        MapProfile mapProfile = new MapProfile();
        mapProfile.mapID = passedMapName;
        mapProfile.sceneName = passedSceneName;
        mapProfile.mapSize = passedMapSize;
        mapProfile.songName = passedSongName;
        mapProfile.mapSelectionIcon = passedMapSelectionIcon;
		mapProfile.availableMaxPlayersList.Add(24);
        mapProfile.availableMaxPlayersList.Add(32);
        mapProfile.availableMaxPlayersList.Add(48);
		mapProfile.availableMaxPlayersList.Add(8);
        mapProfile.availableMaxPlayersList.Add(16);

        mapProfileList.Add(mapProfile);
        mapProfiles[passedMapName] = mapProfile;
    }
	
	/// <summary>
	/// A missing name is logged, but the dictionary is still indexed, which then throws
	/// KeyNotFoundException. A registered name is therefore required; unlike MapManager, this never
	/// returns null.
	/// </summary>
	static public MapProfile GetMapProfile(string passedMapName) 
	{		
        if (!mapProfiles.ContainsKey(passedMapName))
        {
            Debug.Log("Error: The key '" + passedMapName + "' does not exit");
        }
        return mapProfiles[passedMapName];
    }

    /// <summary>
    /// Writes to the editor list and dictionary with the same max player options as
    /// CreateMapProfile. Start adds nothing to the editor registry.
    /// </summary>
    void CreateMapProfileEdit(string passedMapName, string passedSceneName, string passedMapSize, string passedSongName, Texture2D passedMapSelectionIcon)
    {
        MapProfile mapProfile = new MapProfile();
        mapProfile.mapID = passedMapName;
        mapProfile.sceneName = passedSceneName;
        mapProfile.mapSize = passedMapSize;
        mapProfile.songName = passedSongName;
        mapProfile.mapSelectionIcon = passedMapSelectionIcon;
        mapProfile.availableMaxPlayersList.Add(24);
        mapProfile.availableMaxPlayersList.Add(32);
        mapProfile.availableMaxPlayersList.Add(48);
		mapProfile.availableMaxPlayersList.Add(8);
        mapProfile.availableMaxPlayersList.Add(16);

        mapProfileListEdit.Add(mapProfile);
        mapProfilesEdit[passedMapName] = mapProfile;
    }
	
	/// <summary>
	/// Follows the same lookup rule as GetMapProfile, but against the editor dictionary.
	/// </summary>
	static public MapProfile GetMapProfileEdit(string passedMapName) 
	{		
        if (!mapProfilesEdit.ContainsKey(passedMapName))
        {
            Debug.Log("Error: The key '" + passedMapName + "' does not exit");
        }
        return mapProfilesEdit[passedMapName];
    }
	
} 

#endregion
