/*
 * Checks baccarat rules on rigged rounds: Play.AtTable seeds Random so the shoe opens with chosen
 * card values (player, banker, player, banker, then third cards), bets are dragged onto the table,
 * and the log, the screen text and the saved credit are searched. Round covers the common case of
 * 10 on Player.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on: the deal, the payouts, the bets, the shoe and the achievements.
public class RuleTests
{
	// Deals a round from this shoe with a bet of 10 on Player and returns the game's log.
	static string Round(params int[] shoe)
	{
		Game game = Play.AtTable(shoe);
		Play.Bet(game, "Player", 10);
		Play.Deal(game);
		return Play.Log;
	}

	[Fact]
	public void ANaturalEndsTheRoundWithoutThirdCards()
	{
		// Player 8 + 0 = 8 is a natural against 0 + 5; then 4 + 1 = 5 loses to the banker's
		// natural 9 + 0.
		string log = Round(8, 0, 0, 5);
		Assert.DoesNotContain("3rd", log);
		Assert.Contains("Loading screen PlayerWinPopupGUIItems", log);
		log = Round(4, 9, 1, 0);
		Assert.DoesNotContain("3rd", log);
		Assert.Contains("Loading screen BankerWinPopupGUIItems", log);
	}

	[Fact]
	public void PlayerDrawsOnFiveOrLessAndStandsOnSixOrSeven()
	{
		// Player 2 + 3 = 5 draws a 1 and stands on 6; banker 7 + 0 = 7 stands.
		string log = Round(2, 7, 3, 0, 1);
		Assert.Contains("Finishing Player 3rd", log);
		Assert.DoesNotContain("Finishing Banker 3rd", log);
		Assert.Contains("Player's Points : 6", log);
		// Player 3 + 3 = 6 stands and loses to the banker's 7.
		log = Round(3, 7, 3, 0);
		Assert.DoesNotContain("3rd", log);
		Assert.Contains("Loading screen BankerWinPopupGUIItems", log);
	}

	[Fact]
	public void BankerDrawsByItsTotalAndThePlayersThirdCard()
	{
		// Banker total, player's third card, whether the banker draws.
		int[][] cases = { new[] { 2, 9, 1 }, new[] { 3, 7, 1 }, new[] { 3, 8, 0 }, new[] { 4, 1, 0 },
		                  new[] { 5, 4, 1 }, new[] { 6, 6, 1 }, new[] { 6, 5, 0 } };
		foreach (int[] c in cases)
		{
			// Player 5 + 0 draws the fifth card c[1]; the banker holds c[0] + 0. For example
			// banker 3 stands when the player drew an 8.
			string log = Round(5, c[0], 0, 0, c[1]);
			Assert.Contains("Finishing Player 3rd", log);
			Assert.Equal(c[2] == 1, log.Contains("Finishing Banker 3rd"));
		}
		// The player stands on 6: the banker draws on 5 and stands on 6.
		Assert.Contains("Finishing Banker 3rd", Round(6, 5, 0, 0));
		Assert.DoesNotContain("Finishing Banker 3rd", Round(6, 6, 0, 0));
	}

	[Fact]
	public void PointsAreTheCardsTotalModuloTen()
	{
		// Player 7 + 8 = 15 counts 5, draws a 0 and keeps 5; banker 7 + 0 = 7.
		Assert.Contains("Player's Points : 5\nBanker's Points : 7\n", Round(7, 7, 8, 0, 0));
	}

	[Fact]
	public void EachResultPaysItsBetAndTakesTheOthers()
	{
		// Shoe, bets, credit and win shown after the round.
		object[][] cases =
		{
			new object[] { new[] { 9, 0, 0, 0 }, new[] { "Player 10" }, "1010", "10" },
			new object[] { new[] { 0, 9, 0, 0 }, new[] { "Banker 10", "Banker 10" }, "1019", "19" },
			new object[] { new[] { 9, 9, 0, 0 }, new[] { "Tie 5" }, "1040", "40" },
			new object[] { new[] { 0, 9, 0, 0 }, new[] { "Player 10", "Tie 5" }, "985", "0" },
			new object[] { new[] { 9, 9, 0, 0 }, new[] { "Player 10" }, "990", "0" },
		};
		// From 1000: Player 10 wins 10, giving 1010; Banker 20 wins 19, giving 1019; Tie 5 wins
		// 40, giving 1040; a banker win takes both Player 10 and Tie 5, giving 985; a tie takes
		// Player 10, giving 990.
		foreach (object[] c in cases)
		{
			Game game = Play.AtTable((int[])c[0]);
			foreach (string bet in (string[])c[1]) Play.Bet(game, bet.Split(' ')[0], int.Parse(bet.Split(' ')[1]));
			Assert.Contains("CreditAmount \"" + c[2] + "\" | BetAmount \"" + ((string[])c[1]).Sum(b => int.Parse(b.Split(' ')[1])) + "\" | WinAmount \"" + c[3] + "\"", Play.Deal(game));
			// The saved credit matches what the screen shows.
			Assert.Equal(float.Parse((string)c[2]), PlayerPrefs.GetFloat("credit"));
		}
	}

	[Fact]
	public void BankerAndPlayerBetsExcludeEachOtherButTieGoesWithEither()
	{
		Game game = Play.AtTable();
		Play.Bet(game, "Banker", 10);
		// With 10 on Banker, a chip dragged to Player is refused with a notice.
		Assert.Contains("WrongBetNotification", game.Command("drag ChipStack5 Player"));
		game.Command("click OkButton");
		string screen = game.Command("drag ChipStack5 Tie");
		Assert.Contains("chips: Chip10 on Banker | Chip5 on Tie\n", screen);
		Assert.DoesNotContain("WrongBetNotification", screen);
	}

	[Fact]
	public void TheShoeIsOverFromCard46OfTheThirdDeck()
	{
		Game game = Play.Start();
		// Deck 2 with its pointer at 50 runs out during the round, so dealing moves on to deck 3.
		DataHandler.SetCardDeckNum(2);
		DataHandler.SetCardPointer(50);
		game.Command("click PlayButton");
		Play.Bet(game, "Player", 10);
		Assert.DoesNotContain("DecksOverPopupGUIItems", Play.Deal(game));
		CardManager cards = GameObject.Find("CardManager").GetComponent<CardManager>();
		Assert.Equal(3, cards.miCardDeckNum);
		cards.m_iCardDeckPointer = 45;
		Assert.DoesNotContain("DecksOverPopupGUIItems", Play.Deal(game));
		Assert.True(cards.m_iCardDeckPointer >= 46);
		// Deck 3 with its pointer at 46 or past it ends the shoe on the next deal; the count
		// restarts at deck 1, pointer 1.
		Assert.Contains("DecksOverPopupGUIItems", game.Command("click DealButton"));
		Assert.Equal(1, cards.miCardDeckNum);
		Assert.Equal(1, cards.m_iCardDeckPointer);
	}

	[Fact]
	public void EachAchievementIsSentOnceAtItsThreshold()
	{
		Play.AtTable();
		GameSceneGUIItemManager table = GameObject.Find("GameSceneGUIItems(Clone)").GetComponent<GameSceneGUIItemManager>();
		// Eight thresholds from 5000 to 2500000; 4999 sends nothing and the repeated 5000 and
		// 2500000 send nothing more, so exactly 1 to 8 go out.
		float[] credits = { 4999, 5000, 5000, 10000, 25000, 50000, 100000, 500000, 1000000, 2500000, 2500000 };
		foreach (float credit in credits) table.SetCreditBalance(credit);
		string[] sent = PhoneServices.Requests.Where(r => r.StartsWith("Send_Achievement")).ToArray();
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8" }, sent.Select(r => r.Split(' ')[1]));
	}
}
