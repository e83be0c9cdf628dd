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

	// runs the commands; returns what they printed
	public List<string> Run(params string[] commands) {
		int start = output.Count;
		foreach (string command in commands) host.Run(command);
		return output.GetRange(start, output.Count - start);
	}
}
