/*
 * Checks the account flows of the menu: login, failed login, guest play, registration, password
 * recovery, saved logins and the quality steppers. Each test builds a HostRun and drives it with a
 * script of text commands that set fields, send messages to named objects, type into inputs, click
 * labels and step frames. It then asserts on static game state, on GameServer's users and rooms,
 * and on the lines the screen command returns. WithUser seeds an account in GameServer.users so
 * that a login, a taken name or a recovery finds it. The tests share static fields, so the guest
 * test resets isLoggedInAsGuest at its end.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PlayerIOClient;
using Xunit;

public class AccountTests {
	static HostRun WithUser(string username, string password) {
		HostRun run = new HostRun();
		GameServer.users[username] = new GameServer.User { username = username, password = password, email = username + "@example.com" };
		return run;
	}

	/// <summary>
	/// Fills both login fields and sends Login to LoginManager, with frame steps before and after
	/// so the fields exist before they are set and the reply is handled before the caller asserts.
	/// </summary>
	static void Login(HostRun run, string username, string password) {
		run.Run("frames 2", "set usernameField " + username, "set passwordField " + password, "send LoginManager Login", "frames 3");
	}

	[Fact]
	public void LoggingInJoinsTheInfoRoomAndListsTheServers() {
		HostRun run = WithUser("alice", "secret");
		run.Run("db Official NewestVersion nvd=Version_2.0");
		Login(run, "alice", "secret");

		// The player ID is "simple" followed by the username, so alice becomes simplealice and
		// carol becomes simplecarol.
		Assert.Equal("simplealice", GameManager.yourPlayerID);
		Assert.Equal("Version_2.0", GameManagerMenu.thisInstance.newestVersionDisplay);
		Assert.True(GameManager.joinedInfoRoom);
		// Slot 2 of netRooms holds the info room connection, whose room id is "$service-room$".
		Assert.Equal("$service-room$", GameManager.instance.netRooms[2].connection.room.id);
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.ServerList, GameManagerMenu.thisInstance.displayScreenType);
		// No rooms are seeded, so the server list summary reports 0 servers and 0 players.
		Assert.Contains("| 0 Servers - 0 Players - ", run.Run("screen"));
	}

	[Theory]
	[InlineData("alice", "wrong", "Invalid password")]
	[InlineData("nobody", "secret", "Unknown user: nobody")]
	public void AFailedLoginReturnsToTheLoginScreenWithTheError(string username, string password, string error) {
		// A wrong password and an unknown name must both end on the login screen, with the
		// server's error text shown in popUpDescription.
		HostRun run = WithUser("alice", "secret");
		Login(run, username, password);

		Assert.Equal(GameManagerMenu.DisplayScreenTypes.LoginScreen, GameManagerMenu.thisInstance.displayScreenType);
		Assert.Equal("Login has Failed - Please Try Again", GameManagerMenu.thisInstance.loginTitleMessage);
		Assert.Contains(error, GameManagerMenu.errorMessage);
		Assert.Contains(run.Run("screen"), line => line.Contains("popUpDescription [label]") && line.Contains(error));
		// An empty GameServer.rooms shows that a failed login joins no room.
		Assert.Empty(GameServer.rooms);
	}

	[Fact]
	public void PlayingAsGuestHidesTheCoinStore() {
		HostRun run = new HostRun();
		run.Run("frames 2", "send LoginManager LoginAsGuest", "frames 3");

		Assert.True(GameManager.isLoggedInAsGuest);
		// The first guest in a run is Guest1, which the builder tests rely on in their AP
		// messages.
		Assert.StartsWith("Guest", GameManager.yourPlayerID);
		Assert.True(GameManager.joinedInfoRoom);
		Assert.False(MenuManager.instance.getPremiumButton.activeSelf);
		Assert.False(MenuManager.instance.purchaseHistoryButton.activeSelf);
		// The flag is static and would carry into later tests in the same process, so it is
		// cleared here.
		GameManager.isLoggedInAsGuest = false;
	}

	/// <summary>
	/// Inputs 0, 1 and 2 get the username, the password "pw" and the email; the screen lines after
	/// the Register click are returned.
	/// </summary>
	static List<string> Register(HostRun run, string username) {
		return run.Run("frames 2", "send MenuTargets Register", "frames 1", "type 0 " + username, "type 1 pw", "type 2 " + username + "@example.com", "frames 1", "click Register", "frames 3", "screen");
	}

	[Fact]
	public void RegisteringLogsInAsTheNewUser() {
		HostRun run = new HostRun();
		Register(run, "carol");

		// The stored account carries the typed password, so the registration reached GameServer.
		Assert.Equal("pw", GameServer.users["carol"].password);
		Assert.Equal("simplecarol", GameManager.yourPlayerID);
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.ServerList, GameManagerMenu.thisInstance.displayScreenType);
	}

	[Fact]
	public void ATakenNameFailsRegistrationAndBackReturnsToLogin() {
		HostRun run = WithUser("carol", "other");
		List<string> screen = Register(run, "carol");

		Assert.Equal(GameManagerMenu.DisplayScreenTypes.RegisterScreen, GameManagerMenu.thisInstance.displayScreenType);
		Assert.Contains("  MenuManager/popUpDescription [label] Registration has Failed - Please Try Again", screen);
		// The existing account keeps its password "other", so the taken name was not overwritten.
		Assert.Equal("other", GameServer.users["carol"].password);

		run.Run("click Back", "frames 1");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.LoginScreen, GameManagerMenu.thisInstance.displayScreenType);
	}

	[Theory]
	[InlineData("alice", GameManager.ConnectionResultTypes.PasswordRecoveryEmailed)]
	[InlineData("alice@example.com", GameManager.ConnectionResultTypes.PasswordRecoveryEmailed)]
	[InlineData("nobody", GameManager.ConnectionResultTypes.PasswordRecoveryFailed)]
	public void RecoveringAPasswordNeedsAKnownUser(string usernameOrEmail, GameManager.ConnectionResultTypes result) {
		HostRun run = WithUser("alice", "secret");
		// Recovery takes either the username or the account's email, and an unknown value gives
		// PasswordRecoveryFailed.
		run.Run("frames 2", "send MenuTargets PasswordRecovery", "frames 1", "type 0 " + usernameOrEmail, "frames 1", "click Recover Password", "frames 3");

		Assert.Equal(result, GameManager.instance.connectionResultType);
	}

	[Theory]
	[InlineData(true, "dave", "pw")]
	[InlineData(false, "", "")]
	public void ASavedLoginFillsTheLoginPanelOnTheNextStart(bool save, string keptUsername, string keptPassword) {
		HostRun first = new HostRun();
		// Both save toggles get the theory's flag before logging in.
		first.Run("frames 2", "set usernameField dave", "set passwordField pw", "set saveUsername " + save, "set savePassword " + save, "send LoginManager Login", "frames 3");

		// The second run reuses the first run's prefs file, so it starts as the game would after a
		// restart.
		HostRun next = new HostRun(first.playerPrefsFile);
		List<string> screen = next.Run("frames 2", "screen");
		// With saving off, the fields come back empty; with it on, they hold dave and pw.
		Assert.Contains("  MenuManager/menuParent/loginContent/LoginManager/usernameField [input] " + keptUsername, screen);
		Assert.Contains("  MenuManager/menuParent/loginContent/LoginManager/passwordField [input] " + keptPassword, screen);
		Assert.Contains("  MenuManager/menuParent/loginContent/LoginManager/savePassword [toggle] " + save, screen);
		// Deleting the file keeps the saved login out of later runs.
		File.Delete(first.playerPrefsFile);
	}

	[Fact]
	public void TheQualitySteppersWrapAtTheEnds() {
		HostRun run = new HostRun();
		run.Run("frames 2");
		int shader = QualityManager.shaderQualitySelectedID;
		// Three increases are expected to come back to the starting shader level, which shows the
		// stepper wraps past its top.
		List<string> screen = run.Run("send LoginManager IncreaseAndUpdateShaderQuality", "send LoginManager IncreaseAndUpdateShaderQuality", "send LoginManager IncreaseAndUpdateShaderQuality", "frames 1", "screen");
		Assert.Equal(shader, QualityManager.shaderQualitySelectedID);

		QualityManager.textureQualitySelectedID = 0;
		// Stepping down from level 0 wraps to the last texture level, whose label reads High.
		screen = run.Run("send LoginManager DecreaseAndUpdateTextureQuality", "frames 1", "screen");
		Assert.Equal(QualityManager.textureQuality.Length - 1, QualityManager.textureQualitySelectedID);
		Assert.Contains("  MenuManager/menuParent/loginContent/LoginManager/textureQualityValueLabel [label] High", screen);
	}
}
