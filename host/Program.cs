// The start's entry: reads commands from standard input, one a line, until quit or the end.
using System;

public static class Program {
	public static void Main() {
		GameHost host = new GameHost(Console.WriteLine);
		string line;
		while ((line = Console.ReadLine()) != null && host.Run(line)) { }
	}
}
