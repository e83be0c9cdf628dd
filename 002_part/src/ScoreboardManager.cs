/*
 * Builds the scoreboard from GameManager.players. Players in this game are split into team 1 and
 * everyone else, each list is sorted with GameManagerMenu.SortByKills, and each player becomes a
 * ScoreboardProfile keyed by player ID and by row position. The ally or enemy list UI is then
 * asked to redraw. In TDM and CTP both boards show, with the local player's team as the ally; in
 * other modes only the team 1 list is built and the enemy board is hidden.
 */
using UnityEngine;
using System.Collections.Generic; //for Lists 
using System;

public class ScoreboardManager : MonoBehaviour {
	public static ScoreboardManager instance;
	public UILabel allyTeamLabel;
	public UILabel enemyTeamLabel;
	public List<PlayerProfile> team1PlayersList = new List<PlayerProfile>();
	public List<PlayerProfile> team2PlayersList = new List<PlayerProfile>();
	public GameObject enemyScoreboard;
	public Color defaultButtonColor;
	public Color selfButtonColor;
	public Color clanMemberButtonColor;

	void Awake(){
		instance = this;
	}

	public void SetScoreboardTitles(){
		if(GameManager.currentGameMode==GameManager.GameModeTypes.TDM || GameManager.currentGameMode == GameManager.GameModeTypes.CTP){
			// In team modes the titles swap, so the ally label always names the local player's
			// team.
			if(GameManager.myTeamID==1){
				allyTeamLabel.text = GameManagerMenu.thisInstance.team1TitleMessage;
				enemyTeamLabel.text = GameManagerMenu.thisInstance.team2TitleMessage;
			}else{
				allyTeamLabel.text = GameManagerMenu.thisInstance.team2TitleMessage;
				enemyTeamLabel.text = GameManagerMenu.thisInstance.team1TitleMessage;
			}
		}else{
			// Only the ally title is set here; the enemy label keeps its old text while the enemy
			// board is hidden.
			allyTeamLabel.text = GameManagerMenu.thisInstance.team1TitleMessage;
		}
	}

	public void SetCurrentScoreboards()
	{
		SetScoreboardTitles();

		team1PlayersList.Clear();
		team2PlayersList.Clear();
		
		
		foreach (KeyValuePair<string, PlayerProfile> entry in GameManager.players)
		{
			if(entry.Value.isInThisGame==true){
				// Any teamID other than 1, including 0, goes into the team 2 list.
				if(entry.Value.teamID==1){
					team1PlayersList.Add(entry.Value);
				}else{
					team2PlayersList.Add(entry.Value);
				}
			}
		}

		team1PlayersList.Sort(GameManagerMenu.SortByKills);
		team2PlayersList.Sort(GameManagerMenu.SortByKills);
	
	
		// The dictionaries must be emptied before they are refilled, because Add throws on a
		// duplicate key.
		ScoreboardProfiles.instance.allyScoreboardProfilesByUserID.Clear();
		ScoreboardProfiles.instance.allyScoreboardProfilesByButtonID.Clear();
		
		ScoreboardProfiles.instance.enemyScoreboardProfilesByUserID.Clear();
		ScoreboardProfiles.instance.enemyScoreboardProfilesByButtonID.Clear();
		
		//clear all player score lists
		ScoreboardListAlly.instance.ClearList();
		ScoreboardListEnemy.instance.ClearList();

		//update player score lists
		if(GameManager.currentGameMode==GameManager.GameModeTypes.TDM || GameManager.currentGameMode == GameManager.GameModeTypes.CTP){
			// The local team's board is always filled first.
			if(GameManager.myTeamID==1){
				UpdateScoreboard(ref team1PlayersList,1,GameManager.myTeamID);
				UpdateScoreboard(ref team2PlayersList,2,GameManager.myTeamID);
			}else{
				UpdateScoreboard(ref team2PlayersList,2,GameManager.myTeamID);
				UpdateScoreboard(ref team1PlayersList,1,GameManager.myTeamID);
			}
			ShowEnemyScoreboard(true);
		}else{
			UpdateScoreboard(ref team1PlayersList,1,GameManager.myTeamID);
			ShowEnemyScoreboard(false);
		}
	}

	public void ShowEnemyScoreboard(bool showUIElement)
	{
		if(enemyScoreboard.activeSelf!=showUIElement){
			enemyScoreboard.SetActive(showUIElement);
		}
	}

	/// <summary>
	/// Rows are numbered from 0 in sorted order, so the third player by kills gets buttonID 2.
	/// isAllyTeam decides which pair of dictionaries and which list UI receive the rows.
	/// </summary>
	public void UpdateScoreboard(ref List<PlayerProfile> passedTeamPlayersList,int teamID,int myTeamID)
	{
		long scoreboardProfileButtonID = 0;
		bool isAllyTeam = false;
		if(teamID == myTeamID){
			isAllyTeam=true;
		}

		//update naming to into team profile lists
		foreach (PlayerProfile player in passedTeamPlayersList) 
		{
			ScoreboardProfile tempScoreboardProfile = new ScoreboardProfile();
			tempScoreboardProfile.buttonID = scoreboardProfileButtonID;
			tempScoreboardProfile.playerID = player.playerID;
			tempScoreboardProfile.displayName = ColorUtils.ReplaceSimpleName(player.playerName);
			tempScoreboardProfile.clanTag = player.playerClanTag;
			tempScoreboardProfile.rank = player.level;
			tempScoreboardProfile.kills = player.kills;
			tempScoreboardProfile.deaths = player.deaths;


			// The self colour takes priority over the clan colour. The clan colour applies only
			// when the local clan ID is non-empty and matches the player's.
			if(player.playerID==GameManager.yourPlayerID){
				tempScoreboardProfile.buttonColor = selfButtonColor;
			}else{
				if(GameManager.yourClanID!=string.Empty && player.playerClanID == GameManager.yourClanID){
					tempScoreboardProfile.buttonColor = clanMemberButtonColor;
				}else{
					tempScoreboardProfile.buttonColor = defaultButtonColor;
				}
			}
			
			
			if(isAllyTeam==true){
				// A playerID that appears twice in one team list would make Add throw.
				ScoreboardProfiles.instance.allyScoreboardProfilesByUserID.Add(player.playerID,tempScoreboardProfile);
				ScoreboardProfiles.instance.allyScoreboardProfilesByButtonID.Add(scoreboardProfileButtonID,tempScoreboardProfile);
			}else{
				ScoreboardProfiles.instance.enemyScoreboardProfilesByUserID.Add(player.playerID,tempScoreboardProfile);
				ScoreboardProfiles.instance.enemyScoreboardProfilesByButtonID.Add(scoreboardProfileButtonID,tempScoreboardProfile);
			}
			scoreboardProfileButtonID++;
		}
		//get team player scoreboard names from team profile lists
		if(isAllyTeam==true){
			ScoreboardListAlly.instance.GetScoreboardList();
		}else{
			ScoreboardListEnemy.instance.GetScoreboardList();
		}
	}
	
}
