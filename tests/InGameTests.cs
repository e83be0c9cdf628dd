using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class InGameTests {
	[Fact]
	public void YourLevelPingAndBalanceShowInTheHud() {
		HostRun run = HostRun.InGame();
		// AO makes your rank 3 and AQ makes your coins 20. An incoming J is answered with a J to
		// the room.
		List<string> output = run.Run("msg 0 AO 100 3 7", "msg 0 AQ 50 20", "msg 0 J", "frames 2", "screen", "sent");

		Assert.Equal(3, GameManager.yourLevel);
		Assert.Contains("  HUDManager/accountInfo [label] Rank: 3 | Ping: 0", output);
		Assert.Contains("  CustomizeManager/premiumBalanceLabel [label] YourCoins: 20", output);
		Assert.Contains("sent ServerV1009 r1: J", output);
	}

	[Fact]
	public void AnotherPlayerJoinsMovesShootsAndLeaves() {
		HostRun run = HostRun.InGame();
		run.Run(HostRun.Bob, "frames 2");
		PlayerProfile bob = GameManager.players["simplebob"];
		Assert.Equal("simplebob", bob.playerGameObject.name);
		Assert.Equal("Team2", bob.playerGameObject.tag);
		Assert.Equal("bob", bob.playerGameObject.transform.Find("NameTag").GetComponent<TextMesh>().text);

		// Bob is sent to x 10 and then x 12. After 40 frames he has moved past x 9 and is
		// shooting.
		run.Run("frames 5", "msg 0 0 s:simplebob 10 5 6 0 90 0 1", "frames 10", "msg 0 0 s:simplebob 12 5 6 0 90 0 1", "frames 40");
		Assert.Equal(1, bob.animationComponent.shootingState);
		Assert.True(bob.playerTransform.position.x > 9f);

		run.Run("msg 0 BR s:simplebob", "frames 2");
		// Compared with == because a destroyed object only equals null through the engine check.
		Assert.True(bob.playerGameObject == null);
	}

	[Fact]
	public void ShootingPlayersFireBulletsFromThePool() {
		HostRun run = HostRun.InGame();
		run.Run(HostRun.Bob, "frames 2", "msg 0 2 s:simplebob 1", "frames 60");

		Assert.Equal(1, GameManager.players["simplebob"].playerStateShooting);
		// Bullets are pooled objects named after their prefab.
		Assert.Contains(Engine.AllObjects(), go => go.name.StartsWith("enemyBulletPrefab"));
	}

	[Fact]
	public void YourMovesAndStateAreSentWhileDeployed() {
		HostRun run = HostRun.Deployed();
		List<string> sent = run.Run("move 3 4 5", "frames 5", "sent");

		Assert.Contains("sent ServerV1009 r1: 0 3 4 5 0 0 0 0", sent);
		// An unchanged position is not sent again.
		Assert.DoesNotContain("sent ServerV1009 r1: 0 3 4 5 0 0 0 0", run.Run("frames 5", "sent"));
	}

	[Fact]
	public void ChatGoesToTheServerAndIncomingLinesShowWithTheSender() {
		HostRun run = HostRun.InGame();
		List<string> output = run.Run("send MenuTargets ChatroomScreen", "frames 1", "type 0 hello", "frames 1", "click SEND MESSAGE", "frames 1", "sent",
			HostRun.Bob, "msg 0 4 s:simplebob hi", "frames 2", "screen");

		Assert.Contains("sent ServerV1009 r1: 4 hello", output);
		// you in light blue, the other team in light red
		Assert.Contains(output, line => line.Contains("chatTextLines") && line.EndsWith("[80BFFF]Guest1: [-]hello"));
		Assert.Contains(output, line => line.Contains("chatTextLines") && line.EndsWith("[FF8080]bob: [-]hi"));
	}

	[Fact]
	public void DamageSetsYourHealthAndYourDeathReturnsToDeploy() {
		HostRun run = HostRun.Deployed();
		// BB sets your health directly. 60 shows as "60%".
		run.Run("msg 0 BB 60", "frames 2");
		Assert.Equal(60, GlobalPlayerHealth.hitPoints);
		Assert.Equal("60%", HUDManager.instance.holoHUDView.healthSmall.text);

		// BQ reports a death with Guest1, you, as the victim.
		run.Run(HostRun.Bob, "msg 0 BQ s:simplebob 1 0 0 0 s:Guest1 0 1 0 0 s: s:", "frames 2");
		Assert.False(GameManager.instance.playerIsAlive);
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.Deploy, GameManagerMenu.thisInstance.displayScreenType);
	}

	[Fact]
	public void AnotherPlayersDeathDropsADeadSplash() {
		HostRun run = HostRun.Deployed();
		run.Run(HostRun.Bob, "frames 2", "msg 0 BQ s:Guest1 1 0 0 0 s:simplebob 0 1 0 0 s: s:", "frames 2");

		Assert.True(GameManager.instance.playerIsAlive);
		Assert.Contains(Engine.AllObjects(), go => go.name == "killing object simplebob");
		// The dead player is moved below y -400 rather than removed from the players table.
		Assert.True(GameManager.players["simplebob"].playerTransform.position.y < -400f);
	}

	[Fact]
	public void TheScoreboardsSplitTheTeamsAndSortEachByKills() {
		HostRun run = HostRun.InGame();
		run.Run(HostRun.Bob, "msg 0 BS s:simplecarl 0 5 6 0 0 0 2 false 1 s: s: s: s:", "frames 2");
		// Carl is given 5 kills against bob's 0, so he sorts first within their team.
		GameManager.players["simplecarl"].kills = 5;
		AssertCarlAboveBob(run.Run("send MenuTargets FinalScoreboard", "frames 1", "screen"));

		Assert.Contains(ScoreboardProfiles.instance.enemyScoreboardProfilesByUserID.Keys, id => id == "simplebob");
		Assert.Contains(ScoreboardProfiles.instance.allyScoreboardProfilesByUserID.Keys, id => id == "Guest1");
		AssertCarlAboveBob(run.Run("send MenuTargets WinScreen", "frames 1", "screen"));
	}

	static void AssertCarlAboveBob(List<string> screen) {
		int carl = screen.FindIndex(line => line.Contains("carl"));
		// "| bob" matches the shown name, not paths or ids containing simplebob.
		int bob = screen.FindIndex(line => line.Contains("| bob"));
		Assert.True(carl >= 0 && carl < bob);
	}

	[Fact]
	public void TheRoundEndsOnTheFinalScoreboardAndTheNextRoundReturnsToDeploy() {
		HostRun run = HostRun.Deployed();
		// BT ends the round with team 2 as the winner.
		run.Run("msg 0 BT 2 Alpha Delta", "frames 2");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.FinalScoreboard, GameManagerMenu.thisInstance.displayScreenType);
		Assert.Equal(2, GameManager.instance.finalWinningTeam);

		run.Run("click READY FOR NEXT ROUND", "frames 2");
		Assert.False(GameManager.instance.showingFinalScoreboard);
	}

	[Fact]
	public void ReachingTheGoalWinsAndGoesToDeploy() {
		HostRun run = HostRun.Deployed();
		// Standing at (0, 0, 29) reaches the goal within the wait.
		run.Run("move 0 0 29", "wait 2");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.WinScreen, GameManagerMenu.thisInstance.displayScreenType);

		run.Run("click GO TO DEPLOY", "frames 2");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.Deploy, GameManagerMenu.thisInstance.displayScreenType);
	}
}

