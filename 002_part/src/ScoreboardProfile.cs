/*
 * Serializable scoreboard row for one player, with identity, clan tag, rank, kills, deaths, row
 * color and the button ID it is indexed by.
 */
using UnityEngine;

[System.Serializable]
public class ScoreboardProfile {
	public string playerID = string.Empty;
	public string displayName = string.Empty;
	public string clanTag = string.Empty;
	public long buttonID;
	
	public int rank = 0;

	//Stats
	public int kills = 0;
	public int deaths = 0;
	
	public Color buttonColor;
}
