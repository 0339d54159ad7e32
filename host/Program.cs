// The start: does Unity's part for the game's scripts. Reads the player's commands from stdin, one a
// line, and prints the screen after each. PlayerPrefs are kept in baccarat.prefs in the current folder.
using System;

public static class Program
{
	public static int Main()
	{
		Game game = new Game("baccarat.prefs");
		Console.WriteLine(game.Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "") continue;
			Console.WriteLine("> " + line.Trim());
			try { Console.WriteLine(game.Command(line)); }
			catch (ArgumentException e) { Console.WriteLine(e.Message); }
		}
		return 0;
	}
}
