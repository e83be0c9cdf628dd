// Drives the start the way a user does: the host builds the scene and each command goes through
// the same method that reads standard input. PlayerPrefs go to a fresh file for each run.
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HostRun {
	public readonly List<string> output = new List<string>();
	public readonly GameHost host;
	public readonly string playerPrefsFile;

	public HostRun() : this(Path.GetTempFileName()) { }

	// a run that keeps the PlayerPrefs file of an earlier one
	public HostRun(string playerPrefsFile) {
		this.playerPrefsFile = playerPrefsFile;
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", playerPrefsFile);
		host = new GameHost(output.Add);
	}

	// a game room that the server lists, with what the code reads of its data
	public const string Room = "room ServerV1009 {0} MapName=Docks GameMode={1} MapID=17 MaxPlayers=16 ServerName={0} MapVersionNumber=111 CurrentPing=5 ServerCreator=simplebob BelongsToCreatorsClan=False BelongsToClanName=YES BelongsToClanTag=YES";

	// logged in as a guest, joined to a listed game room and given your id
	public static HostRun InGame() {
		HostRun run = new HostRun();
		run.Run(string.Format(Room, "r1", 2), "frames 2", "send LoginManager LoginAsGuest", "frames 5", "click Join", "frames 5",
			"msg 0 AP s:Guest1 2 1 Alpha Delta s:simplebob false 0 0 s: s: s:", "frames 2");
		return run;
	}

	// registered and logged in as alice, in the info room
	public static HostRun LoggedIn() {
		HostRun run = new HostRun();
		run.Run("frames 2", "send MenuTargets Register", "frames 1", "type 0 alice", "type 1 pw", "frames 1", "click Register", "frames 5", "sent");
		return run;
	}

	public static HostRun Deployed() {
		HostRun run = InGame();
		run.Run("send PlayManager DeployNow", "frames 60", "sent");
		return run;
	}

	// another player, bob, joins on team 2 at (0, 5, 6)
	public const string Bob = "msg 0 BS s:simplebob 0 5 6 0 0 0 2 false 1 s: s: s: s:";

	// runs the commands; returns what they printed
	public List<string> Run(params string[] commands) {
		int start = output.Count;
		foreach (string command in commands) host.Run(command);
		return output.GetRange(start, output.Count - start);
	}
}
