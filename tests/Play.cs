using System;
using System.IO;
using UnityEngine;

// Starts games for the tests, on PlayerPrefs kept in memory, and keeps what they log.
static class Play
{
	static StringWriter sLog;

	public static string Log { get { return sLog.ToString(); } }

	// A new game at its main menu, the phone's request log and the game's log emptied.
	public static Game Start()
	{
		sLog = new StringWriter();
		Console.SetOut(sLog);
		PhoneServices.Requests.Clear();
		PhoneServices.AnswerStorePaid(false);
		return new Game(null);
	}

	// A game at the table whose shoe, dealt from its second card (the pointer a run starts at),
	// holds these card values in order: player, banker, player, banker, then the third cards;
	// -1 takes any card.
	public static Game AtTable(params int[] shoe)
	{
		Game game = Start();
		SeedShoe(shoe);
		game.Command("click PlayButton");
		return game;
	}

	// Seeds Random so that the next shuffled deck starts, at its second card, with these values.
	public static void SeedShoe(params int[] shoe)
	{
		for (int seed = 0; ; seed++)
		{
			UnityEngine.Random.seed = seed;
			int[] deck = CommonData.generateRandomNumbers(1, 52);
			int i = 0;
			while (i < shoe.Length && (shoe[i] < 0 || CardValue(deck[i + 1]) == shoe[i])) i++;
			if (i < shoe.Length) continue;
			UnityEngine.Random.seed = seed;
			return;
		}
	}

	static int CardValue(int cardId)
	{
		return cardId % 13 < 10 ? cardId % 13 : 0;
	}

	// Places bets by dragging chips from the low stacks: "Player 5", "Banker 10"...
	public static void Bet(Game game, string area, params int[] chips)
	{
		foreach (int chip in chips) game.Command("drag ChipStack" + chip + " " + area);
	}

	// Holds the back key down for half a second, as a long press does.
	public static string HoldEscape(Game game)
	{
		Engine.SetKey(KeyCode.Escape, true);
		string screen = game.Command("wait 0.5");
		Engine.SetKey(KeyCode.Escape, false);
		return screen;
	}

	public static string Deal(Game game)
	{
		game.Command("click DealButton");
		return game.Command("wait 9");
	}
}
