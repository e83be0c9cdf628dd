/*
 * Draws the window contents for the multiplayer menu: choosing a map, setting server options and
 * creating a room, the end-of-round and win scoreboards, the deploy/resume screen, exit
 * confirmation and a clan profile. Each method takes a window id and ends with GUI.DragWindow. The
 * screens share state through fields: displayScreenType decides which screen shows next, the
 * selected*ListID fields index into the current map profile's lists, and
 * team1PlayersList/team2PlayersList are rebuilt on every GUI pass. ServerCreatorMaps' Next button
 * must run before ServerCreatorOptions, because it sets selectedMapID and selectedSceneName and
 * resets the mode and player-count indices that the options screen reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ChartboostSDK;

public partial class GameManagerMenu : MonoBehaviour {
	
	/// <summary>
	/// Serves both the builder and the regular map screen. Each label and button indexes
	/// mapProfiles with selectedMapProfileListID, so the chosen list must be non-empty and the
	/// index must be in range for it.
	/// </summary>
	private void ServerCreatorMaps(int id) {
		
		if(displayScreenType == DisplayScreenTypes.BuilderServerCreatorMaps) {
			// Worked out again on every GUI pass from the screen type, so it always matches
			// whichever of the two map screens is showing.
			viewingMyServer = true;
		}
		else {
			viewingMyServer = false;
		}
		// the builder's maps are the edit list
		List<MapProfile> mapProfiles = viewingMyServer ? MapManager.mapProfileListEdit : MapManager.mapProfileList;
		
		GobalTopButtonsNavigation();
		
		GUI.skin = createServerGuiSkin;
		
		GUILayout.BeginVertical();
		
		GUILayout.BeginHorizontal();
		// Back goes to the list screen that matches the current mode: the builder list from the
		// builder screen, otherwise the server list.
		if(GUILayout.Button(Localization.Get("Back"), GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight))) {
			//Go Back to previous Screen
			if(displayScreenType == DisplayScreenTypes.BuilderServerCreatorMaps) {
				displayScreenType = DisplayScreenTypes.BuilderServerList;
			}
			else {
				displayScreenType = DisplayScreenTypes.ServerList;
			}
		}
		
		GUILayout.Space(10);
		// Next copies the current profile's map id and scene name into fields for the options
		// screen and the scene load. mapNameToDownload is given the mapID, not mapName.
		if(GUILayout.Button(Localization.Get("Next"), GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight))) {
			selectedMapID = mapProfiles[selectedMapProfileListID].mapID;
			
			GameManager.mapNameToDownload = mapProfiles[selectedMapProfileListID].mapID;
			
			selectedSceneName = mapProfiles[selectedMapProfileListID].sceneName;
			
			//Go to the server options Screen
			if(displayScreenType == DisplayScreenTypes.BuilderServerCreatorMaps) {
				// The builder flow stays in builder screens, so the options screen later knows to
				// load the map as an editor server.
				displayScreenType = DisplayScreenTypes.BuilderServerCreatorOptions;
			}
			else {
				displayScreenType = DisplayScreenTypes.ServerCreatorOptions;
			}
			
			//Default to first game mode on list
			selectedGameModeListID = 0;
			
			//Default to first max players mode on list
			selectedMaxPlayersListID = 0;
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		
			// The arrows appear only when there is more than one map. With a single map, the index
			// stays at whatever value it already has.
			if(mapProfiles.Count > 1) {
				//Previous Map Selection
				if(GUILayout.Button("<", GUILayout.Width(80), GUILayout.Height(globalButtonHeight))) {
					selectedMapProfileListID--;
					// Wraps backwards. With 3 maps, index 0 minus 1 gives -1, which becomes
					// Count-1 = 2.
					if(selectedMapProfileListID < 0) {
						selectedMapProfileListID = mapProfiles.Count-1;
					}
				}
			}
			
			GUILayout.BeginVertical();
			
				GUILayout.Label("Map: "+mapProfiles[selectedMapProfileListID].mapName + " [ "+ mapProfiles[selectedMapProfileListID].mapSize +" ]");
				
				string modeString = "Modes: ";
				// GameModeStringTypes is indexed by the enum's integer value, so its order must
				// match GameModeTypes.
				foreach(GameManager.GameModeTypes gameModeItem in mapProfiles[selectedMapProfileListID].availableGameModesList) {
					modeString = modeString + "[ "+GameManager.GameModeStringTypes[(int)gameModeItem] + " ] ";
				}
				
				GUILayout.Label( modeString );
			GUILayout.EndVertical();
			
			if(mapProfiles.Count > 1) {
				//Next Map Selection
				if(GUILayout.Button(">", GUILayout.Width(80), GUILayout.Height(globalButtonHeight))) {
					selectedMapProfileListID++;
					// Wraps forwards. With 3 maps, index 2 plus 1 gives 3, which is greater than
					// 2, so it resets to 0.
					if(selectedMapProfileListID > mapProfiles.Count-1) {
						selectedMapProfileListID = 0;
					}
				}
			}
		GUILayout.EndHorizontal();
		
		// Drawn at a fixed Rect, outside the layout. Its y is 320 - globalButtonHeight - 172, so a
		// globalButtonHeight of 50 places it at y = 98.
		GUI.DrawTexture(new Rect(5,320-globalButtonHeight-12-10-150,470,185), mapProfiles[selectedMapProfileListID].mapSelectionIcon);
		
		GUILayout.EndVertical();
		
		// Called last so the controls drawn above get input before the whole window becomes a drag
		// handle.
		GUI.DragWindow ();
	}
	
	/// <summary>
	/// Configures the room and starts loading the map. checkIfIsEditor is true only on the builder
	/// screen and is passed as the second argument to every MapManager profile lookup.
	/// </summary>
	private void ServerCreatorOptions(int id) {
		
		GobalTopButtonsNavigation();
		
		GUI.skin = createServerGuiSkin;
		
		bool checkIfIsEditor = false;
		if(displayScreenType == DisplayScreenTypes.BuilderServerCreatorOptions) {
			checkIfIsEditor = true;
		}
		
		GUILayout.BeginHorizontal();
		// From the builder options, Back skips the map screen and goes to the builder server list.
		// The regular flow returns to ServerCreatorMaps.
		if(GUILayout.Button(Localization.Get("Back"), GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight))) {
			//Go Back to previous Screen
			if(displayScreenType == DisplayScreenTypes.BuilderServerCreatorOptions) {
				displayScreenType = DisplayScreenTypes.BuilderServerList;
			}
			else {
				displayScreenType = DisplayScreenTypes.ServerCreatorMaps;
			}
		}
		
		GUILayout.Space(10);
		// Create looks up the profile by selectedMapID. The mode and player-count pickers below
		// look it up by list position (GetMapProfileByArrayID), so both keys must point to the
		// same map.
		if(GUILayout.Button(Localization.Get("Create"), GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight))) {
			selectedGameMode = MapManager.GetMapProfile(selectedMapID,checkIfIsEditor).availableGameModesList[selectedGameModeListID];
			
			maxPlayersToSend = MapManager.GetMapProfile(selectedMapID,checkIfIsEditor).availableMaxPlayersList[selectedMaxPlayersListID];
			
			// Cleared first so that keys left from an earlier Create do not carry over into this
			// room's data.
			roomDataToSend.Clear();
			
			// For a clan server, the player count picked below is ignored and MaxPlayers is fixed
			// at "8".
			if(viewingIsClanServer == true) {
				//Clan Servers will always have 8 players per room
				roomDataToSend["MaxPlayers"] = "8";
			}
			else {
				roomDataToSend["MaxPlayers"] = maxPlayersToSend.ToString();
			}
			
			roomDataToSend["MapID"] = selectedMapID;
			roomDataToSend["MapVersionNumber"] = MapManager.GetMapProfile(selectedMapID,checkIfIsEditor).mapVersionNumber.ToString();
			roomDataToSend["MapName"] = MapManager.GetMapProfile(selectedMapID,checkIfIsEditor).mapName;
			roomDataToSend["ServerName"] = roomNameToSend;
			// Sent as the enum's integer value, so a mode whose value is 2 is sent as "2".
			roomDataToSend["GameMode"] = ((int)selectedGameMode).ToString();
			roomDataToSend["ServerCreator"] = string.Empty;
			roomDataToSend["CurrentPing"] = string.Empty;
			roomDataToSend["MaxPlayersPerRoom"] = "8";
			// bool.ToString gives "True" or "False".
			roomDataToSend["BelongsToCreatorsClan"] = belongsToCreatorsClan.ToString();
			
			roomDataToSend["BelongsToClanID"] = "YES";
			roomDataToSend["BelongsToClanName"] = "YES";
			roomDataToSend["BelongsToClanTag"] = "YES";
			
			// isEditorServer is set before the load starts, and the scene name is passed with a
			// different tag for editor and regular loads.
			if(displayScreenType == DisplayScreenTypes.BuilderServerCreatorOptions) {
				GameManager.isEditorServer = true;
				assetBundleSceneLoader.LoadScene(selectedSceneName, "EditorLoaded");
			}
			else {
				GameManager.isEditorServer = false;
				assetBundleSceneLoader.LoadScene(selectedSceneName, "SceneLoaded");
			}
			
			GameManager.currentGameMode = selectedGameMode;
			loginTitleMessage = "Loading";
			// Once Create is pressed, the menu moves to the loading screen, so this window stops
			// drawing.
			displayScreenType = DisplayScreenTypes.LoadingMapProcessingScreen;
		}
		GUILayout.EndHorizontal();
		
		GUILayout.Label("Server Name:");
		
		GUI.SetNextControlName("serverNameInputField");
		// Input is capped at 14 characters. It is copied to roomNameToSend on every pass, so
		// Create uses the text as it stood on the previous pass, since Create is drawn above the
		// field.
		serverNameInputField = GUILayout.TextField(serverNameInputField, 14);
		roomNameToSend = serverNameInputField;
		
		GUILayout.Space(5);
		
		GUILayout.BeginHorizontal(GUILayout.Width(270));
			// The toggle's own content is a check image, chosen from the current value. The value
			// is sent as BelongsToCreatorsClan when the room is created.
			belongsToCreatorsClan = GUILayout.Toggle(belongsToCreatorsClan, (belongsToCreatorsClan) ? checkOn : checkOff);
			GUILayout.BeginVertical();
				GUILayout.Label("Server Belongs to my Clan");
				GUILayout.Label("Moderators can Kick, Admins can Ban");
			GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		
		GUILayout.Space(5);
		
		GUILayout.BeginHorizontal();
		
		// The mode arrows appear only if the map offers more than one mode.
		if(MapManager.GetMapProfileByArrayID(selectedMapProfileListID,checkIfIsEditor).availableGameModesList.Count > 1) {
			//Previous Game Mode Selection
			if(GUILayout.Button("<", GUILayout.Width(80), GUILayout.Height(globalButtonHeight))) {
				selectedGameModeListID--;
				// Wraps to the last mode. With 4 modes, -1 becomes 3.
				if(selectedGameModeListID < 0) {
					selectedGameModeListID = MapManager.GetMapProfileByArrayID(selectedMapProfileListID,checkIfIsEditor).availableGameModesList.Count-1;
				}
			}
		}
			
		GUILayout.Space(15);
		GUILayout.BeginVertical();
		
			GUILayout.Label("Mode:");
			// The selected mode is translated to its display name through the same enum-to-integer
			// index used on the map screen.
			GUILayout.Label(GameManager.GameModeStringTypes[(int)MapManager.GetMapProfileByArrayID(selectedMapProfileListID,checkIfIsEditor).availableGameModesList[selectedGameModeListID]]);
		GUILayout.EndVertical();
			
		if(MapManager.GetMapProfileByArrayID(selectedMapProfileListID,checkIfIsEditor).availableGameModesList.Count > 1) {
			//Next Game Mode Selection
			if(GUILayout.Button(">", GUILayout.Width(80), GUILayout.Height(globalButtonHeight))) {
				selectedGameModeListID++;
				// Past the last mode, wraps back to 0.
				if(selectedGameModeListID > (MapManager.GetMapProfileByArrayID(selectedMapProfileListID,checkIfIsEditor).availableGameModesList.Count-1)) {
					selectedGameModeListID = 0;
				}
			}
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.Space(15);
		
		GUILayout.BeginHorizontal();
		
			//Previous Max Players Selection
			if(GUILayout.Button("<", GUILayout.Width(80), GUILayout.Height(globalButtonHeight))) {
				selectedMaxPlayersListID--;
				if(selectedMaxPlayersListID < 0) {
					selectedMaxPlayersListID = MapManager.GetMapProfileByArrayID(selectedMapProfileListID,checkIfIsEditor).availableMaxPlayersList.Count-1;
				}
			}
			
		GUILayout.BeginVertical();
		
			GUILayout.Label("Max Players:");
			// selectedMaxPlayersListID was reset to 0 by the map screen's Next, so the first value
			// in the list shows at first.
			GUILayout.Label(MapManager.GetMapProfileByArrayID(selectedMapProfileListID,checkIfIsEditor).availableMaxPlayersList[selectedMaxPlayersListID].ToString());
		GUILayout.EndVertical();
			
			//Next Max Players Selection
			if(GUILayout.Button(">", GUILayout.Width(80), GUILayout.Height(globalButtonHeight))) {
				selectedMaxPlayersListID++;
				if(selectedMaxPlayersListID > (MapManager.GetMapProfileByArrayID(selectedMapProfileListID,checkIfIsEditor).availableMaxPlayersList.Count-1)) {
					selectedMaxPlayersListID = 0;
				}
			}
		
		GUILayout.EndHorizontal();
		
		GUI.DragWindow();
	}
	
	/// <summary>
	/// Shows the round-end scoreboard with a ready button. viewingIsClanMemberList is set to true
	/// here and to false in Deploy.
	/// </summary>
	private void FinalScoreboard(int id) {
		
		viewingIsClanMemberList = true;
		
		finalScoreboardPosition = GUILayout.BeginScrollView(finalScoreboardPosition, false, false, GUILayout.Height(globalScrollableAreaHeight) );
		
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();
		
		if(GUILayout.Button("READY FOR NEXT ROUND", GUILayout.Width(470), GUILayout.Height(globalActionButtonHeight))) {
			gameManager.ReadyForNextRound();
		}
		
		// The lists are fields reused on every GUI pass. Without clearing them, each repaint would
		// add every player again.
		team1PlayersList.Clear();
		team2PlayersList.Clear();
		
		//This sorts the scoreboard by Team, KILLS, and Not In This Game
		foreach (KeyValuePair<string, PlayerProfile> kvp in GameManager.players) {
			// Players with teamID 1 go to team1. Any other team id goes to team2. Players whose
			// isInThisGame is false are left out of both lists.
			if(kvp.Value.teamID == 1 && kvp.Value.isInThisGame == true) {
				team1PlayersList.Add(kvp.Value);
			}
			else if(kvp.Value.isInThisGame == true) {
				team2PlayersList.Add(kvp.Value);
			}
		}
		
		//Sort Scoreboard by Kills
		team1PlayersList.Sort(SortByKills);
		team2PlayersList.Sort(SortByKills);
		
		GUILayout.BeginHorizontal();
		
		// Only TDM and CTP show two columns, with the local player's team first. In every other
		// mode, only team1PlayersList is drawn.
		if(GameManager.currentGameMode == GameManager.GameModeTypes.TDM || GameManager.currentGameMode == GameManager.GameModeTypes.CTP) {
			if(GameManager.myTeamID == 1) {
				ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
				ScoreboardList(team2PlayersList, team2TitleMessage, 2, GameManager.myTeamID);
			}
			else {
				ScoreboardList(team2PlayersList, team2TitleMessage, 2, GameManager.myTeamID);
				ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
			}
		}
		else {
			ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		
		GUILayout.EndScrollView();
		
		GUI.DragWindow ();
	}
	
	/// <summary>
	/// Shows the quit confirmation.
	/// </summary>
	private void ExitConfirm(int id) {
		
		GobalTopButtonsNavigation();
		
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();
		
			GUILayout.Space(5);
			GUILayout.Label ("Are you sure you want to close the game?");
			GUILayout.Space(5);
				
			GUILayout.Label ("(This force closes the game, instead of background pausing in memory)");
			GUILayout.Space(5);
				
			if(GUILayout.Button ("YES - DISCONNECT AND FORCE CLOSE GAME", GUILayout.Width(470), GUILayout.Height(globalActionButtonHeight)) ) {
				
				// This button does not quit here. It sets forceCloseAfterAd and asks Chartboost to
				// show an interstitial at the Quit location.
				forceCloseAfterAd = true;
				
				//Show Full Screen ad before closing
				Chartboost.showInterstitial(CBLocation.Quit);
			}
			
			// The no-ad exit appears only for the premium version or when ads are disabled, and it
			// calls Application.Quit directly.
			if(GameManager._thisVersionIsPremium == true || GameManager.instance.disableAds == true) {
				GUILayout.Space(5);
				GUILayout.Label ("Optional (Close without showing Ad):");
				GUILayout.Space(5);
				if(GUILayout.Button ("YES - NO AD AND FORCE CLOSE GAME", GUILayout.Width(470), GUILayout.Height(globalActionButtonHeight)) ) {
					Application.Quit ();
				}
			}
			
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		
		GUI.DragWindow ();
	}
	
	/// <summary>
	/// Shows the mission-complete message above the same team scoreboard that FinalScoreboard
	/// draws.
	/// </summary>
	private void WinScreen(int id) {
		
		viewingIsClanMemberList = true;
		
		finalScoreboardPosition = GUILayout.BeginScrollView(finalScoreboardPosition, false, false, GUILayout.Height(globalScrollableAreaHeight) );
		
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();
		
		GUILayout.Label("Congratulations you completed the mission!");
		
		// Switches to Deploy and clears showingFinalScoreboard, so the final scoreboard is not
		// shown again.
		if(GUILayout.Button("GO TO DEPLOY", GUILayout.Width(470), GUILayout.Height(globalActionButtonHeight))) {
			displayScreenType = DisplayScreenTypes.Deploy;
			gameManager.showingFinalScoreboard = false;
		}
		
		team1PlayersList.Clear();
		team2PlayersList.Clear();
		
		//This sorts the scoreboard by Team, KILLS, and Not In This Game
		foreach (KeyValuePair<string, PlayerProfile> kvp in GameManager.players) {
			if(kvp.Value.teamID == 1 && kvp.Value.isInThisGame == true) {
				team1PlayersList.Add(kvp.Value);
			}
			else if(kvp.Value.isInThisGame == true) {
				team2PlayersList.Add(kvp.Value);
			}
		}
		
		//Sort Scoreboard by Kills
		team1PlayersList.Sort(SortByKills);
		team2PlayersList.Sort(SortByKills);
		
		GUILayout.BeginHorizontal();
		
		if(GameManager.currentGameMode == GameManager.GameModeTypes.TDM || GameManager.currentGameMode == GameManager.GameModeTypes.CTP) {
			if(GameManager.myTeamID == 1) {
				ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
				ScoreboardList(team2PlayersList, team2TitleMessage, 2, GameManager.myTeamID);
			}
			else {
				ScoreboardList(team2PlayersList, team2TitleMessage, 2, GameManager.myTeamID);
				ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
			}
		}
		else {
			ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		
		GUILayout.EndScrollView();
		
		GUI.DragWindow ();
	}
	
	/// <summary>
	/// Shows the spawn or resume controls, menu shortcuts, admin and full-screen buttons, and the
	/// live scoreboard.
	/// </summary>
	private void Deploy(int id) {
		
		GobalTopButtonsNavigation();
		
		viewingIsClanMemberList = false;
		
		deployListPosition = GUILayout.BeginScrollView(deployListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight) );
			
			GUILayout.BeginHorizontal();
			
			if(gameManager.playerIsAlive == false) {
				
				string deployText;
				if(GameManager.allowedToSpawn) {
					deployText = "DEPLOY NOW";
				}
				else {
					// Rounds the remaining time up to whole seconds for display. spawnTimeLeft 2.4
					// gives (int)2.4+1 = 3, and 0.3 gives 1.
					deployText = "DEPLOY IN "+((int)GameManager.spawnTimeLeft+1)+" SECONDS";
				}
				
				if(GUILayout.Button(deployText, GUILayout.Width(470), GUILayout.Height(globalActionButtonHeight))) {
					// A press before spawning is allowed does nothing, and the button just keeps
					// counting down.
					if(GameManager.allowedToSpawn == true) {
						
						// The soldier vehicle type is sent only on non-editor servers when no
						// InGameMapWin instance exists.
						if(GameManager.isEditorServer == false && InGameMapWin.instance == null) {
							gameManager.SendMessage("SetVehicleType", VehicleManager.VehicleTypes.Soldier );
						}
							
						displayScreenType = DisplayScreenTypes.None;
						// The screen is set to None in every case, but spawning and closing the
						// menu happen only when no InGameMapWin instance exists.
						if(InGameMapWin.instance == null) {
							GameObject.Find("GlobalPlayerHealth").SendMessage("SpawnPlayer");
							
							gameManager.showingFinalScoreboard = false;
							gameManager.deActivateMenu();
						}
					}
				}
			}
			else {
				// A living player only resumes. The screen closes and the scoreboard flag is
				// cleared without any spawn.
				if(GUILayout.Button("RESUME", GUILayout.Width(470), GUILayout.Height(globalActionButtonHeight))) {
					displayScreenType = DisplayScreenTypes.None;
					gameManager.showingFinalScoreboard = false;
					gameManager.deActivateMenu();
				}
			}
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			// One width field is reused for all three buttons. 127 + 9 + 200 + 9 + 127 = 472
			// across the row.
			globalButtonWidth_assigned = 127;
			if(GUILayout.Button("GRAPHICS", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))) {
				displayScreenType = DisplayScreenTypes.GraphicsOptions;
			}
			
			GUILayout.Space(9);
			
			globalButtonWidth_assigned = 200;
			if(GUILayout.Button("CUSTOMIZE CHARACTER", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))) {
				displayScreenType = DisplayScreenTypes.CustomizeCharacter;
			}
			
			GUILayout.Space(9);
			
			globalButtonWidth_assigned = 127;
			if(GUILayout.Button("CHATROOM", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))) {
				displayScreenType = DisplayScreenTypes.ChatroomScreen;
			}
			
			GUILayout.EndHorizontal();
			
			// The full-screen button is offered only on the two web-player build targets.
			if(GameManager._currentBuildTarget == GameManager.BuildTargetTypes.WebPlayerKongregate || GameManager._currentBuildTarget == GameManager.BuildTargetTypes.WebPlayerOther) {
				if(GUILayout.Button("ENTER FULL SCREEN", GUILayout.Width(470), GUILayout.Height(globalButtonHeight))) {
					Screen.fullScreen = true;
				}
			}
			
			// The shutdown button appears only when userid equals the literal "serveradmin".
			if(GameManager.userid == "serveradmin") {
				if(GUILayout.Button("SHUTDOWN SERVER", GUILayout.Width(470), GUILayout.Height(globalButtonHeight))) {
					GameManager.instance.ShutdownServer();
				}
			}
			
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			
			// The scoreboard below is rebuilt in the same way as in FinalScoreboard and WinScreen.
			team1PlayersList.Clear();
			team2PlayersList.Clear();
			
			//This sorts the scoreboard by Team, KILLS, and Not In This Game
			foreach (KeyValuePair<string, PlayerProfile> kvp in GameManager.players) {
				if(kvp.Value.teamID == 1 && kvp.Value.isInThisGame == true) {
					team1PlayersList.Add(kvp.Value);
				}
				else if(kvp.Value.isInThisGame == true) {
					team2PlayersList.Add(kvp.Value);
				}
			}
			
			//Sort Scoreboard by Kills
			team1PlayersList.Sort(SortByKills);
			team2PlayersList.Sort(SortByKills);
			
			GUILayout.BeginHorizontal();
			
			if(GameManager.currentGameMode == GameManager.GameModeTypes.TDM || GameManager.currentGameMode == GameManager.GameModeTypes.CTP) {
				if(GameManager.myTeamID == 1) {
					ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
					ScoreboardList(team2PlayersList, team2TitleMessage, 2, GameManager.myTeamID);
				}
				else {
					ScoreboardList(team2PlayersList, team2TitleMessage, 2, GameManager.myTeamID);
					ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
				}
			}
			else {
				ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
			}
			
			GUILayout.EndHorizontal();
			
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
		
		GUILayout.EndScrollView();
		
		GUI.DragWindow ();
	}
	
	/// <summary>
	/// Shows the clan profile held in GameManager's profile fields, with an apply button for
	/// players who can join a clan.
	/// </summary>
	private void ClanProfile(int id) {
		
		GobalTopButtonsNavigation();
		
		clanProfileListPosition = GUILayout.BeginScrollView(clanProfileListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight) );
		
		GUILayout.Label(loginTitleMessage);
		
		// Until showProfiles is set, only the scroll view and loginTitleMessage are drawn.
		if(GameManager.showProfiles) {
			
			GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
					GUILayout.Label("[ "+GameManager.profileClanTag+" ] "+GameManager.profileClanName);
				GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			
			GUILayout.Space(5);
			
			GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
					tempPlayerID = GameManager.profileClanCreator;
					// Replace removes every occurrence of each substring, wherever it appears, so
					// a creator id of "kong123" shows as "123".
					tempPlayerID = tempPlayerID.Replace("simple",string.Empty);
					tempPlayerID = tempPlayerID.Replace("kong",string.Empty);
					GUILayout.Label("Founder: "+tempPlayerID);
				GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			
			GUILayout.Space(5);
			
			GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
					GUILayout.Label("Date: "+GameManager.profileClanDate);
				GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			
			GUILayout.Space(5);
			
			GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
					GUILayout.Label("Site: "+GameManager.profileClanWebSite);
				GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			
			GUILayout.Space(5);
			
			GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
					GUILayout.Label("Description: "+GameManager.profileClanDescription);
				GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			
			GUILayout.Space(5);
			
			GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
					GUILayout.Label("Members: "+GameManager.profileClanTotalMembers.ToString()+ " / "+GameManager.profileClanMaximumMembers.ToString());
				GUILayout.EndVertical();
			
				GUILayout.Space(5);
			
				GUILayout.BeginVertical();
					GUILayout.Label("Game Servers: "+GameManager.profileClanGameServers.ToString());
				GUILayout.EndVertical();
				
				GUILayout.Space(5);
			
				GUILayout.BeginVertical();
					GUILayout.Label("Voice Servers: "+GameManager.profileClanVoiceServers.ToString());
				GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			
			// The apply section appears only for players with an empty yourClanID. Ids starting
			// with "Guest" get a notice instead of the button.
			if(GameManager.yourClanID == string.Empty) {
				if(GameManager.yourPlayerID.StartsWith("Guest") == false) {
					
					if(showApplyButtons == true) {
						
						globalButtonWidth_assigned = globalButtonWidth_1;
						
						GUILayout.BeginHorizontal();
						if(GUILayout.Button("APPLY TO CLAN", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))) {
							
							GameManager.instance.ApplyToClan(GameManager.profileClanID);
							
							// Once pressed, the button is replaced by the confirmation label, and
							// it stays hidden while showApplyButtons is false.
							showApplyButtons = false;
						}
						GUILayout.EndHorizontal();
					}
					else {
						GUILayout.Label("New Application Sent and Deleted all old Applications.");
					}
				}
				else {
					GUILayout.Label("Guests cannot Join Clans.");
				}
			}
		}
		
		GUILayout.EndScrollView();
		
		GUI.DragWindow ();
	}
}
