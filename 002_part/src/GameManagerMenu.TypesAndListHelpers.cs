/*
 * Defines the menu's screen and profile enums, two comparers and IMGUI helpers that draw
 * scoreboard and voice room lists. The comparers match the Comparison<T> shape, so they can be
 * passed to List.Sort, and both put nulls first and sort the rest descending. GroupVoiceList draws
 * a room header and one row per player. It shares class fields such as showButtons, listCounter
 * and tempPlayerID with the rest of the menu. On a button click it calls GameManager.instance to
 * change voice group or fetch a profile, and the profile button then sets displayScreenType to
 * NetPlayerProfile. The label helpers tint GUI.contentColor for one control and then restore
 * white.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayerIOClient;

public partial class GameManagerMenu : MonoBehaviour
{    
    public enum DisplayScreenTypes
    {
        None,
        MainMenu,
        WelcomeScreen,
        Deploy,
        NetPlayerProfile,
        FinalScoreboard,
        WinScreen,
        ExitConfirm,
        GraphicsOptions,
        Controls,
        Audio,
        ServerList,
        ServerCreatorMaps,
        ServerCreatorOptions,
        BuilderServerList,
        BuilderServerCreatorMaps,
        BuilderServerCreatorOptions,
        VoiceMenu,
        VoiceServerList,
        VoiceServerCreatorOptions,
        ChatroomScreen,
        LoadingMapProcessingScreen,
        LoadingMainAssetsProcessingScreen,
        JoinRoomProcessingScreen,
        ClanMenu,
        ClanCreator,
        ClanList,
        ClanApplications,
        ClanMemberList,
        ClanProfile,
        SocialMenu,
        CustomizeCharacter,
        PurchaseHistory,
        PremiumCurrency,
        RequestPlayerProfileProcessingScreen,
        LoginScreen,
        RegisterScreen,
        LoginProcessingScreen,
        LoginFailedRetryingScreen,
        DetectingAutoLoginScreen,
        PasswordRecoveryScreen
    }
    public enum DisplayProfileTypes
    {
        None,
        Join,
        Report,
        Clan
    }

    #region ScoreBoard

    #region GroupList
    /// <summary>
    /// Draws a fixed-width team heading, cyan when thisTeam equals myTeam and red for any other
    /// team. GUI.contentColor is global IMGUI state, so it is reset to white afterwards; otherwise
    /// every later control drawn in this pass would keep the tint.
    /// </summary>
    private void ScoreboardTeamTitleLabel(string passedLabel, int thisTeam, int myTeam, int passedWidth)
    {
        if (thisTeam == myTeam)
        {
            GUI.contentColor = ColorsCustom.cyanBright;
            GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
        }
        else
        {
            GUI.contentColor = ColorsCustom.redBright;
            GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
        }
        GUI.contentColor = Color.white;
    }

    /// <summary>
    /// A null profile sorts before any non-null one, and two nulls compare equal. Otherwise the
    /// arguments are swapped in CompareTo so that higher kills come first. Example: x.kills 3 and
    /// y.kills 7 give 7.CompareTo(3) = 1, so x is placed after y.
    /// </summary>
    public static int SortByKills(PlayerProfile x, PlayerProfile y)
    {
        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        else
        {
            if (y == null)
            {
                return 1;
            }
        }

        return y.kills.CompareTo(x.kills);
    }

    /// <summary>
    /// Orders rooms by player count, highest first, with the same null handling as SortByKills.
    /// </summary>
    public static int SortByOnlineUsers(RoomInfo x, RoomInfo y)
    {
        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        else
        {
            if (y == null)
            {
                return 1;
            }
        }

        // A room's count comes from its CurrentPlayers room data when that key exists, and from
        // OnlineUsers otherwise. A value that does not parse counts as 0, because TryParse writes
        // 0 on failure. Example: x with CurrentPlayers "5" and y with no key and OnlineUsers 9
        // give 9.CompareTo(5) = 1, so y sorts first.
        int yCurrentPlayers = 0;
        if (y.RoomData.ContainsKey("CurrentPlayers"))
        {
            int.TryParse(y.RoomData["CurrentPlayers"], out yCurrentPlayers);
        }
        else
        {
            yCurrentPlayers = y.OnlineUsers;
        }

        int xCurrentPlayers = 0;
        if (x.RoomData.ContainsKey("CurrentPlayers"))
        {
            int.TryParse(x.RoomData["CurrentPlayers"], out xCurrentPlayers);
        }
        else
        {
            xCurrentPlayers = x.OnlineUsers;
        }

        return yCurrentPlayers.CompareTo(xCurrentPlayers);
    }

    /// <summary>
    /// Header text is green when this room is the local player's current voice group. JOIN is
    /// offered only while passedCurrentUsers is below passedMaxUsers, and FULL is shown instead
    /// otherwise. Every Begin call is matched by an End on the same branch, as IMGUI layout
    /// requires within one OnGUI pass.
    /// </summary>
    private void GroupVoiceList(List<PlayerProfile> passedTeamPlayersList, int passedCurrentUsers, int passedMaxUsers, int passedGroupID, Color passedColor)
    {
        GUILayout.BeginVertical();
        if (GameManager.yourVoiceGroupID == passedGroupID)
        {
            GUI.contentColor = ColorsCustom.greenBright;
        }
        else
        {
            GUI.contentColor = Color.white;
        }
        // listCounter is shared class state, so resetting it here makes the player numbering
        // restart at 1 for each room drawn.
        listCounter = 0;
        GUILayout.BeginHorizontal("box");
        if (showButtons == true && listCounter < 8)
        {
            if (passedCurrentUsers < passedMaxUsers)
            {
                if (GUILayout.Button("JOIN", GUILayout.Width(40), GUILayout.Height(globalButtonHeight)))
                {
                    loginTitleMessage = "Processing Room Change";
                    GameManager.instance.RequestVoiceGroupChange(passedGroupID);
                }
            }
            else
            {
                GroupListTitleLabel("FULL", passedColor, 40);
            }
            GUILayout.BeginVertical();
            GUILayout.Space(4.0f);
            GUILayout.BeginHorizontal();
            GroupListTitleLabel("Room " + passedGroupID, passedColor, 170);
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GroupListTitleLabel("[ " + passedCurrentUsers + " / " + passedMaxUsers + "]", passedColor, 170);
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
        }
        else
        {
            GUILayout.Space(40);
            GroupListTitleLabel("Room " + passedGroupID, passedColor, 170);
        }
        GUILayout.EndHorizontal();
        GUI.contentColor = Color.white;

        foreach (PlayerProfile playerProfile in passedTeamPlayersList)
        {
            listCounter += 1;
            GUILayout.BeginHorizontal("box", GUILayout.Width(210));

            // The display name is the player ID with every occurrence of "simple" and "kong"
            // removed, so "simple123" becomes "123". The unmodified playerID is still used for
            // comparisons and requests.
            tempPlayerID = playerProfile.playerID;
            tempPlayerID = tempPlayerID.Replace("simple", string.Empty);
            tempPlayerID = tempPlayerID.Replace("kong", string.Empty);

            // The local player is green. A clanmate is orange, but only when the local clan ID is
            // non-empty, so two clanless players are not matched on empty strings.
            if (GameManager.yourPlayerID == playerProfile.playerID)
            {
                GUI.contentColor = ColorsCustom.greenBright;
            }
            else if (GameManager.yourClanID == playerProfile.playerClanID && GameManager.yourClanID != string.Empty)
            {
                GUI.contentColor = ColorsCustom.orangeBright;
            }
            else
            {
                GUI.contentColor = Color.white;
            }

            GUILayout.Space(40);
            if (showButtons == true)
            {
                // The button shows the row's 1-based position. A click hides GameManager's profile
                // view, stores the ID in netPlayerProfileID, requests the extended profile and
                // switches the menu to NetPlayerProfile.
                if (GUILayout.Button(listCounter.ToString(), GUILayout.Width(40), GUILayout.Height(globalButtonHeight)))
                {
                    loginTitleMessage = "Processing Player Profile Request";
                    GameManager.showProfiles = false;
                    netPlayerProfileID = playerProfile.playerID;
                    GameManager.instance.RequestVoiceExtendedPlayerProfile(playerProfile.playerID);
                    displayScreenType = DisplayScreenTypes.NetPlayerProfile;
                }
                GUILayout.BeginVertical();
                GUILayout.Space(4.0f);
                GUILayout.BeginHorizontal();
                ScoreboardLabel(tempPlayerID, 115);
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                ScoreboardLabel("[Rank: " + playerProfile.level.ToString() + "][Clan: " + playerProfile.playerClanTag + "]", 175);
                GUILayout.EndHorizontal();
                GUILayout.EndVertical();
            }
            else
            {
                GUILayout.Space(40);
                ScoreboardLabel(tempPlayerID, 130);
            }

            GUILayout.EndHorizontal();

            GUILayout.Space(globalButtonSpacer);
            GUI.contentColor = Color.white;
        }
        GUILayout.EndVertical();
    }

    private void GroupListTitleLabel(string passedLabel, Color passedColor, int passedWidth)
    {
        GUI.contentColor = passedColor;
        GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
        GUI.contentColor = Color.white;
    }
    #endregion

    #endregion
}
