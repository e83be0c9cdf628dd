/*
 * Draws two immediate-mode GUI views for the menu: a profile window for one networked player and a
 * per-team scoreboard. In ScoreboardList, pressing a row's number stores that player's id in
 * netPlayerProfileID, clears GameManager.showProfiles, requests the extended profile and switches
 * the screen to NetPlayerProfile. NetPlayerProfile then reads GameManager.extendedPlayerProfiles,
 * players and voicePlayers under that id, and shows profile data only while showProfiles is true
 * and the id is present. Its buttons set local flags and status text in loginTitleMessage and hand
 * the clan, moderation and voice requests to GameManager methods. Both methods are re-run on every
 * GUI event, so each Begin call must be matched by its End call in the same pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GameManagerMenu : MonoBehaviour
{
	/// <summary>
	/// Window body for the profile of the player whose id is held in netPlayerProfileID; the int
	/// parameter fits Unity's window-function signature, and the method closes with GUI.DragWindow.
	/// </summary>
	private void NetPlayerProfile(int id)
	{
		this.GobalTopButtonsNavigation();
		// BeginScrollView returns the new scroll offset, so it is stored back into
		// playerProfileListPosition to keep the position between passes; the matching
		// EndScrollView comes at the end of the method.
		this.playerProfileListPosition = GUILayout.BeginScrollView(this.playerProfileListPosition, false, false, new GUILayoutOption[]
		{
			GUILayout.Height(this.globalScrollableAreaHeight)
		});
		GUILayout.Label(this.loginTitleMessage, new GUILayoutOption[0]);
		// The two guest checks run in this order on each pass. Viewing a guest's profile sets
		// showProfiles to true, but if you are a guest as well, the second check sets it back to
		// false. After both checks a guest viewer therefore has profiles hidden.
		if (this.netPlayerProfileID.StartsWith("Guest"))
		{
			GUILayout.Label("Guests do not have Profiles.", new GUILayoutOption[0]);
			GameManager.showProfiles = true;
		}
		if (GameManager.yourPlayerID.StartsWith("Guest"))
		{
			GUILayout.Label("Guests do not have Profile Access.", new GUILayoutOption[0]);
			GameManager.showProfiles = false;
		}
		// The detail section is drawn only once the extended profile for this id is cached and
		// showProfiles is on. While a request is pending, this block is skipped and only the title
		// and the buttons below appear.
		if (GameManager.extendedPlayerProfiles.ContainsKey(this.netPlayerProfileID) && GameManager.showProfiles)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			// tempPlayerID is a shared scratch field that the scoreboard rows also overwrite; here
			// it holds the display name for this pass only.
			this.tempPlayerID = GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerName;
			// Removes every occurrence of "simple" and "kong" from the name before it is shown;
			// the scoreboard rows do the same stripping.
			this.tempPlayerID = this.tempPlayerID.Replace("simple", string.Empty);
			this.tempPlayerID = this.tempPlayerID.Replace("kong", string.Empty);
			GUILayout.Label(this.tempPlayerID, new GUILayoutOption[0]);
			GUILayout.EndVertical();
			GUILayout.Space(5f);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.Label("Rank: " + GameManager.extendedPlayerProfiles[this.netPlayerProfileID].level.ToString(), new GUILayoutOption[0]);
			GUILayout.EndVertical();
			GUILayout.Space(5f);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.Label("Score: " + GameManager.extendedPlayerProfiles[this.netPlayerProfileID].XP.ToString(), new GUILayoutOption[0]);
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.Space(5f);
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			// The && short-circuits, so the small CLAN button is drawn only when the player has a
			// non-empty clan id. Clicking it hides profile content, asks GameManager for that
			// clan's profile and switches the menu screen to ClanProfile.
			if (GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanID != string.Empty && GUILayout.Button("CLAN", new GUILayoutOption[]
			{
				GUILayout.Width(40f),
				GUILayout.Height(this.globalButtonHeight)
			}))
			{
				this.loginTitleMessage = "Processing Clan Profile Request";
				GameManager.showProfiles = false;
				GameManager.instance.RequestClanProfile(GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanID);
				this.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanProfile;
			}
			GUILayout.Space(5f);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.Space(3f);
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.Label(string.Empty + GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanName, new GUILayoutOption[0]);
			GUILayout.Space(5f);
			// Each clan, server and voice rank value is used as an index into
			// GameManager.PermissionRankTypes, so a stored rank must lie within that collection
			// for the lookup to succeed.
			GUILayout.Label("Clan Rank: " + GameManager.PermissionRankTypes[GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanRank], new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.Label("Server Rank: " + GameManager.PermissionRankTypes[GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanGameServersRank], new GUILayoutOption[0]);
			GUILayout.Space(5f);
			GUILayout.Label("Voice Rank: " + GameManager.PermissionRankTypes[GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanVoiceServersRank], new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.Space(5f);
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.Label("Kills: " + GameManager.extendedPlayerProfiles[this.netPlayerProfileID].totalKills.ToString(), new GUILayoutOption[0]);
			GUILayout.EndVertical();
			GUILayout.Space(5f);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.Label("Deaths: " + GameManager.extendedPlayerProfiles[this.netPlayerProfileID].totalDeaths.ToString(), new GUILayoutOption[0]);
			GUILayout.EndVertical();
			GUILayout.Space(5f);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.Label("NPC Kills: " + GameManager.extendedPlayerProfiles[this.netPlayerProfileID].totalNPCKills.ToString(), new GUILayoutOption[0]);
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.Space(5f);
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.Label("Kicked: " + GameManager.extendedPlayerProfiles[this.netPlayerProfileID].serverKicks.ToString(), new GUILayoutOption[0]);
			GUILayout.EndVertical();
			GUILayout.Space(5f);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.Label("Kick Votes: " + GameManager.extendedPlayerProfiles[this.netPlayerProfileID].serverKickVotes.ToString(), new GUILayoutOption[0]);
			GUILayout.EndVertical();
			GUILayout.Space(5f);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.Label("Banned: " + GameManager.extendedPlayerProfiles[this.netPlayerProfileID].serverIPBans.ToString(), new GUILayoutOption[0]);
			GUILayout.EndVertical();
			GUILayout.Space(5f);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.Label("Ban Votes: " + GameManager.extendedPlayerProfiles[this.netPlayerProfileID].serverIPBanVotes.ToString(), new GUILayoutOption[0]);
			GUILayout.EndVertical();
			GUILayout.Space(5f);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			// Reported is the sum of the hacking and language flag counts; for example, 2 hacking
			// flags plus 1 language flag shows 3.
			GUILayout.Label("Reported: " + (GameManager.extendedPlayerProfiles[this.netPlayerProfileID].hackingFlags + GameManager.extendedPlayerProfiles[this.netPlayerProfileID].languageFlags).ToString(), new GUILayoutOption[0]);
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
		}
		// globalButtonWidth_assigned is a scratch width that is reassigned before each button
		// group; the REPORT and CLAN tab pair uses the third width.
		this.globalButtonWidth_assigned = this.globalButtonWidth_3;
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		if (GUILayout.Button("REPORT", new GUILayoutOption[]
		{
			GUILayout.Width(this.globalButtonWidth_assigned),
			GUILayout.Height(this.globalButtonHeight)
		}))
		{
			// Both tab buttons toggle. Pressing the active tab returns to None, and pressing the
			// other tab switches to it, so at most one of the sub-panels below is shown.
			if (this.currentDisplayProfileType == GameManagerMenu.DisplayProfileTypes.Report)
			{
				this.currentDisplayProfileType = GameManagerMenu.DisplayProfileTypes.None;
			}
			else
			{
				this.currentDisplayProfileType = GameManagerMenu.DisplayProfileTypes.Report;
			}
		}
		GUILayout.Space(10f);
		if (GUILayout.Button("CLAN", new GUILayoutOption[]
		{
			GUILayout.Width(this.globalButtonWidth_assigned),
			GUILayout.Height(this.globalButtonHeight)
		}))
		{
			if (this.currentDisplayProfileType == GameManagerMenu.DisplayProfileTypes.Clan)
			{
				this.currentDisplayProfileType = GameManagerMenu.DisplayProfileTypes.None;
			}
			else
			{
				this.currentDisplayProfileType = GameManagerMenu.DisplayProfileTypes.Clan;
			}
		}
		GUILayout.EndHorizontal();
		// The Join and Clan sub-panels read the cached extended profile, so they repeat the guard
		// used for the detail section.
		if (GameManager.extendedPlayerProfiles.ContainsKey(this.netPlayerProfileID) && GameManager.showProfiles)
		{
			if (this.currentDisplayProfileType == GameManagerMenu.DisplayProfileTypes.Join)
			{
				this.globalButtonWidth_assigned = this.globalButtonWidth_1;
				// The voice button appears only when the player has both a current game server and
				// a current voice server. On the web build target checked below it only shows a
				// message. Otherwise it stores the room name in gameManager before switching to
				// the voice menu and calling VoiceLoaded.
				if (GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerCurrentGameServer != string.Empty && GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerCurrentVoiceServer != string.Empty && GUILayout.Button("JOIN THEIR VOICE CHAT SERVER", new GUILayoutOption[]
				{
					GUILayout.Width(this.globalButtonWidth_assigned),
					GUILayout.Height(this.globalButtonHeight)
				}))
				{
					if (this.gameManager.currentBuildTarget == GameManager.BuildTargetTypes.WebPlayerKongregate)
					{
						// The same text is written to all three message fields so it shows
						// whichever of them the current screen displays.
						this.loginTitleMessage = "Voice Chat is for Mobile Only";
						this.processingTypeMessage = "Voice Chat is for Mobile Only";
						this.processingMessage = "Voice Chat is for Mobile Only";
					}
					else
					{
						this.gameManager.voiceRoomNameToJoin = GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerCurrentVoiceServer;
						this.loginTitleMessage = "Loading";
						this.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceMenu;
						this.gameManager.VoiceLoaded();
					}
				}
			}
			if (this.currentDisplayProfileType == GameManagerMenu.DisplayProfileTypes.Clan)
			{
				// Promote and demote need your clan rank to be at least 4 and the target to be in
				// your own clan. Demote is hidden when you are viewing your own profile, while
				// promote is still offered.
				if (GameManager.yourClanRank >= 4 && GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanID == GameManager.yourClanID)
				{
					// Repeats the target's current clan rank name above the buttons so the effect
					// of a promote or demote is visible once the profile refreshes.
					GUILayout.Label("Clan Rank: " + GameManager.PermissionRankTypes[GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanRank] + string.Empty, new GUILayoutOption[0]);
					this.globalButtonWidth_assigned = this.globalButtonWidth_2;
					GUILayout.BeginHorizontal(new GUILayoutOption[0]);
					if (GUILayout.Button("CLAN PROMOTE", new GUILayoutOption[]
					{
						GUILayout.Width(this.globalButtonWidth_assigned),
						GUILayout.Height(this.globalButtonHeight)
					}))
					{
						this.gameManager.ClanPromote(this.netPlayerProfileID);
						this.loginTitleMessage = "Promote Request Sent";
					}
					if (this.netPlayerProfileID != GameManager.yourPlayerID)
					{
						GUILayout.Space(10f);
						if (GUILayout.Button("CLAN DEMOTE", new GUILayoutOption[]
						{
							GUILayout.Width(this.globalButtonWidth_assigned),
							GUILayout.Height(this.globalButtonHeight)
						}))
						{
							this.gameManager.ClanDemote(this.netPlayerProfileID);
							this.loginTitleMessage = "Demote Request Sent";
						}
					}
					GUILayout.EndHorizontal();
				}
				// Same pattern as the clan rank block, gated by your game servers rank and sending
				// the game-server promote and demote requests.
				if (GameManager.yourClanGameServersRank >= 4 && GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanID == GameManager.yourClanID)
				{
					GUILayout.Label("Clan Game Servers Rank: " + GameManager.PermissionRankTypes[GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanGameServersRank] + string.Empty, new GUILayoutOption[0]);
					this.globalButtonWidth_assigned = this.globalButtonWidth_2;
					GUILayout.BeginHorizontal(new GUILayoutOption[0]);
					if (GUILayout.Button("GAME SERVERS PROMOTE", new GUILayoutOption[]
					{
						GUILayout.Width(this.globalButtonWidth_assigned),
						GUILayout.Height(this.globalButtonHeight)
					}))
					{
						this.gameManager.ClanGameServersPromote(this.netPlayerProfileID);
						this.loginTitleMessage = "Promote Request Sent";
					}
					if (this.netPlayerProfileID != GameManager.yourPlayerID)
					{
						GUILayout.Space(10f);
						if (GUILayout.Button("GAME SERVERS DEMOTE", new GUILayoutOption[]
						{
							GUILayout.Width(this.globalButtonWidth_assigned),
							GUILayout.Height(this.globalButtonHeight)
						}))
						{
							this.gameManager.ClanGameServersDemote(this.netPlayerProfileID);
							this.loginTitleMessage = "Demote Request Sent";
						}
					}
					GUILayout.EndHorizontal();
				}
				// Same pattern again, gated by your voice servers rank and sending the
				// voice-server promote and demote requests.
				if (GameManager.yourClanVoiceServersRank >= 4 && GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanID == GameManager.yourClanID)
				{
					GUILayout.Label("Clan Voice Chat Servers Rank: " + GameManager.PermissionRankTypes[GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanVoiceServersRank] + string.Empty, new GUILayoutOption[0]);
					this.globalButtonWidth_assigned = this.globalButtonWidth_2;
					GUILayout.BeginHorizontal(new GUILayoutOption[0]);
					if (GUILayout.Button("VOICE CHAT PROMOTE", new GUILayoutOption[]
					{
						GUILayout.Width(this.globalButtonWidth_assigned),
						GUILayout.Height(this.globalButtonHeight)
					}))
					{
						this.gameManager.ClanVoiceServersPromote(this.netPlayerProfileID);
						this.loginTitleMessage = "Promote Request Sent";
					}
					if (this.netPlayerProfileID != GameManager.yourPlayerID)
					{
						GUILayout.Space(10f);
						if (GUILayout.Button("VOICE CHAT DEMOTE", new GUILayoutOption[]
						{
							GUILayout.Width(this.globalButtonWidth_assigned),
							GUILayout.Height(this.globalButtonHeight)
						}))
						{
							this.gameManager.ClanVoiceServersDemote(this.netPlayerProfileID);
							this.loginTitleMessage = "Demote Request Sent";
						}
					}
					GUILayout.EndHorizontal();
				}
				this.globalButtonWidth_assigned = this.globalButtonWidth_1;
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				// At most one of invite or kick can show. Invite needs clan rank 3 or more, a
				// target with no clan, and a target other than yourself. Otherwise, kick needs
				// your rank to be strictly above the target's, in the same clan. For example, your
				// rank 4 against a member of rank 2 shows kick; against a member of rank 4 nothing
				// shows.
				if (GameManager.yourClanRank >= 3 && GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanID == string.Empty && this.netPlayerProfileID != GameManager.yourPlayerID)
				{
					if (GUILayout.Button("INVITE TO CLAN", new GUILayoutOption[]
					{
						GUILayout.Width(this.globalButtonWidth_assigned),
						GUILayout.Height(this.globalButtonHeight)
					}))
					{
						this.gameManager.InviteToClan(this.netPlayerProfileID);
						this.loginTitleMessage = "Invite Request Sent";
					}
				}
				else if (GameManager.yourClanRank > GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanRank && GameManager.extendedPlayerProfiles[this.netPlayerProfileID].playerClanID == GameManager.yourClanID && this.netPlayerProfileID != GameManager.yourPlayerID)
				{
					// Kicking takes two clicks. The first click sets showingConfirmKick, which
					// swaps in CANCEL and CONFIRM buttons on later passes; either of those buttons
					// clears the flag again.
					if (!this.showingConfirmKick)
					{
						if (GUILayout.Button("KICK FROM CLAN", new GUILayoutOption[]
						{
							GUILayout.Width(this.globalButtonWidth_assigned),
							GUILayout.Height(this.globalButtonHeight)
						}))
						{
							this.showingConfirmKick = true;
						}
					}
					else
					{
						this.globalButtonWidth_assigned = this.globalButtonWidth_2;
						if (GUILayout.Button("CANCEL KICK", new GUILayoutOption[]
						{
							GUILayout.Width(this.globalButtonWidth_assigned),
							GUILayout.Height(this.globalButtonHeight)
						}))
						{
							this.showingConfirmKick = false;
						}
						GUILayout.Space(10f);
						if (GUILayout.Button("CONFIRM: KICK FROM CLAN", new GUILayoutOption[]
						{
							GUILayout.Width(this.globalButtonWidth_assigned),
							GUILayout.Height(this.globalButtonHeight)
						}))
						{
							this.gameManager.KickFromClan(this.netPlayerProfileID);
							this.loginTitleMessage = "Kick Request Sent";
							this.showingConfirmKick = false;
						}
					}
				}
				GUILayout.EndHorizontal();
			}
		}
		// The report panel is split by where the target is connected. The game-server block needs
		// an entry in GameManager.players and the voice block needs one in voicePlayers, so
		// either, both or neither may appear.
		if (this.currentDisplayProfileType == GameManagerMenu.DisplayProfileTypes.Report)
		{
			if (GameManager.players.ContainsKey(this.netPlayerProfileID) && GameManager.showProfiles)
			{
				GUILayout.Label("Game Server", new GUILayoutOption[0]);
				this.globalButtonWidth_assigned = this.globalButtonWidth_2;
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				// Admin buttons appear for the server's creator, or for a member of the server's
				// clan whose game servers rank reaches kickRankRequired for kick or
				// banIPRankRequired for ban. The two thresholds are checked separately, so a rank
				// may allow kicking but not banning.
				if (GameManager.instance.gameServerCreator == GameManager.yourPlayerID || (GameManager.gameServerClanID == GameManager.yourClanID && GameManager.yourClanGameServersRank >= GameManager.kickRankRequired))
				{
					if (GUILayout.Button("ADMIN KICK", new GUILayoutOption[]
					{
						GUILayout.Width(this.globalButtonWidth_assigned),
						GUILayout.Height(this.globalButtonHeight)
					}))
					{
						this.gameManager.AdminServerKick(this.netPlayerProfileID);
						this.loginTitleMessage = "KICK COMMAND SENT";
					}
					GUILayout.Space(10f);
				}
				if (GameManager.instance.gameServerCreator == GameManager.yourPlayerID || (GameManager.gameServerClanID == GameManager.yourClanID && GameManager.yourClanGameServersRank >= GameManager.banIPRankRequired))
				{
					if (GUILayout.Button("ADMIN IP BAN", new GUILayoutOption[]
					{
						GUILayout.Width(this.globalButtonWidth_assigned),
						GUILayout.Height(this.globalButtonHeight)
					}))
					{
						this.gameManager.AdminServerIPBan(this.netPlayerProfileID);
						this.loginTitleMessage = "BAN COMMAND SENT";
					}
				}
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				// Each vote or report button hides itself once used. The flag on the players entry
				// is set before the request is sent, so the button is gone on the next pass and
				// cannot be pressed twice for that entry. It is also hidden while the matching
				// request count in GameManager is zero or below.
				if (!GameManager.players[this.netPlayerProfileID].voteServerKick && GameManager.kickVoteRequests > 0)
				{
					if (GUILayout.Button("VOTE KICK", new GUILayoutOption[]
					{
						GUILayout.Width(this.globalButtonWidth_assigned),
						GUILayout.Height(this.globalButtonHeight)
					}))
					{
						GameManager.players[this.netPlayerProfileID].voteServerKick = true;
						this.gameManager.VoteServerKick(this.netPlayerProfileID);
						this.loginTitleMessage = "KICK VOTE SENT";
					}
					GUILayout.Space(10f);
				}
				// The && ordering means the button is drawn only when the flag is clear and votes
				// remain; the click handler therefore runs at most once per entry.
				if (!GameManager.players[this.netPlayerProfileID].voteServerIPBan && GameManager.banVoteRequests > 0 && GUILayout.Button("VOTE IP BAN", new GUILayoutOption[]
				{
					GUILayout.Width(this.globalButtonWidth_assigned),
					GUILayout.Height(this.globalButtonHeight)
				}))
				{
					GameManager.players[this.netPlayerProfileID].voteServerIPBan = true;
					this.gameManager.VoteServerIPBan(this.netPlayerProfileID);
					this.loginTitleMessage = "BAN VOTE SENT";
				}
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				if (!GameManager.players[this.netPlayerProfileID].reportLanguage && GameManager.languageFlagRequests > 0)
				{
					if (GUILayout.Button("REPORT LANGUAGE", new GUILayoutOption[]
					{
						GUILayout.Width(this.globalButtonWidth_assigned),
						GUILayout.Height(this.globalButtonHeight)
					}))
					{
						GameManager.players[this.netPlayerProfileID].reportLanguage = true;
						this.gameManager.ReportLanguage(this.netPlayerProfileID);
						this.loginTitleMessage = "Processing";
					}
					GUILayout.Space(10f);
				}
				if (!GameManager.players[this.netPlayerProfileID].reportHacking && GameManager.hackingFlagRequests > 0 && GUILayout.Button("REPORT HACKING", new GUILayoutOption[]
				{
					GUILayout.Width(this.globalButtonWidth_assigned),
					GUILayout.Height(this.globalButtonHeight)
				}))
				{
					GameManager.players[this.netPlayerProfileID].reportHacking = true;
					this.gameManager.ReportHacking(this.netPlayerProfileID);
					this.loginTitleMessage = "Processing";
				}
				GUILayout.EndHorizontal();
				GUILayout.Space(5f);
			}
			// Mirrors the game-server block against voicePlayers, using voiceServerCreator and
			// calling the voice-specific kick, ban, vote and report methods on gameManager.
			if (GameManager.voicePlayers.ContainsKey(this.netPlayerProfileID) && GameManager.showProfiles)
			{
				GUILayout.Label("Voice Chat Server", new GUILayoutOption[0]);
				this.globalButtonWidth_assigned = this.globalButtonWidth_2;
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				// The voice section compares voiceServerClanID together with the voice servers rank.
				if (GameManager.voiceServerCreator == GameManager.yourPlayerID || (GameManager.voiceServerClanID == GameManager.yourClanID && GameManager.yourClanVoiceServersRank >= GameManager.kickRankRequired))
				{
					if (GUILayout.Button("ADMIN KICK", new GUILayoutOption[]
					{
						GUILayout.Width(this.globalButtonWidth_assigned),
						GUILayout.Height(this.globalButtonHeight)
					}))
					{
						this.gameManager.AdminVoiceServerKick(this.netPlayerProfileID);
						this.loginTitleMessage = "KICK COMMAND SENT";
					}
					GUILayout.Space(10f);
				}
				if (GameManager.voiceServerCreator == GameManager.yourPlayerID || (GameManager.voiceServerClanID == GameManager.yourClanID && GameManager.yourClanVoiceServersRank >= GameManager.banIPRankRequired))
				{
					if (GUILayout.Button("ADMIN IP BAN", new GUILayoutOption[]
					{
						GUILayout.Width(this.globalButtonWidth_assigned),
						GUILayout.Height(this.globalButtonHeight)
					}))
					{
						this.gameManager.AdminVoiceServerIPBan(this.netPlayerProfileID);
						this.loginTitleMessage = "BAN COMMAND SENT";
					}
				}
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				// Vote and report availability uses the same GameManager request counts as the
				// game-server block, but the one-time flags live on the voicePlayers entry.
				if (!GameManager.voicePlayers[this.netPlayerProfileID].voteServerKick && GameManager.kickVoteRequests > 0)
				{
					if (GUILayout.Button("VOTE KICK", new GUILayoutOption[]
					{
						GUILayout.Width(this.globalButtonWidth_assigned),
						GUILayout.Height(this.globalButtonHeight)
					}))
					{
						GameManager.voicePlayers[this.netPlayerProfileID].voteServerKick = true;
						this.gameManager.VoteVoiceServerKick(this.netPlayerProfileID);
						this.loginTitleMessage = "KICK VOTE SENT";
					}
					GUILayout.Space(10f);
				}
				if (!GameManager.voicePlayers[this.netPlayerProfileID].voteServerIPBan && GameManager.banVoteRequests > 0 && GUILayout.Button("VOTE IP BAN", new GUILayoutOption[]
				{
					GUILayout.Width(this.globalButtonWidth_assigned),
					GUILayout.Height(this.globalButtonHeight)
				}))
				{
					GameManager.voicePlayers[this.netPlayerProfileID].voteServerIPBan = true;
					this.gameManager.VoteVoiceServerIPBan(this.netPlayerProfileID);
					this.loginTitleMessage = "BAN VOTE SENT";
				}
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				if (!GameManager.voicePlayers[this.netPlayerProfileID].reportLanguage && GameManager.languageFlagRequests > 0)
				{
					if (GUILayout.Button("REPORT LANGUAGE", new GUILayoutOption[]
					{
						GUILayout.Width(this.globalButtonWidth_assigned),
						GUILayout.Height(this.globalButtonHeight)
					}))
					{
						GameManager.voicePlayers[this.netPlayerProfileID].reportLanguage = true;
						// The one-time flag is kept on the voicePlayers entry, so one player can be
						// reported once from each list.
						this.gameManager.ReportVoiceLanguage(this.netPlayerProfileID);
						this.loginTitleMessage = "Processing";
					}
					GUILayout.Space(10f);
				}
				if (!GameManager.voicePlayers[this.netPlayerProfileID].reportHacking && GameManager.hackingFlagRequests > 0 && GUILayout.Button("REPORT HACKING", new GUILayoutOption[]
				{
					GUILayout.Width(this.globalButtonWidth_assigned),
					GUILayout.Height(this.globalButtonHeight)
				}))
				{
					GameManager.voicePlayers[this.netPlayerProfileID].reportHacking = true;
					this.gameManager.ReportVoiceHacking(this.netPlayerProfileID);
					this.loginTitleMessage = "Processing";
				}
				GUILayout.EndHorizontal();
			}
		}
		GUILayout.EndScrollView();
		// With no rectangle, DragWindow lets the whole window act as a drag handle; it runs after
		// all the controls are laid out.
		GUI.DragWindow();
	}

	/// <summary>
	/// Draws one team's column: a boxed header of the team label, K and D, followed by one boxed
	/// row per player in list order. thisTeam and myTeam are only passed on to
	/// ScoreboardTeamTitleLabel. An empty list draws just the header.
	/// </summary>
	private void ScoreboardList(List<PlayerProfile> passedTeamPlayersList, string passedTeamLabel, int thisTeam, int myTeam)
	{
		GUILayout.BeginVertical(new GUILayoutOption[0]);
		GUILayout.BeginHorizontal("box", new GUILayoutOption[0]);
		// Header widths are 150 for the label plus 25 each for K and D, 200 in all, against a row
		// box fixed at 210.
		this.ScoreboardTeamTitleLabel(passedTeamLabel, thisTeam, myTeam, 150);
		this.ScoreboardTeamTitleLabel("K", thisTeam, myTeam, 25);
		this.ScoreboardTeamTitleLabel("D", thisTeam, myTeam, 25);
		GUILayout.EndHorizontal();
		// listCounter is reset on each call, so every team numbers its rows from 1; the third
		// player in the list gets a button labelled 3.
		this.listCounter = 0;
		foreach (PlayerProfile player in passedTeamPlayersList)
		{
			this.listCounter++;
			GUILayout.BeginHorizontal("box", new GUILayoutOption[]
			{
				GUILayout.Width(210f)
			});
			this.tempPlayerID = player.playerID;
			this.tempPlayerID = this.tempPlayerID.Replace("simple", string.Empty);
			this.tempPlayerID = this.tempPlayerID.Replace("kong", string.Empty);
			// The numbered button opens that player's profile. It records the raw playerID, not
			// the stripped display name, in netPlayerProfileID, so the lookups in NetPlayerProfile
			// use the same key the request was made with.
			if (GUILayout.Button(this.listCounter.ToString(), new GUILayoutOption[]
			{
				GUILayout.Width(35f),
				GUILayout.Height(this.globalButtonHeight)
			}))
			{
				this.loginTitleMessage = "Processing Player Profile Request";
				GameManager.showProfiles = false;
				this.netPlayerProfileID = player.playerID;
				GameManager.instance.RequestExtendedPlayerProfile(player.playerID);
				this.displayScreenType = GameManagerMenu.DisplayScreenTypes.NetPlayerProfile;
			}
			// BAN is shown to the game server creator and to the one listed id. It sends the same
			// AdminServerIPBan as the profile screen.
			if (GameManager.instance.gameServerCreator == GameManager.yourPlayerID || GameManager.instance.yourPlayerioGameID == "simpleexampleadmin")
			{
				if (GUILayout.Button("BAN", new GUILayoutOption[]
				{
					GUILayout.Width(35f),
					GUILayout.Height(this.globalButtonHeight)
				}))
				{
					this.gameManager.AdminServerIPBan(player.playerID);
					this.loginTitleMessage = "BAN COMMAND SENT";
				}
			}
			// Your own row is tinted green and clanmates' rows orange. The non-empty check stops
			// two clanless players from matching on equal empty clan ids. GUI.contentColor is
			// global state, so it is reset to white at the end of each row before the next row is
			// drawn.
			if (GameManager.yourPlayerID == player.playerID)
			{
				GUI.contentColor = ColorsCustom.greenBright;
			}
			else if (GameManager.yourClanID == player.playerClanID && GameManager.yourClanID != string.Empty)
			{
				GUI.contentColor = ColorsCustom.orangeBright;
			}
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.Space(4f);
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			// Name 115 plus kills 30 plus deaths 30 gives 175, the same width as the rank and clan
			// line drawn under it.
			this.ScoreboardLabel(this.tempPlayerID, 115);
			this.ScoreboardLabel(player.kills.ToString(), 30);
			this.ScoreboardLabel(player.deaths.ToString(), 30);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			// The clan tag is inserted as stored; a player without a clan shows whatever
			// playerClanTag holds between the brackets.
			this.ScoreboardLabel("[Rank: " + player.level.ToString() + "][Clan: " + player.playerClanTag + "]", 175);
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.Space(this.globalButtonSpacer);
			GUI.contentColor = Color.white;
		}
		GUILayout.EndVertical();
	}

	/// <summary>
	/// Fixed-width label used for every scoreboard cell, so the columns line up across rows of the
	/// same team.
	/// </summary>
	private void ScoreboardLabel(string passedLabel, int passedWidth)
	{
		GUILayout.Label(passedLabel, new GUILayoutOption[]
		{
			GUILayout.Width(passedWidth)
		});
	}
}
