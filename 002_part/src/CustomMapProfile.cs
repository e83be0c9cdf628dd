using UnityEngine;

/// <summary>
/// One stored custom map, as the MapsB record's fields give it.
/// </summary>
[System.Serializable]
public class CustomMapProfile {
	public long mapID;
	public string mapName = string.Empty;
	public string mapCreator = string.Empty;
	public int mapBuilderVer;
	public GameManager.GameModeTypes mapGameMode;
	public bool mapIsPublic;
	public System.DateTime mapCreationDate;
	public System.DateTime mapUpdateDate;
	public int mapUseCount;
}
