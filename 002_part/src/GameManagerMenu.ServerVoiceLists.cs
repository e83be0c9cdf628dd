/*
 * Draws the IMGUI bodies of four windows: the game server browser, the voice chat screen, the
 * voice server browser and the voice server creation form. Each is a window function that takes
 * the window id. The screens read room lists and shared statics (roomInfoList, voiceRoomInfoList,
 * GameManager fields), call gameManager list, load and join methods, and set displayScreenType to
 * choose the screen drawn next. Counters such as playersLength are summed while rows are drawn but
 * shown in the header, so the header shows the previous pass's figures. Two helpers at the end
 * tint labels, by explicit color or by game mode, then restore white.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public partial class GameManagerMenu : MonoBehaviour
{
    /// <summary>
    /// Lists either normal or builder rooms, depending on displayScreenType. The player can filter
    /// by game mode, refresh, create a room or join one. A room gets a row only if it names a map
    /// other than "Custom Map", has a GameMode index that is in range and switched on in the
    /// filters, and has a MaxPlayers value that parses.
    /// </summary>
    private void ServerList(int id)
    {
        GobalTopButtonsNavigation();
        viewingIsClanServer = false;
        serverListPosition = GUILayout.BeginScrollView(serverListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight - 2));
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();


        // Refresh asks for builder rooms or normal rooms to match the list this screen shows; the
        // rows below are read from roomInfoList.
        if (GUILayout.Button(Localization.Get("Refresh"), GUILayout.Width(globalButtonWidth_3), GUILayout.Height(globalActionButtonHeight)))
        {
            if (displayScreenType == DisplayScreenTypes.BuilderServerList)
            {
                gameManager.ListEditorRooms();
            }
            else
            {
                gameManager.ListRooms();
            }
        }

        GUILayout.Space(10);

        if (GUILayout.Button(Localization.Get("Filters"), GUILayout.Width(globalButtonWidth_3), GUILayout.Height(globalActionButtonHeight)))
        {
            showFilters = !showFilters;
        }

        GUILayout.Space(10);

        if (GUILayout.Button(Localization.Get("CreateServer"), GUILayout.Width(globalButtonWidth_3), GUILayout.Height(globalActionButtonHeight)))
        {
            // Builder rooms skip the map picker. The first builder map profile (array index 0) is
            // preselected for map id, download name and scene, and the screen moves straight to
            // the builder options.
            if (displayScreenType == DisplayScreenTypes.BuilderServerList)
            {
                selectedMapID = MapManager.GetMapProfileByArrayID(0, true).mapID;
                GameManager.mapNameToDownload = MapManager.GetMapProfileByArrayID(0, true).mapID;
                selectedSceneName = MapManager.GetMapProfileByArrayID(0, true).sceneName;
                displayScreenType = DisplayScreenTypes.BuilderServerCreatorOptions;
                selectedMapProfileListID = 0;
                selectedGameModeListID = 0;
                selectedMaxPlayersListID = 0;
            }
            else
            {
                // Normal rooms start at the map picker. All three selection indices return to
                // their first entry so an earlier choice does not carry over.
                displayScreenType = DisplayScreenTypes.ServerCreatorMaps;
                selectedMapProfileListID = 0;
                selectedGameModeListID = 0;
                selectedMaxPlayersListID = 0;
            }
            
        }
        GUILayout.EndHorizontal();
        //------------------------------------------------------------------------------------------------
        if (showFilters == true)
        {
            // Lays out two visible modes per row. The counter counts only shown modes, and each
            // even count closes the current row and opens a new one. The first shown mode
            // therefore closes this row while it is still empty; with four visible modes the rows
            // are [first, second] and [third, fourth].
            GUILayout.BeginHorizontal();
            int counter = 0;
            for (int i = 0; i < GameManager.gameModeDisplayTypes.Length; i++)
            {
                // Hidden modes are skipped and do not advance the counter, so they leave no gap in
                // the grid.
                if (GameManager.gameModeIsHiddenTypes[i] != true)
                {
                    if ((counter % 2) == 0)
                    {
                        GUILayout.EndHorizontal();
                        GUILayout.Space(5);
                        GUILayout.BeginHorizontal();
                    }

                    // The toggle writes straight back into the static
                    // GameManager.gameModeDisplayTypes, so the choice filters the room rows below
                    // in this same pass and persists afterwards.
                    GameManager.gameModeDisplayTypes[i] = GUILayout.Toggle(GameManager.gameModeDisplayTypes[i], (GameManager.gameModeDisplayTypes[i] ? checkOn : checkOff));


                    // A mode flagged unavailable gets a red label; contentColor is set back to
                    // white right after so the next toggle is not tinted.
                    if (GameManager.gameModeAvailableTypes[i] == false)
                    {
                        GUI.contentColor = ColorsCustom.redBright;
                    }

                    GUILayout.Label(GameManager.GameModeStringTypes[i], GUILayout.Width(globalButtonWidth_2));
                    GUI.contentColor = Color.white;
                    counter++;
                }


            }
            GUILayout.EndHorizontal();
            GUI.contentColor = ColorsCustom.redBright;
            GUILayout.Label("Modes listed in Red are coming soon.");
            GUI.contentColor = Color.white;
        }
        //------------------------------------------------------------------------------------------------
       
        GUILayout.Label(newestVersionDisplay);
       
        

        // playersLength here is the total summed during the previous pass. It is zeroed right
        // after and rebuilt row by row below, so the figure lags one pass behind the rows.
        GUILayout.Label(roomLength.ToString() + " Servers - " + playersLength.ToString() + " Players - " + loginTitleMessage);
        playersLength = 0;
        
        if (roomInfoList != null)
        {
            // Map profiles are looked up in the builder set or the normal set, to match the list
            // being shown.
            bool useBuilderMaps = false;

            if (displayScreenType == DisplayScreenTypes.BuilderServerList)
            {
                useBuilderMaps = true;
            }
            
            foreach (PlayerIOClient.RoomInfo details in roomInfoList)
            { 
                //Map is listed & Game Mode is Visible --------------------------------------------------------------------------------------
                int gameModeIndex;
                // The bounds check keeps the gameModeDisplayTypes lookup from using an index the
                // client has no entry for. Once this passes, the later int.Parse calls on GameMode
                // work on a string already known to parse.
                if (details.RoomData.ContainsKey("MapName") == true && details.RoomData["MapName"] != "Custom Map"
                    && details.RoomData.ContainsKey("GameMode") == true
                    && int.TryParse(details.RoomData["GameMode"], out gameModeIndex)
                    && gameModeIndex >= 0 && gameModeIndex < GameManager.gameModeDisplayTypes.Length
                    && GameManager.gameModeDisplayTypes[gameModeIndex] == true)
                {

                    // MapVersionNumber travels as an integer in hundredths: "125" is kept as 125
                    // for comparison with the local map profile and scaled to about 1.25 for
                    // display. A room without the key counts as 100. A value that fails to parse
                    // gives 0, because TryParse sets its out value to 0 on failure.
                    float displayMapVersionNumber = 1.00f;
                    int convertedMapVersionNumber = 100;

                    if (details.RoomData.ContainsKey("MapVersionNumber") == true)
                    {
                        int.TryParse(details.RoomData["MapVersionNumber"], out convertedMapVersionNumber);
                        displayMapVersionNumber = convertedMapVersionNumber * 0.01f;
                    }

                    // CurrentPlayers from the room data is preferred; the connection count
                    // OnlineUsers is used only when that key is absent. An unparsable
                    // CurrentPlayers counts as 0.
                    int realPlayerCount = 0;
                    if (details.RoomData.ContainsKey("CurrentPlayers") == true)
                    {
                        int.TryParse(details.RoomData["CurrentPlayers"], out realPlayerCount);
                    }
                    else
                    {
                        realPlayerCount = details.OnlineUsers;
                    }

                    int maxPlayers;
                    if (details.RoomData.ContainsKey("MaxPlayers") == true && int.TryParse(details.RoomData["MaxPlayers"], out maxPlayers))
                    {
                        // The first cell is either a status label or a Join button, tested in this
                        // order: full, local map missing or older than the room's, local map newer
                        // than the room's, otherwise Join. A room is full when its player count
                        // reaches MaxPlayers or OnlineUsers is exactly 45. On the WebPlayerOther
                        // build target the full test is skipped and only the version tests decide.
                        GUILayout.BeginHorizontal("box");


                        //Is Server Full -----------------------------
                        if ((realPlayerCount >= maxPlayers || details.OnlineUsers == 45) && gameManager.currentBuildTarget != GameManager.BuildTargetTypes.WebPlayerOther)
                        {
                            GUILayout.BeginVertical();
                            GUILayout.Space(4);
                            GUILayout.Label("Full", GUILayout.Width(60));
                            GUILayout.Label("Game", GUILayout.Width(60));
                            GUILayout.EndVertical();
                        }
                        else if (MapManager.GetMapProfile(details.RoomData["MapID"], useBuilderMaps) == null || MapManager.GetMapProfile(details.RoomData["MapID"], useBuilderMaps).mapVersionNumber < convertedMapVersionNumber)
                        {

                            // Reached when the map is missing locally or the local version is
                            // lower, e.g. room version 100 against a local profile at 90.
                            GUILayout.BeginVertical();
                            GUI.contentColor = ColorsCustom.redBright;
                            GUILayout.Space(4);
                            GUILayout.Label("Update", GUILayout.Width(60));
                            GUILayout.Label("Required", GUILayout.Width(60));
                            GUI.contentColor = Color.white;
                            GUILayout.EndVertical();
                        }
                        else if (MapManager.GetMapProfile(details.RoomData["MapID"], useBuilderMaps).mapVersionNumber > convertedMapVersionNumber)
                        {

                            // Reached when the local profile is newer, e.g. 110 locally against
                            // 100 in the room; no Join button is offered.
                            GUILayout.BeginVertical();
                            GUI.contentColor = Color.gray;
                            GUILayout.Space(4);
                            GUILayout.Label("Old", GUILayout.Width(60));
                            GUILayout.Label("Map", GUILayout.Width(60));
                            GUI.contentColor = Color.white;
                            GUILayout.EndVertical();
                        }
                        else if (GUILayout.Button(Localization.Get("Join"), GUILayout.Width(70), GUILayout.Height(globalButtonHeight)))
                        {
                            // isEditorServer is set before LoadScene because the load's second
                            // argument is chosen from it: "EditorLoaded" for builder rooms,
                            // "SceneLoaded" otherwise.
                            if (displayScreenType == DisplayScreenTypes.BuilderServerList)
                            {
                                GameManager.isEditorServer = true;
                            }
                            else
                            {
                                GameManager.isEditorServer = false;
                            }
                            assetBundleSceneLoader.LoadScene(MapManager.GetMapProfile(details.RoomData["MapID"], useBuilderMaps).sceneName, GameManager.isEditorServer ? "EditorLoaded" : "SceneLoaded");
                            GameManager.mapNameToDownload = MapManager.GetMapProfile(details.RoomData["MapID"], useBuilderMaps).mapID;
                            // The room id is only stored in gameManager.roomNameToJoin; this
                            // method makes no join call of its own and switches to the loading
                            // screen instead.
                            gameManager.roomNameToJoin = details.Id;
                            GameManager.currentGameMode = (GameManager.GameModeTypes)int.Parse(details.RoomData["GameMode"]);
                            loginTitleMessage = "Loading";
                            displayScreenType = DisplayScreenTypes.LoadingMapProcessingScreen;

                        }

                        //Rest of Info -----------------------------

                        GUILayout.BeginVertical(); //First Column
                        GUILayout.Space(4);
                        GUILayout.BeginHorizontal();

                        // Adds each drawn row's player count to the total that the header shows on
                        // the next pass.
                        playersLength = playersLength + realPlayerCount;

                        // A room with exactly 45 OnlineUsers is shown as MaxPlayers / MaxPlayers,
                        // e.g. "16 / 16", which agrees with the full test above.
                        if (details.OnlineUsers == 45)
                        {
                            GameInfoLabel(details.RoomData["MaxPlayers"] + " / " + details.RoomData["MaxPlayers"], 65, (GameManager.GameModeTypes)int.Parse(details.RoomData["GameMode"]));
                        }
                        else
                        {
                            GameInfoLabel(realPlayerCount.ToString() + " / " + details.RoomData["MaxPlayers"], 65, (GameManager.GameModeTypes)int.Parse(details.RoomData["GameMode"]));
                        }
                        
                        // ServerName is read without a key check, so every listed room must carry
                        // that key. An empty name falls back to the room id.
                        if (details.RoomData["ServerName"] != string.Empty)
                        {
                            GameInfoLabel(details.RoomData["ServerName"], 145, (GameManager.GameModeTypes)int.Parse(details.RoomData["GameMode"]));
                        }
                        else
                        {
                            GameInfoLabel(string.Empty + details.Id, 145, (GameManager.GameModeTypes)int.Parse(details.RoomData["GameMode"]));
                        }

                        // This first line of the row is tinted by game mode through GameInfoLabel;
                        // the second line uses mode NONE and stays white.
                        GameInfoLabel(GameManager.GameModeStringTypes[int.Parse(details.RoomData["GameMode"])], 160, (GameManager.GameModeTypes)int.Parse(details.RoomData["GameMode"]));
                       
                        GUILayout.EndHorizontal();
                        GUILayout.BeginHorizontal();


                        if (details.RoomData["CurrentPing"] != null && details.RoomData["CurrentPing"] != string.Empty)
                        {
                            GameInfoLabel("Ping: " + details.RoomData["CurrentPing"], 65, GameManager.GameModeTypes.NONE);
                        }
                        else
                        {
                            GameInfoLabel(string.Empty, 65, GameManager.GameModeTypes.NONE);
                        }

                        bool clanLabelWasDisplayed = false;
                        // The clan tag and name replace the creator column only when
                        // BelongsToCreatorsClan is the exact string "True", which is what
                        // bool.ToString gives for true.
                        if (details.RoomData.ContainsKey("BelongsToCreatorsClan") == true && details.RoomData["BelongsToCreatorsClan"] == "True")
                        {
                            GameInfoLabel(details.RoomData["BelongsToClanTag"] + " " + details.RoomData["BelongsToClanName"], 145, GameManager.GameModeTypes.NONE);
                            clanLabelWasDisplayed = true;
                        }

                        if (clanLabelWasDisplayed == false)
                        {
                            if (details.RoomData["ServerCreator"] != null && details.RoomData["ServerCreator"] != string.Empty)
                            {
                                // Removes the substrings "simple" and "kong" from the creator id
                                // before display. tempPlayerID is a field that the voice list also
                                // writes.
                                tempPlayerID = details.RoomData["ServerCreator"];
                                tempPlayerID = tempPlayerID.Replace("simple", string.Empty);
                                tempPlayerID = tempPlayerID.Replace("kong", string.Empty);
                                GameInfoLabel(tempPlayerID, 145, GameManager.GameModeTypes.NONE);
                            }
                            else
                            {
                                GameInfoLabel(string.Empty, 145, GameManager.GameModeTypes.NONE);
                            }
                        }



                        GameInfoLabel(details.RoomData["MapName"] + " v" + displayMapVersionNumber, 160, GameManager.GameModeTypes.NONE);
                        GUILayout.EndHorizontal();
                        GUILayout.EndVertical();
                        GUILayout.EndHorizontal();
                        GUILayout.Space(globalButtonSpacer);
                    }
                    // roomLength takes the full room count, not the number of rows drawn. It is
                    // assigned only while some room passes the filter, and the header shows it on
                    // the next pass.
                    roomLength = roomInfoList.Count;
                }
            }
        }
        GUILayout.EndVertical();

        GUILayout.EndScrollView();
        // Called last, DragWindow lets the window be dragged from any area not taken by a control.
        GUI.DragWindow();
    }

    /// <summary>
    /// Shows the voice room the player is in. The top row holds buttons to show or hide the volume
    /// sliders, to open the voice server list, and to push to talk. Below them, the players are
    /// drawn by group id in two columns.
    /// </summary>
    private void VoiceMenu(int id)
    {
        GobalTopButtonsNavigation();
        voiceMenuListPosition = GUILayout.BeginScrollView(voiceMenuListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
        GUILayout.BeginHorizontal();

        // The label is switched together with showButtons, so the button always names the action
        // it will take.
        if (GUILayout.Button(showButtonsLabel, GUILayout.Width(150), GUILayout.Height(globalActionButtonHeight)))
        {
            showButtons = !showButtons;
            if (showButtons == true)
            {
                showButtonsLabel = "HIDE BUTTONS";
            }
            else
            {
                showButtonsLabel = "SHOW BUTTONS";
            }

        }

        GUILayout.Space(10);

        if (GUILayout.Button("SERVER LIST", GUILayout.Width(150), GUILayout.Height(globalActionButtonHeight)))
        {
            displayScreenType = DisplayScreenTypes.VoiceServerList;
            // Switching to the list also requests a fresh voice room list.
            gameManager.ListVoiceRooms();
        }

        GUILayout.Space(10);
        // Push-to-talk is left out on these device models. VoiceServerList disables voice for the
        // same models plus one more spelling.
        if (SystemInfo.deviceModel != "NOOK BNRV200" && SystemInfo.deviceModel != "BNRV200" && SystemInfo.deviceModel != "BarnesAndNoble BNRV200")
        {
            // RepeatButton reports true while held, which sets the recorder's voiceButtonIsDown
            // flag. The release is handled only on a Repaint event, so the flag and label are
            // cleared once per frame rather than by the other event passes. While allowVoiceChat
            // is false nothing changes, and the label stays as it was.
            if (GUILayout.RepeatButton(pushToTalkLabel, GUILayout.Width(150), GUILayout.Height(globalActionButtonHeight)))
            {
                if (GameManager.allowVoiceChat == true)
                {
                    pushToTalkLabel = "[TALKING]";
                    VoiceChatRecorder.Instance.voiceButtonIsDown = true;
                }
            }
            else if (Event.current.type == EventType.Repaint)
            {
                if (GameManager.allowVoiceChat == true)
                {
                    pushToTalkLabel = "PUSH TO TALK";
                    VoiceChatRecorder.Instance.voiceButtonIsDown = false;
                }
            }
        }

        GUILayout.EndHorizontal();
        int onlineUsersInClan = GameManager.clanMembersListOnline.Count + GameManager.clanMembersListOffline.Count;
        // The header shows the current voice room id and the number of entries in
        // GameManager.voicePlayers.
        GUILayout.Label("Server " + GameManager.currentVoiceRoomID + " ( " + GameManager.voicePlayers.Count.ToString() + " ) - " + loginTitleMessage);
        listCounter = 0;
        if (showButtons == true)
        {
            GUILayout.Space(5);
            GUILayout.BeginHorizontal();
            // Both sliders span 0 to 1 and write straight back to the shared volume statics.
            GameManager.voiceVolume = SettingsFloatSlider("Voice Volume", GameManager.voiceVolume, 0.0f, 1.0f, 210);
            GameManager.soundVolume = SettingsFloatSlider("Effects Volume", GameManager.soundVolume, 0.0f, 1.0f, 210);
            GUILayout.EndHorizontal();
            GUILayout.Space(5);
        }
        

        //Display the Grid of Active Groups
        GUILayout.BeginHorizontal(); //Left Column Parent
        
        GUILayout.BeginVertical();

        // Group ids from groupIDStart to groupIDEnd are split by parity. Odd ids fill the left
        // column and even ids the right, so ids 1 to 6 give 1, 3, 5 on the left and 2, 4, 6 on the
        // right.
        for (int i = groupIDStart; i <= groupIDEnd; i++)
        {
            if (GameManager.IsEven(i) == false)
            {
                VoiceGroupDisplay(i);
            }
        }

        GUILayout.EndVertical();

        GUILayout.BeginVertical();

        for (int i = groupIDStart; i <= groupIDEnd; i++)
        {
            if (GameManager.IsEven(i) == true)
            {
                VoiceGroupDisplay(i);
            }
        }

        GUILayout.EndVertical();

        GUILayout.Space(30);

        GUILayout.EndHorizontal();





        GUILayout.EndScrollView();
    }

    /// <summary>
    /// Rebuilds one group's member list on every call by scanning all voice players for that group
    /// id, so it matches GameManager.voicePlayers as of this pass. groupListArray must hold a list
    /// at every id in the displayed range.
    /// </summary>
    private void VoiceGroupDisplay(int passedGroupID)
    {

        groupListArray[passedGroupID].Clear();
        foreach (KeyValuePair<string, PlayerProfile> playerGroupProfile in GameManager.voicePlayers)
        {
            if (playerGroupProfile.Value.groupID == passedGroupID)
            {
                groupListArray[passedGroupID].Add(playerGroupProfile.Value);
            }
        }


        Color tempGroupColor;

        // The player's own group is drawn green and the other groups white.
        if (GameManager.yourVoiceGroupID == passedGroupID)
        {
            tempGroupColor = ColorsCustom.greenBright;
        }
        else
        {
            tempGroupColor = Color.white;
        }

        // GroupVoiceList gets the member count along with the list, plus the per-group cap from
        // GameManager.voiceServerMaxPerGroup.
        GroupVoiceList(groupListArray[passedGroupID], groupListArray[passedGroupID].Count, GameManager.voiceServerMaxPerGroup, passedGroupID, tempGroupColor);
    }






    /// <summary>
    /// Lists voice rooms with Refresh, Create and Join buttons. Unlike the game list, it applies no
    /// mode filter and no map version checks, and a room is full when OnlineUsers reaches
    /// MaxPlayers.
    /// </summary>
    private void VoiceServerList(int id)
    {
        GobalTopButtonsNavigation();

        // On these device models the list is replaced by a notice, so neither the scroll view nor
        // the drag handle is set up.
        if (SystemInfo.deviceModel == "NOOK BNRV200" || SystemInfo.deviceModel == "BN BNRV200" || SystemInfo.deviceModel == "BNRV200" || SystemInfo.deviceModel == "BarnesAndNoble BNRV200")
        {
            GUILayout.Label("Voice Chat is disabled for the Nook Color since there is no Microphone.", GUILayout.Width(470));
        }
        else
        {
            voiceServerListPosition = GUILayout.BeginScrollView(voiceServerListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
            GUILayout.BeginVertical();
            GUILayout.BeginHorizontal();


            if (GUILayout.Button(Localization.Get("Refresh"), GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight)))
            {
                gameManager.ListVoiceRooms();

            }

            GUILayout.Space(10);

            if (GUILayout.Button(Localization.Get("CreateServer"), GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight)))
            {
                displayScreenType = DisplayScreenTypes.VoiceServerCreatorOptions;
            }

            GUILayout.EndHorizontal();

            // These counts also come from the previous pass: playersLength is zeroed and re-summed
            // below, and roomLength is set after the loop.
            GUILayout.Label(roomLength.ToString() + " Voice Servers - " + playersLength.ToString() + " Chatters - " + loginTitleMessage);

            if (voiceRoomInfoList != null)
            {
                // The reset happens only when a list exists, so with no list the last totals stay
                // on screen.
                playersLength = 0;
                foreach (PlayerIOClient.RoomInfo details in voiceRoomInfoList)
                {
                    int maxPlayers;
                    if (details.RoomData.ContainsKey("MaxPlayers") == true && int.TryParse(details.RoomData["MaxPlayers"], out maxPlayers))
                    {
                        GUILayout.BeginHorizontal("box");


                        //Is Server Full -----------------------------
                        if (details.OnlineUsers >= maxPlayers && gameManager.currentBuildTarget != GameManager.BuildTargetTypes.WebPlayerOther)
                        {
                            // A full room shows a label instead of Join, except on the
                            // WebPlayerOther build target.
                            GUILayout.Label("Full Game", GUILayout.Width(70));
                        }
                        else if (GUILayout.Button(Localization.Get("Join"), GUILayout.Width(70), GUILayout.Height(globalButtonHeight)))
                        {
                            // Joining stores the room id, calls VoiceLoaded and returns to the
                            // voice menu, whose header shows loginTitleMessage, here "Loading".
                            gameManager.voiceRoomNameToJoin = details.Id;
                            gameManager.VoiceLoaded();
                            loginTitleMessage = "Loading";
                            displayScreenType = DisplayScreenTypes.VoiceMenu;

                        }

                        GUILayout.BeginVertical(); //First Column
                        GUILayout.Space(4);
                        GUILayout.BeginHorizontal();

                        // Totals use OnlineUsers directly; voice rows never read CurrentPlayers.
                        playersLength = playersLength + details.OnlineUsers;

                        ColoredLabel(details.OnlineUsers.ToString() + " / " + details.RoomData["MaxPlayers"], 65, ColorsCustom.magentaBright);

                        // An empty ServerName draws nothing in this slot, and the room id label
                        // follows straight after.
                        if (details.RoomData["ServerName"] != string.Empty)
                        {
                            ColoredLabel(details.RoomData["ServerName"], 145, ColorsCustom.magentaBright);
                        }
                        else
                        {
                        }

                        ColoredLabel(string.Empty + details.Id, 160, ColorsCustom.magentaBright);

                        GUILayout.EndHorizontal();
                        GUILayout.BeginHorizontal();


                        // This second line repeats the game list's ping, clan and creator columns
                        // with the same fallbacks.
                        if (details.RoomData["CurrentPing"] != null && details.RoomData["CurrentPing"] != string.Empty)
                        {
                            GameInfoLabel("Ping: " + details.RoomData["CurrentPing"], 65, GameManager.GameModeTypes.NONE);
                        }
                        else
                        {
                            GameInfoLabel(string.Empty, 65, GameManager.GameModeTypes.NONE);
                        }

                        bool clanLabelWasDisplayed = false;
                        if (details.RoomData.ContainsKey("BelongsToCreatorsClan") == true && details.RoomData["BelongsToCreatorsClan"] == "True")
                        {
                            GameInfoLabel(details.RoomData["BelongsToClanTag"] + " " + details.RoomData["BelongsToClanName"], 145, GameManager.GameModeTypes.NONE);
                            clanLabelWasDisplayed = true;
                        }

                        if (clanLabelWasDisplayed == false)
                        {
                            if (details.RoomData["ServerCreator"] != null && details.RoomData["ServerCreator"] != string.Empty)
                            {
                                tempPlayerID = details.RoomData["ServerCreator"];
                                tempPlayerID = tempPlayerID.Replace("simple", string.Empty);
                                tempPlayerID = tempPlayerID.Replace("kong", string.Empty);
                                GameInfoLabel(tempPlayerID, 145, GameManager.GameModeTypes.NONE);
                            }
                            else
                            {
                                GameInfoLabel(string.Empty, 145, GameManager.GameModeTypes.NONE);
                            }
                        }



                        GUILayout.EndHorizontal();
                        GUILayout.EndVertical();
                        GUILayout.EndHorizontal();
                        GUILayout.Space(globalButtonSpacer);
                    }
                }
                // Unlike the game list, roomLength here counts every voice room whether or not it
                // got a row.
                roomLength = voiceRoomInfoList.Count;
            }
            GUILayout.EndVertical();

            GUILayout.EndScrollView();
            GUI.DragWindow();
        }
    }






    /// <summary>
    /// Form for a new voice room: a Create button above a name field and a clan toggle. Create
    /// fills voiceRoomDataToSend, calls VoiceLoaded, then shows the voice menu.
    /// </summary>
    private void VoiceServerCreatorOptions(int id)
    {
        GobalTopButtonsNavigation();
        // GUI.skin is global, so this skin applies to the GUI calls that follow until something
        // sets it again.
        GUI.skin = createServerGuiSkin;

        GUILayout.BeginHorizontal();

        if (GUILayout.Button(Localization.Get("Create"), GUILayout.Width(470), GUILayout.Height(globalActionButtonHeight)))
        {
            // The dictionary is cleared first so keys from an earlier request do not carry over.
            // The voice list reads ServerName, CurrentPing and ServerCreator without key checks,
            // so they are written even when empty. MaxPlayers must parse as an integer or the room
            // gets no row in that list.
            voiceRoomDataToSend.Clear();
            voiceRoomDataToSend["MaxPlayers"] = "8";
            voiceRoomDataToSend["ServerName"] = roomNameToSend;
            voiceRoomDataToSend["ServerCreator"] = string.Empty;
            voiceRoomDataToSend["CurrentPing"] = string.Empty;
            voiceRoomDataToSend["MaxPlayersPerRoom"] = "8";
            // bool.ToString gives "True" or "False", which matches the "True" test in both lists.
            voiceRoomDataToSend["BelongsToCreatorsClan"] = belongsToCreatorsClan.ToString();
            voiceRoomDataToSend["BelongsToClanID"] = "YES";
            voiceRoomDataToSend["BelongsToClanName"] = "YES";
            voiceRoomDataToSend["BelongsToClanTag"] = "YES";

            gameManager.VoiceLoaded();
            loginTitleMessage = "Loading";
            displayScreenType = DisplayScreenTypes.VoiceMenu;
        }

        GUILayout.EndHorizontal();

        GUILayout.Label("Voice Server Name:");
        GUI.SetNextControlName("serverNameInputField");
        // The field is capped at 14 characters. Its value is copied into roomNameToSend on each
        // pass, so the Create button, drawn above it, reads the name as of the previous pass.
        serverNameInputField = GUILayout.TextField(serverNameInputField, 14);

        roomNameToSend = serverNameInputField;


        GUILayout.BeginHorizontal(GUILayout.Width(270));
        belongsToCreatorsClan = GUILayout.Toggle(belongsToCreatorsClan, (belongsToCreatorsClan ? checkOn : checkOff));
        GUILayout.BeginVertical();
        GUILayout.Label("Server Belongs to my Clan");
        GUILayout.Label("Moderators can Kick, Admins can Ban");
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();

        GUI.DragWindow();
    }



//HELPER FUNCTIONS



    private void ColoredLabel(string passedLabel, int passedWidth, Color passedColor)
    {

        // Tints one fixed-width label and resets contentColor to white, so the color does not leak
        // into later controls.
        GUI.contentColor = passedColor;
        GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
        GUI.contentColor = Color.white;
    }
	
    /// <summary>
    /// Draws a fixed-width label tinted by game mode: SurvivalMMO yellow, COOPSurvivalMMO orange
    /// (1, 0.38, 0.15), CTP green, TDM cyan, and any other mode, NONE included, white. contentColor
    /// is reset to white afterwards.
    /// </summary>
    private void GameInfoLabel(string passedLabel, int passedWidth, GameManager.GameModeTypes passedGameMode)
    {
        if (passedGameMode == GameManager.GameModeTypes.SurvivalMMO)
        {
            GUI.contentColor = Color.yellow;
            GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
        }
        else if (passedGameMode == GameManager.GameModeTypes.COOPSurvivalMMO)
        {
            GUI.contentColor = new Color(1.0f, 0.38f, 0.15f, 1.00f);
            GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
        }
        else if (passedGameMode == GameManager.GameModeTypes.CTP)
        {
            GUI.contentColor = ColorsCustom.greenBright;
            GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
        }     
        else if (passedGameMode == GameManager.GameModeTypes.TDM)
        {
            GUI.contentColor = ColorsCustom.cyanBright;
            GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
        }    
        else
        {
            GUI.contentColor = Color.white;
            GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
        }
        GUI.contentColor = Color.white;
    }

}
