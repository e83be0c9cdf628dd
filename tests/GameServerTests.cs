using System.Collections.Generic;
using System.Linq;
using PlayerIOClient;
using Xunit;

public class GameServerTests {
	/// <summary>
	/// The rooms are added before login so that the server list shows them.
	/// </summary>
	static List<string> ServerList(HostRun run, params string[] rooms) {
		run.Run(rooms);
		return run.Run("frames 2", "send LoginManager LoginAsGuest", "frames 5", "screen");
	}

	[Fact]
	public void TheServerListShowsEachRoomWithItsState() {
		HostRun run = new HostRun();
		List<string> screen = ServerList(run,
			string.Format(HostRun.Room, "open", 2),
			string.Format(HostRun.Room, "full", 2) + " CurrentPlayers=16",
			string.Format(HostRun.Room, "newer", 2).Replace("MapVersionNumber=111", "MapVersionNumber=120"),
			string.Format(HostRun.Room, "older", 2).Replace("MapVersionNumber=111", "MapVersionNumber=105"));
		string list = string.Join("\n", screen);

		// The totals count four rooms and sum their players: 16 from the full room, 0 from the
		// others.
		Assert.Contains("| 4 Servers - 16 Players - ", run.Run("frames 1", "screen"));
		Assert.Contains("| [button] Join\n| 0 / 16\n| open", list);
		Assert.Contains("| Full\n| Game\n| 16 / 16\n| full", list);
		Assert.Contains("| Update\n| Required\n| 0 / 16\n| newer", list);
		Assert.Contains("| Old\n| Map\n| 0 / 16\n| older", list);
	}

	[Fact]
	public void AFilterHidesItsMode() {
		HostRun run = new HostRun();
		ServerList(run, string.Format(HostRun.Room, "tdm", 2), string.Format(HostRun.Room, "mmo", 1));
		// "#2" toggles the filter for game mode 2. Room tdm uses mode 2 and mmo mode 1.
		run.Run("click Filters", "frames 1", "click #2", "frames 2");
		string list = string.Join("\n", run.Run("screen"));

		Assert.False(GameManager.gameModeDisplayTypes[2]);
		Assert.DoesNotContain("| tdm", list);
		Assert.Contains("| mmo", list);
		// The filter table is static, so the second click turns mode 2 back on for later tests.
		run.Run("click #2", "frames 1");
		Assert.True(GameManager.gameModeDisplayTypes[2]);
	}

	[Fact]
	public void CreatingAServerLoadsTheMapAndJoinsTheNewRoom() {
		HostRun run = new HostRun();
		run.Run("frames 2", "send LoginManager LoginAsGuest", "frames 5", "click CreateServer", "frames 2", "click Next", "frames 2", "type 0 MyServer", "frames 1", "click Create", "frames 5");

		Assert.Equal("MyServer", GameManagerMenu.thisInstance.roomDataToSend["ServerName"]);
		// Created game rooms have the type ServerV1009.
		GameServer.Room room = GameServer.rooms.Single(r => r.roomType == "ServerV1009");
		Assert.Equal("MyServer", room.data["ServerName"]);
		Assert.Same(room, GameManager.instance.netRooms[0].connection.room);
		Assert.True(GameManager.joinedroom);
		// After joining, the client waits for the player profile.
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.RequestPlayerProfileProcessingScreen, GameManagerMenu.thisInstance.displayScreenType);
	}

	[Fact]
	public void JoiningAListedServerJoinsThatRoom() {
		HostRun run = HostRun.InGame();

		Assert.Equal("r1", GameManager.instance.netRooms[0].connection.room.id);
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.Deploy, GameManagerMenu.thisInstance.displayScreenType);
	}

	[Fact]
	public void DeployingSpawnsThePlayerAndShowsTheHud() {
		HostRun run = HostRun.InGame();
		// Deploying sends AB 1 and Q. 60 frames let the spawn finish.
		List<string> sent = run.Run("send PlayManager DeployNow", "frames 60", "sent");

		Assert.Contains("sent ServerV1009 r1: AB 1", sent);
		Assert.Contains("sent ServerV1009 r1: Q", sent);
		Assert.True(GameManager.instance.playerIsAlive);
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.None, GameManagerMenu.thisInstance.displayScreenType);
		Assert.True(HUDManager.instance.hudParent.activeSelf);
	}

	[Fact]
	public void SuicideReturnsToDeployAndSwitchingTeamsAsksTheServer() {
		HostRun run = HostRun.Deployed();
		run.Run("send PlayManager Suicide", "frames 2");

		Assert.False(GameManager.instance.playerIsAlive);
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.Deploy, GameManagerMenu.thisInstance.displayScreenType);
		Assert.Contains("sent ServerV1009 r1: O", run.Run("send PlayManager SwitchTeams", "sent"));
	}

	[Fact]
	public void LeavingDropsTheRoomsAndShowsTheServerList() {
		HostRun run = HostRun.InGame();
		run.Run("send GameManager ForceDisconnect", "frames 2");
		Assert.False(GameManager.joinedroom);
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.ServerList, GameManagerMenu.thisInstance.displayScreenType);

		run = HostRun.InGame();
		// A pause drops even the info room and explains why in the popup.
		List<string> screen = run.Run("send GameManager OnApplicationPause true", "frames 2", "screen");
		Assert.False(GameManager.joinedInfoRoom);
		Assert.Contains("  MenuManager/popUpDescription [label] Disconnected from servers because the game closed", screen);
	}

	[Fact]
	public void ForceCloseQuitsWhenNoAdLoads() {
		HostRun run = new HostRun();
		run.Run("frames 2", "send MenuTargets ExitConfirm", "frames 1", "send ExitManager ForceClose", "frames 1");

		Assert.True(run.host.quit);
		Assert.True(UnityEngine.Application.isQuitting);
	}

	[Fact]
	public void QuittingWithoutAdsIsOfferedOnlyWhenAdsAreOff() {
		HostRun run = new HostRun();
		run.Run("frames 2", "send LoginManager LoginAsGuest", "frames 5");
		Assert.False(ExitManager.instance.optionalForceClose.activeSelf);
		// The DA message arrives on slot 2, the info room. Only true offers the option.
		run.Run("msg 2 DA false", "frames 1");
		Assert.False(ExitManager.instance.optionalForceClose.activeSelf);
		run.Run("msg 2 DA true", "frames 1");
		Assert.True(ExitManager.instance.optionalForceClose.activeSelf);
	}
}