public class InGameHitsAndModelsTests {
	[Fact]
	public void HittingAnotherPlayerSendsTheHitAndShowsTheCrosshairHit() {
		HostRun run = HostRun.Deployed();
		// V reports a body hit and W a headshot.
		List<string> sent = run.Run(HostRun.Bob, "frames 2", "send GameManager ApplyDamageToNetworkPlayer simplebob", "send GameManager ApplyDamageToNetworkPlayerHS simplebob", "sent");

		Assert.Contains("sent ServerV1009 r1: V simplebob", sent);
		Assert.Contains("sent ServerV1009 r1: W simplebob", sent);
		Assert.True(CrossHairManager.instance.crossHairHit.activeSelf);
	}

	[Fact]
	public void AnotherPlayersModelChangeRemakesAndColoursIt() {
		HostRun run = HostRun.InGame();
		run.Run(HostRun.Bob, "frames 2");
		GameObject before = GameManager.players["simplebob"].playerGameObject;
		// CA rebuilds bob's model and tints it with the colour FF0000.
		run.Run("msg 0 CA s:simplebob l:10 FF0000", "frames 2");

		PlayerProfile bob = GameManager.players["simplebob"];
		// The old model is destroyed and a new one takes its place.
		Assert.True(before == null);
		Assert.NotNull(bob.playerGameObject);
		Assert.All(bob.playerNetworkVehicleManager.characterLOD0Renderer.sharedMesh.colors32, c => Assert.Equal("RGBA(255, 0, 0, 255)", c.ToString()));
	}
}

public class InGameTeamsAndDeathsTests {
	[Fact]
	public void TheTabKeyOpensTheDeployScreenFromTheGame() {
		HostRun run = HostRun.Deployed();
		run.Run("key Tab", "frames 2");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.Deploy, GameManagerMenu.thisInstance.displayScreenType);
	}

	[Fact]
	public void TeamSwitchesMoveYouAndOthers() {
		HostRun run = HostRun.InGame();
		// O moves a player to a team. Bob's tag follows his team.
		run.Run(HostRun.Bob, "frames 2", "msg 0 O s:simplebob 1", "frames 1");
		Assert.Equal("Team1", GameManager.players["simplebob"].playerGameObject.tag);

		run.Run("msg 0 O s:Guest1 2", "frames 1");
		Assert.Equal(2, GameManager.myTeamID);
	}

	[Fact]
	public void AZombieKillingYouEndsYourLife() {
		HostRun run = HostRun.Deployed();
		// P reports a zombie kill, here of you.
		run.Run("msg 0 P s:Guest1 1 0 1 0", "frames 2");
		Assert.False(GameManager.instance.playerIsAlive);
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.Deploy, GameManagerMenu.thisInstance.displayScreenType);
	}
}
