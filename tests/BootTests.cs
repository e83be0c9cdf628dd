/*
 * Boots a fresh HostRun and checks that it lands on the login screen with empty login fields and
 * both save toggles off.
 */
using System.Collections.Generic;
using Xunit;

public class BootTests {
	[Fact]
	public void TheGameBootsToTheLoginScreen() {
		HostRun run = new HostRun();
		List<string> screen = run.Run("frames 2", "screen");

		Assert.NotNull(GameManager.instance);
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.LoginScreen, GameManagerMenu.thisInstance.displayScreenType);
		// The value follows the [input] tag, so ending on a space means the field is empty.
		Assert.Contains("  MenuManager/menuParent/loginContent/LoginManager/usernameField [input] ", screen);
		Assert.Contains("  MenuManager/menuParent/loginContent/LoginManager/passwordField [input] ", screen);
		Assert.Contains("  MenuManager/menuParent/loginContent/LoginManager/saveUsername [toggle] False", screen);
		Assert.Contains("  MenuManager/menuParent/loginContent/LoginManager/savePassword [toggle] False", screen);
	}
}
