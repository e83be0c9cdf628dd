/*
 * Draws the menu's immediate-mode GUI windows: the login progress notices, the main menu, the clan
 * screens (overview, member list, clan browser, applications, creation form) and two wrap-around
 * quality pickers. Each window function takes the window id that Unity passes to a GUI.Window
 * callback and rebuilds its layout with GUILayout on every GUI pass. Switching screens is done by
 * assigning displayScreenType, usually in the same click that asks GameManager for the data the
 * next screen shows. Scroll positions live in fields so they survive between passes.
 * loginTitleMessage serves as a shared status line, and listCounter and tempPlayerID are scratch
 * fields reused by every list.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class GameManagerMenu : MonoBehaviour
{
	/// <summary>
	/// The auto-login toggle appears only while processingMessage equals the exact text "Processing
	/// Account Login", so any change to that string elsewhere hides the option. While autoLogin is
	/// on, saveUserName is forced true on every pass; turning autoLogin off leaves saveUserName as
	/// it was.
	/// </summary>
	private void GlobalProcessingScreen(int id)
	{
		GUILayout.Label(processingMessage);
		if (processingMessage == "Processing Account Login")
		{
			GUILayout.BeginHorizontal();
			// The toggle's label switches between checkOn and checkOff to match the current value.
			autoLogin = GUILayout.Toggle(autoLogin, autoLogin ? checkOn : checkOff);
			GUILayout.BeginVertical();
			GUILayout.Label("Save Password &");
			GUILayout.Label("Automatically Login");
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			if (autoLogin)
			{
				saveUserName = true;
			}
		}
		// With no rectangle given, the whole window acts as a drag handle; it comes after the
		// other controls so they still receive their clicks.
		GUI.DragWindow();
	}

	private void GlobalFailedLoginRetryingScreen(int id)
	{
		// Only loginAttempts changes here; the ten-second delay in the text is fixed and not read
		// from any timer in this method.
		GUILayout.Label("Login Attempt #" + loginAttempts + " Failed, Retrying in 10 seconds");
		GUI.DragWindow();
	}

	private void GlobalDetectingAutoLoginScreen(int id)
	{
		GUILayout.Label("Detecting Auto Login Options");
		GUI.DragWindow();
	}

	private void MainMenu(int id)
	{
		GobalTopButtonsNavigation();
		GUILayout.BeginVertical();
		GUILayout.Space(5f);
		GUILayout.BeginHorizontal();
		// The shared width is set again before each group of rows: globalButtonWidth_1 for the
		// three single-button rows, globalButtonWidth_3 for the three-button settings row and
		// globalButtonWidth_2 for the last row.
		globalButtonWidth_assigned = globalButtonWidth_1;
		if (GUILayout.Button("GAME SERVERS", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
		{
			displayScreenType = DisplayScreenTypes.ServerList;
			gameManager.ListRooms();
		}
		GUILayout.EndHorizontal();
		GUILayout.Space(10f);
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("MAP BUILDER SERVERS", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
		{
			// Only this button resets serverListPosition to the top; the game-server button keeps
			// whatever scroll offset it had.
			serverListPosition = new Vector2(0f, 0f);
			displayScreenType = DisplayScreenTypes.BuilderServerList;
			gameManager.ListEditorRooms();
		}
		GUILayout.EndHorizontal();
		GUILayout.Space(10f);
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("CUSTOMIZE CHARACTER", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
		{
			displayScreenType = DisplayScreenTypes.CustomizeCharacter;
		}
		GUILayout.EndHorizontal();
		GUILayout.Space(10f);
		GUILayout.BeginHorizontal();
		globalButtonWidth_assigned = globalButtonWidth_3;
		if (GUILayout.Button("GRAPHICS", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
		{
			displayScreenType = DisplayScreenTypes.GraphicsOptions;
		}
		GUILayout.Space(5f);
		if (GUILayout.Button("CONTROLS", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
		{
			displayScreenType = DisplayScreenTypes.Controls;
		}
		GUILayout.Space(5f);
		if (GUILayout.Button("AUDIO", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
		{
			displayScreenType = DisplayScreenTypes.Audio;
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		globalButtonWidth_assigned = globalButtonWidth_2;
		// The button is evaluated before the instance check, so it is always drawn; a click does
		// nothing when GlobalPlayerHealth.instance is null.
		if (GUILayout.Button("SUICIDE", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)) && GlobalPlayerHealth.instance != null)
		{
			// "Die" is resolved by name at run time, so renaming the receiving method breaks this
			// with no compile error.
			GlobalPlayerHealth.instance.SendMessage("Die");
		}
		GUILayout.Space(5f);
		// Here the mode test comes first, so the SWITCH TEAM button is drawn only in TDM or CTP
		// modes.
		if ((GameManager.currentGameMode == GameManager.GameModeTypes.TDM || GameManager.currentGameMode == GameManager.GameModeTypes.CTP) && GUILayout.Button("SWITCH TEAM", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
		{
			gameManager.SendMessage("SwitchPlayerTeam");
		}
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUI.DragWindow();
	}

	private void ClanMenu(int id)
	{
		GobalTopButtonsNavigation();
		// Set on every pass while this screen is drawn.
		viewingIsClanMemberList = true;
		clanMembersOnlineListPosition = GUILayout.BeginScrollView(clanMembersOnlineListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("VIEW LIST OF CLANS", GUILayout.Width(230f), GUILayout.Height(globalActionButtonHeight)))
		{
			GameManager.instance.RequestClanListByAlphabet();
			clanListPosition = new Vector2(0f, 0f);
			displayScreenType = DisplayScreenTypes.ClanList;
		}
		// An empty yourClanID means the player has no clan; applications are offered only to
		// members whose yourClanRank is 3 or higher.
		if (GameManager.yourClanID != string.Empty && GameManager.yourClanRank >= 3)
		{
			GUILayout.Space(10f);
			if (GUILayout.Button("CLAN APPLICATIONS", GUILayout.Width(230f), GUILayout.Height(globalActionButtonHeight)))
			{
				GameManager.instance.RequestClanApplications();
				clanApplicationsListPosition = new Vector2(0f, 0f);
				displayScreenType = DisplayScreenTypes.ClanApplications;
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		// Clan members get LEAVE CLAN and MEMBER LIST side by side; everyone else gets one CREATE
		// CLAN button 470 wide, which matches two 230-wide buttons plus the 10-unit gap.
		if (GameManager.yourClanID != string.Empty)
		{
			if (GUILayout.Button("LEAVE CLAN", GUILayout.Width(230f), GUILayout.Height(globalActionButtonHeight)))
			{
				gameManager.LeaveClan();
			}
			GUILayout.Space(10f);
			if (GUILayout.Button("MEMBER LIST", GUILayout.Width(230f), GUILayout.Height(globalActionButtonHeight)))
			{
				GameManager.instance.RequestClanMembersListComplete(GameManager.yourClanID);
				displayScreenType = DisplayScreenTypes.ClanMemberList;
			}
		}
		else if (GUILayout.Button("CREATE CLAN", GUILayout.Width(470f), GUILayout.Height(globalActionButtonHeight)))
		{
			displayScreenType = DisplayScreenTypes.ClanCreator;
		}
		GUILayout.EndHorizontal();
		if (GameManager.yourClanID == string.Empty)
		{
			GUILayout.Label(loginTitleMessage);
			// The invite row shows only for a player without a clan who holds a non-empty
			// yourInviteClanID.
			if (GameManager.yourInviteClanID != string.Empty)
			{
				GUILayout.Space(10f);
				GUILayout.BeginHorizontal();
				if (GUILayout.Button("JOIN CLAN", GUILayout.Width(100f), GUILayout.Height(globalButtonHeight)))
				{
					loginTitleMessage = "Accept Clan Invite Request Sent";
					GameManager.instance.AcceptInviteToClan();
				}
				GUILayout.Space(5f);
				GUILayout.Label("Clan Invite from: " + GameManager.yourInviteClanName);
				GUILayout.EndHorizontal();
			}
		}
		else
		{
			// The header counts both lists, but only online members are listed below; for example,
			// 3 online and 5 offline give "3 Online - 8 Total - " followed by the status text.
			int totalMembers = GameManager.clanMembersListOnline.Count + GameManager.clanMembersListOffline.Count;
			GUILayout.Label(GameManager.clanMembersListOnline.Count + " Online - " + totalMembers + " Total - " + loginTitleMessage);
			// Reset on every pass so the numbering starts again at 1 each frame.
			listCounter = 0;
			foreach (KeyValuePair<string, string> member in GameManager.clanMembersListOnline)
			{
				listCounter++;
				tempPlayerID = member.Key;
				// The display name strips the substrings "simple" and "kong" from the ID; the
				// unstripped member.Key is still what is sent with the profile request.
				tempPlayerID = tempPlayerID.Replace("simple", string.Empty);
				tempPlayerID = tempPlayerID.Replace("kong", string.Empty);
				GUILayout.BeginHorizontal(GUI.skin.box);
				if (GUILayout.Button(listCounter + ": " + tempPlayerID, GUILayout.Width(165f), GUILayout.Height(globalButtonHeight)))
				{
					loginTitleMessage = "Processing Player Profile Request";
					// Profiles are hidden and the raw key is stored in netPlayerProfileID before
					// the request goes out, and the same raw key is sent with the request.
					GameManager.showProfiles = false;
					netPlayerProfileID = member.Key;
					GameManager.instance.RequestExtendedPlayerProfile(member.Key);
					displayScreenType = DisplayScreenTypes.NetPlayerProfile;
				}
				GUILayout.EndHorizontal();
			}
		}
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUI.DragWindow();
	}

	/// <summary>
	/// Lays out online and offline members as two side-by-side columns inside one scroll view, each
	/// button opening that player's extended profile.
	/// </summary>
	private void ClanMemberList(int id)
	{
		GobalTopButtonsNavigation();
		viewingIsClanMemberList = true;
		clanMembersListPosition = GUILayout.BeginScrollView(clanMembersListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		// The total is online plus offline, the same sum used on the clan menu.
		int totalMembers = GameManager.clanMembersListOnline.Count + GameManager.clanMembersListOffline.Count;
		GUILayout.Label(totalMembers + " Total - " + loginTitleMessage);
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();
		GUILayout.Label(GameManager.clanMembersListOnline.Count + " Online");
		listCounter = 0;
		foreach (KeyValuePair<string, string> onlineMember in GameManager.clanMembersListOnline)
		{
			listCounter++;
			tempPlayerID = onlineMember.Key;
			tempPlayerID = tempPlayerID.Replace("simple", string.Empty);
			tempPlayerID = tempPlayerID.Replace("kong", string.Empty);
			GUILayout.BeginHorizontal(GUI.skin.box);
			if (GUILayout.Button(listCounter + ": " + tempPlayerID, GUILayout.Width(165f), GUILayout.Height(globalButtonHeight)))
			{
				loginTitleMessage = "Processing Player Profile Request";
				GameManager.showProfiles = false;
				netPlayerProfileID = onlineMember.Key;
				GameManager.instance.RequestExtendedPlayerProfile(onlineMember.Key);
				displayScreenType = DisplayScreenTypes.NetPlayerProfile;
			}
			GUILayout.EndHorizontal();
			GUILayout.Space(globalButtonSpacer);
		}
		GUILayout.EndVertical();
		GUILayout.BeginVertical();
		GUILayout.Label(GameManager.clanMembersListOffline.Count + " Offline");
		// The offline column has its own counter, so its numbering starts at 1 no matter how many
		// online members came before it.
		offlineListCounter = 0;
		foreach (KeyValuePair<string, string> offlineMember in GameManager.clanMembersListOffline)
		{
			offlineListCounter++;
			tempPlayerID = offlineMember.Key;
			tempPlayerID = tempPlayerID.Replace("simple", string.Empty);
			tempPlayerID = tempPlayerID.Replace("kong", string.Empty);
			GUILayout.BeginHorizontal(GUI.skin.box);
			if (GUILayout.Button(offlineListCounter + ": " + tempPlayerID, GUILayout.Width(165f), GUILayout.Height(globalButtonHeight)))
			{
				loginTitleMessage = "Processing Player Profile Request";
				GameManager.showProfiles = false;
				netPlayerProfileID = offlineMember.Key;
				GameManager.instance.RequestExtendedPlayerProfile(offlineMember.Key);
				displayScreenType = DisplayScreenTypes.NetPlayerProfile;
			}
			GUILayout.EndHorizontal();
			GUILayout.Space(globalButtonSpacer);
		}
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		GUILayout.EndScrollView();
		GUI.DragWindow();
	}

	/// <summary>
	/// Shows the clan browser: a grid of AlphabetArray buttons, each of which sets a search range,
	/// a Largest Clans button, and the returned clans with their member counts.
	/// </summary>
	private void ClanList(int id)
	{
		GobalTopButtonsNavigation();
		clanListPosition = GUILayout.BeginScrollView(clanListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		GUILayout.BeginVertical();
		GUILayout.Label(GameManager.clanList.Count + " Clans From " + GameManager.clanSearchStart + " To " + GameManager.clanSearchEnd + " - " + loginTitleMessage);
		GUILayout.BeginHorizontal();
		for (int i = 0; i < GameManager.AlphabetArray.Length; i++)
		{
			// Whenever GameManager.IsModulo(i, 9) is true, the open row is closed and a new one
			// begun, so Begin and End calls stay paired however the grid wraps.
			if (GameManager.IsModulo(i, 9))
			{
				GUILayout.EndHorizontal();
				GUILayout.Space(1f);
				GUILayout.BeginHorizontal();
			}
			if (GUILayout.Button(GameManager.AlphabetArray[i], GUILayout.Width(40f), GUILayout.Height(globalButtonHeight)))
			{
				// The search range runs from the clicked entry to the entry after it; the last
				// entry sets clanSearchEnd to the literal text "null", not a null reference.
				GameManager.clanSearchStart = GameManager.AlphabetArray[i];
				if (i < GameManager.AlphabetArray.Length - 1)
				{
					GameManager.clanSearchEnd = GameManager.AlphabetArray[i + 1];
				}
				else
				{
					GameManager.clanSearchEnd = "null";
				}
				GameManager.instance.RequestClanListByAlphabet();
				clanListPosition = new Vector2(0f, 0f);
				displayScreenType = DisplayScreenTypes.ClanList;
			}
			GUILayout.Space(10f);
		}
		// This request leaves clanSearchStart, clanSearchEnd and the screen unchanged, so the
		// header still shows the last letter range.
		if (GUILayout.Button("Largest Clans", GUILayout.Width(140f), GUILayout.Height(globalButtonHeight)))
		{
			GameManager.instance.RequestClanListByLargest();
			clanListPosition = new Vector2(0f, 0f);
		}
		GUILayout.EndHorizontal();
		listCounter = 0;
		// Each clan's int key also looks up its member count in clanListTotalMembers.
		foreach (KeyValuePair<int, string> clan in GameManager.clanList)
		{
			listCounter++;
			tempPlayerID = clan.Value;
			tempPlayerID = tempPlayerID.Replace("simple", string.Empty);
			tempPlayerID = tempPlayerID.Replace("kong", string.Empty);
			GUILayout.BeginHorizontal();
			if (GUILayout.Button("PROFILE", GUILayout.Width(100f), GUILayout.Height(globalButtonHeight)))
			{
				loginTitleMessage = "Processing Clan Profile Request";
				GameManager.showProfiles = false;
				// The request uses the unstripped clan.Value; only the label uses the stripped
				// text.
				GameManager.instance.RequestClanProfileByName(clan.Value);
				displayScreenType = DisplayScreenTypes.ClanProfile;
			}
			GUILayout.Space(5f);
			string clanLabel = "# " + listCounter + "  -  ";
			// When the key is missing, no number is added and the label reads like "# 2  -
			// Members  -  " followed by the name.
			if (GameManager.clanListTotalMembers.ContainsKey(clan.Key))
			{
				clanLabel += GameManager.clanListTotalMembers[clan.Key];
			}
			clanLabel = clanLabel + " Members  -  " + tempPlayerID;
			GUILayout.Label(clanLabel, GUILayout.Width(270f));
			GUILayout.EndHorizontal();
			GUILayout.Space(globalButtonSpacer);
		}
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUI.DragWindow();
	}

	private void ClanApplications(int id)
	{
		GobalTopButtonsNavigation();
		clanApplicationsListPosition = GUILayout.BeginScrollView(clanApplicationsListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		// The same clan and rank test as on the clan menu is repeated here, so a player who fails
		// it sees only an empty scroll view.
		if (GameManager.yourClanID != string.Empty && GameManager.yourClanRank >= 3)
		{
			int totalApplications = GameManager.clanApplicationsList.Count;
			GUILayout.Label(totalApplications + " Total - " + loginTitleMessage);
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			listCounter = 0;
			foreach (KeyValuePair<int, string> clanApplications in GameManager.clanApplicationsList)
			{
				listCounter++;
				tempPlayerID = clanApplications.Value;
				tempPlayerID = tempPlayerID.Replace("simple", string.Empty);
				tempPlayerID = tempPlayerID.Replace("kong", string.Empty);
				GUILayout.BeginHorizontal(GUI.skin.box);
				if (GUILayout.Button("ACCEPT", GUILayout.Width(130f), GUILayout.Height(globalButtonHeight)))
				{
					loginTitleMessage = "Processing Application Accept Request";
					// Accept and Deny send the raw applicant value; this method does not remove
					// the entry from clanApplicationsList itself.
					GameManager.instance.AcceptClanApplication(clanApplications.Value);
				}
				GUILayout.Space(5f);
				if (GUILayout.Button("DENY", GUILayout.Width(130f), GUILayout.Height(globalButtonHeight)))
				{
					loginTitleMessage = "Processing Application Deny Request";
					GameManager.instance.DenyClanApplication(clanApplications.Value);
				}
				GUILayout.Space(5f);
				GUILayout.Label(listCounter + ": " + tempPlayerID);
				GUILayout.EndHorizontal();
				GUILayout.Space(globalButtonSpacer);
			}
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
		}
		GUILayout.EndScrollView();
		GUI.DragWindow();
	}

	/// <summary>
	/// Shows the clan creation form; its fields live in instance fields, so text typed in survives
	/// leaving the screen and coming back.
	/// </summary>
	private void ClanCreator(int id)
	{
		GobalTopButtonsNavigation();
		GUILayout.BeginHorizontal();
		if (GUILayout.Button(Localization.Get("Back"), GUILayout.Width(230f), GUILayout.Height(globalActionButtonHeight)))
		{
			// Before returning to the clan menu, Back asks for the clan's online members and the
			// player's own extended profile.
			GameManager.instance.RequestClanMembersListOnline(GameManager.yourClanID);
			GameManager.instance.RequestExtendedPlayerProfile(GameManager.yourPlayerID);
			displayScreenType = DisplayScreenTypes.ClanMenu;
		}
		GUILayout.Space(10f);
		// Once clicked, allowClanCreationButton is cleared and the button disappears, so no second
		// creation request can be sent until something sets the flag true again.
		if (GameManager.allowClanCreationButton && GUILayout.Button("CREATE CLAN", GUILayout.Width(230f), GUILayout.Height(globalActionButtonHeight)))
		{
			// The arguments go in the order name, tag, description, web site, which differs from
			// the order of the fields on screen.
			gameManager.CreateClan(clanNameInputField, clanTagInputField, clanDescriptionInputField, clanWebSiteInputField);
			loginTitleMessage = "Processing: Requesting Clan Creation";
			GameManager.allowClanCreationButton = false;
		}
		GUILayout.EndHorizontal();
		GUILayout.Label(loginTitleMessage);
		GUILayout.BeginHorizontal();
		GUILayout.Label("Clan Name:");
		GUILayout.Label("Tag:");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		// Each text field gets a control name that GUI.FocusControl or GUI.GetNameOfFocusedControl
		// can refer to.
		GUI.SetNextControlName("clanNameInputField");
		// TextField's second argument caps the input length: 22 for the name, 4 for the tag, 80
		// for the web site and 128 for the description.
		clanNameInputField = GUILayout.TextField(clanNameInputField, 22, GUILayout.Width(230f));
		GUILayout.Space(6f);
		GUI.SetNextControlName("clanTagInputField");
		clanTagInputField = GUILayout.TextField(clanTagInputField, 4, GUILayout.Width(230f));
		GUILayout.EndHorizontal();
		GUILayout.Space(6f);
		GUILayout.Label("Web Site:");
		GUILayout.Space(6f);
		GUI.SetNextControlName("clanWebSiteInputField");
		clanWebSiteInputField = GUILayout.TextField(clanWebSiteInputField, 80, GUILayout.Width(470f));
		GUILayout.Space(6f);
		GUILayout.Label("Description:");
		GUILayout.Space(6f);
		GUI.SetNextControlName("clanDescriptionInputField");
		clanDescriptionInputField = GUILayout.TextField(clanDescriptionInputField, 128, GUILayout.Width(470f));
		GUI.DragWindow();
	}

	/// <summary>
	/// Moves lightingQualitySelectedID back when passedBool is false and forward when it is true,
	/// wrapping at both ends; with four entries, stepping back from 0 gives 3 and stepping forward
	/// from 3 gives 0. Only the index changes here.
	/// </summary>
	private void QualityLighting(bool passedBool)
	{
		if (!passedBool)
		{
			QualityManager.lightingQualitySelectedID--;
			if (QualityManager.lightingQualitySelectedID < 0)
			{
				QualityManager.lightingQualitySelectedID = QualityManager.lightingQuality.Length - 1;
			}
		}
		else
		{
			QualityManager.lightingQualitySelectedID++;
			if (QualityManager.lightingQualitySelectedID > QualityManager.lightingQuality.Length - 1)
			{
				QualityManager.lightingQualitySelectedID = 0;
			}
		}
	}

	/// <summary>
	/// Wraps cameraDrawDistanceSelectedID around cameraDrawDistance the same way: false steps back,
	/// with 0 going to the last index, and true steps forward, with the last index going to 0.
	/// </summary>
	private void QualityCameraDrawDistance(bool passedBool)
	{
		if (!passedBool)
		{
			QualityManager.cameraDrawDistanceSelectedID--;
			if (QualityManager.cameraDrawDistanceSelectedID < 0)
			{
				QualityManager.cameraDrawDistanceSelectedID = QualityManager.cameraDrawDistance.Length - 1;
			}
		}
		else
		{
			QualityManager.cameraDrawDistanceSelectedID++;
			if (QualityManager.cameraDrawDistanceSelectedID > QualityManager.cameraDrawDistance.Length - 1)
			{
				QualityManager.cameraDrawDistanceSelectedID = 0;
			}
		}
	}
}
