/*
 * Tests drive a card table with Player, Banker and Tie betting areas from outside. Each test
 * starts a Game through the Play helpers and may set PlayerPrefs or DataHandler values before
 * "click PlayButton", so the table reads them on entry. It then sends text commands (click, drag,
 * wait, key) and checks the screen text each command returns, along with Play.Log, saved
 * PlayerPrefs and PhoneServices.Requests. These are static and shared, which is why the assembly
 * runs tests one after another.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs at the table, played through the host's scenes and commands.
public class TableTests
{
	[Fact]
	public void PlayShowsTheLoadingScreenThenTheTable()
	{
		Game game = Play.Start();
		string screen = game.Command("click PlayButton");
		// Compares positions in the shared log, so the loading screen must be logged before the
		// table's screen.
		Assert.True(Play.Log.IndexOf("Loading screen LoadingScreen") < Play.Log.IndexOf("Loading screen GameSceneGUIItems"));
		Assert.Contains("screens: GameSceneGUIItems | ChipStake1GUIItems", screen);
		Assert.Contains("texts: CreditAmount \"1000\" | BetAmount \"0\" | WinAmount \"0\" | Min Bet Label \"1\" | Max Bet Label \"1000\"", screen);
		Assert.Contains("table: CardStack [card_cover_1] | CardBinCover [card_cover_1] | Dealer Shoe", screen);
		Assert.Contains("stacks: ChipStack1 | ChipStack5 | ChipStack10 | ChipStack25 | ChipStack100", screen);
	}

	[Fact]
	public void AChipDraggedOntoAnAreaRaisesTheBetAndOneDroppedElsewhereIsDiscarded()
	{
		// With no arguments the table opens at the default credit of 1000 shown in the first test.
		Game game = Play.AtTable();
		Assert.Contains("BetAmount \"5\"", game.Command("drag ChipStack5 Player"));
		string screen = game.Command("drag ChipStack10 Tie");
		Assert.Contains("BetAmount \"15\"", screen);
		Assert.Contains("chips: Chip5 on Player | Chip10 on Tie", screen);
		// A drop point outside every betting area makes no chip, so the bet stays at 5 + 10 = 15.
		screen = game.Command("drag ChipStack25 100,700");
		Assert.Contains("BetAmount \"15\"", screen);
		// The trailing newline pins the end of the chip list, proving no Chip25 was added after
		// Tie.
		Assert.Contains("chips: Chip5 on Player | Chip10 on Tie\n", screen);
		Assert.Contains("chips: Chip5 on Player | Chip10 on Tie\n", game.Command("drag ChipStack25 512,450"));
		// A drag that starts on no stack makes no chip.
		Assert.Contains("BetAmount \"15\"", game.Command("drag 700,300 Player"));
	}

	[Fact]
	public void AChipOnPlayerWhileBankerHoldsABetIsRefused()
	{
		Game game = Play.AtTable();
		Play.Bet(game, "Player", 5);
		// The drag goes to Banker while Player already holds a bet, and the table shows a notice
		// instead of adding 10.
		string screen = game.Command("drag ChipStack10 Banker");
		Assert.Contains("WrongBetNotification", screen);
		Assert.Contains("BetAmount \"5\"", screen);
		Assert.Contains("chips: Chip5 on Player\n", screen);
		// A held back key closes the notice once and stays at the table.
		screen = Play.HoldEscape(game);
		Assert.DoesNotContain("WrongBetNotification", screen);
		Assert.Contains("== GameScene", screen);
		// The table still takes bets after the notice: 5 + 5 = 10.
		Assert.Contains("BetAmount \"10\"", game.Command("drag ChipStack5 Player"));
	}

	[Fact]
	public void APlacedChipMovesOrIsTakenBack()
	{
		Game game = Play.AtTable();
		Play.Bet(game, "Player", 5);
		Play.Bet(game, "Tie", 25);
		// Moving a chip between areas keeps the total: 5 + 25 = 30.
		string screen = game.Command("drag Chip5 Banker");
		Assert.Contains("chips: Chip5 on Banker | Chip25 on Tie", screen);
		Assert.Contains("BetAmount \"30\"", screen);
		// The return area takes the chip back: 30 - 25 = 5.
		screen = game.Command("drag Chip25 ChipReturnArea");
		Assert.Contains("chips: Chip5 on Banker\n", screen);
		Assert.Contains("BetAmount \"5\"", screen);
		screen = game.Command("drag Chip5 100,700");
		Assert.DoesNotContain("chips:", screen);
		Assert.Contains("BetAmount \"0\"", screen);
		// A tap on a chip takes it back too.
		Play.Bet(game, "Banker", 10);
		screen = game.Command("click Chip10");
		Assert.DoesNotContain("chips:", screen);
		Assert.Contains("BetAmount \"0\"", screen);
	}

	[Fact]
	public void ADealtRoundShowsTheCardsAndPointsThenPaysAndClearsTheTable()
	{
		// The four values follow the deal order checked below (Player, Banker, Player, Banker),
		// giving Player 9 + 0 = 9 and Banker 0 + 0 = 0.
		Game game = Play.AtTable(9, 0, 0, 0);
		Play.Bet(game, "Player", 10);
		// The stake leaves the credit at deal time: 1000 - 10 = 990.
		Assert.Contains("CreditAmount \"990\"", game.Command("click DealButton"));
		string screen = game.Command("wait 2.5");
		Assert.Matches("cards: Player [^|]+ \\| Banker [^|]+ \\| Player [^|]+ \\| Banker [^|]+\n", screen);
		Assert.Contains("Player Point Label \"9\" | Banker Point Label \"0\"", screen);
		Assert.Contains("Title \"Player wins\"", screen);
		// A Player win returns the stake plus an equal amount: 990 + 10 + 10 = 1010.
		Assert.Contains("CreditAmount \"1010\" | BetAmount \"10\" | WinAmount \"10\"", screen);
		// After the pause the win notice is logged and the cards clear, but the chip stays, so the
		// next deal takes 10 again: 1010 - 10 = 1000.
		screen = game.Command("wait 3");
		Assert.Contains("Loading screen WinAmountNotification", Play.Log);
		Assert.Contains("Win Amount :10", Play.Log);
		Assert.DoesNotContain("cards:", screen);
		Assert.Contains("chips: Chip10 on Player", screen);
		Assert.Contains("CreditAmount \"1000\"", game.Command("click DealButton"));
	}

	[Fact]
	public void ADealWithNoBetOrABetAboveTheCreditIsRefused()
	{
		Game game = Play.AtTable();
		// With no chips placed, the deal shows a popup in place of the table, and OK brings the
		// table back.
		string screen = game.Command("click DealButton");
		Assert.Contains("OutOfBetPopupGUIItems", screen);
		Assert.DoesNotContain("CardStack", screen);
		screen = game.Command("click OkButton");
		Assert.DoesNotContain("OutOfBetPopupGUIItems", screen);
		Assert.Contains("CardStack", screen);

		game = Play.Start();
		// Set after Start but before entering the table, so the table opens with 50.
		PlayerPrefs.SetFloat("credit", 50f);
		game.Command("click PlayButton");
		Play.Bet(game, "Player", 100);
		screen = game.Command("click DealButton");
		// A bet of 100 exceeds the credit of 50, so nothing is taken.
		Assert.Contains("OutOfChipsPopupGUIItems", screen);
		Assert.Contains("CreditAmount \"50\"", screen);
		Assert.DoesNotContain("OutOfChipsPopupGUIItems", game.Command("key Escape"));
	}

	[Fact]
	public void NewDealClearsTheBetsAndLabels()
	{
		Game game = Play.AtTable(9, 0, 0, 0);
		Play.Bet(game, "Player", 10);
		Assert.Contains("WinAmount \"10\"", Play.Deal(game));
		string screen = game.Command("click NewDealButton");
		Assert.Contains("BetAmount \"0\" | WinAmount \"0\"", screen);
		Assert.DoesNotContain("chips:", screen);
	}

	[Fact]
	public void TheEndOfTheShoeReshufflesWithoutTakingTheStake()
	{
		Game game = Play.Start();
		// The shoe position is stored before entering. The deal shows a popup and leaves the
		// credit alone, and the deal after OK takes the stake.
		DataHandler.SetCardDeckNum(3);
		DataHandler.SetCardPointer(46);
		game.Command("click PlayButton");
		Play.Bet(game, "Player", 10);
		string screen = game.Command("click DealButton");
		Assert.Contains("DecksOverPopupGUIItems", screen);
		Assert.Contains("CreditAmount \"1000\"", screen);
		Assert.DoesNotContain("DecksOverPopupGUIItems", game.Command("click OkButton"));
		Assert.Contains("CreditAmount \"990\"", game.Command("click DealButton"));
		Assert.Contains("cards: Player", game.Command("wait 2"));
	}

	[Fact]
	public void TheOptionButtonSwitchesStakesAndItsTextures()
	{
		Game game = Play.AtTable();
		// The button's texture names the other stake set, so it flips with each click.
		GUITexture option = GameObject.Find("OptionButton").GetComponent<GUITexture>();
		Assert.Equal("Textures/GameScene/high_stack", option.texture.name);
		Assert.Contains("stacks: ChipStack500 | ChipStack1000 | ChipStack5000 | ChipStack10000 | ChipStack25000", game.Command("click OptionButton"));
		Assert.Equal("Textures/GameScene/low_stack", option.texture.name);
		Assert.True(DataHandler.GetIsHigherStackes());
		Assert.Contains("stacks: ChipStack1 |", game.Command("click OptionButton"));
		Assert.Equal("Textures/GameScene/high_stack", option.texture.name);
	}

	[Fact]
	public void TheCashierOpensAndTheStoreAnswersUnpaid()
	{
		Game game = Play.AtTable();
		Assert.Contains("StorePopupGUIItems", game.Command("click CashierButton"));
		// A request with no argument ends with a space, so exact matches must include it.
		Assert.Contains("Show_Banner_Bottom_Ads ", PhoneServices.Requests);
		// The store answers unpaid by default, so the credit stays at 1000 and the offer remains.
		string screen = game.Command("click BuyPack1Button");
		Assert.Contains("InAppConsumable 1", PhoneServices.Requests);
		Assert.Contains("CreditAmount \"1000\"", screen);
		Assert.Contains("RemoveAdsOffer", screen);
		Assert.DoesNotContain("StorePopupGUIItems", game.Command("click CloseButton"));
		Assert.Contains("Hide_Banner_Ads ", PhoneServices.Requests);
	}

	[Fact]
	public void APaidPackIsCreditedAndRemovesTheOffer()
	{
		Game game = Play.AtTable();
		game.Command("click CashierButton");
		// Must be set before the buy for the purchase to count as paid. Pack 2 then adds 20000 to
		// 1000.
		PhoneServices.AnswerStorePaid(true);
		string screen = game.Command("click BuyPack2Button");
		Assert.Contains("CreditAmount \"21000\"", screen);
		Assert.DoesNotContain("RemoveAdsOffer", screen);
		// The key name is used as it stands; it records that the offer was taken.
		Assert.Equal(1, PlayerPrefs.GetInt("IsRemoveAids"));
	}

	[Fact]
	public void TheLobbyButtonOrEscapeGoBackToTheMenuWithTheCreditSaved()
	{
		Game game = Play.AtTable(9, 0, 0, 0);
		Play.Bet(game, "Player", 10);
		Play.Deal(game);
		game.Command("click OptionButton");
		string screen = game.Command("click LobbyButton");
		Assert.Contains("== MainMenuScene", screen);
		// The lobby writes the round's credit to PlayerPrefs under "credit".
		Assert.Equal(1010f, PlayerPrefs.GetFloat("credit"));
		Assert.Contains("BackGroundMusic stops game_tune", Play.Log);
		// The shoe the round left (deck 1, pointer 1 + 4 cards) and the high stakes come back.
		Assert.Contains("stacks: ChipStack500 |", game.Command("click PlayButton"));
		Assert.Equal(1, DataHandler.GetCardDeckNum());
		Assert.Equal(5, DataHandler.GetCardPointer());
		// The credit label shows the saved 1010 once a second has passed.
		Assert.Contains("CreditAmount \"1010\"", game.Command("wait 1"));
		// Escape at the table does the same as the lobby button.
		Assert.Contains("== MainMenuScene", game.Command("key Escape"));
	}

	[Fact]
	public void ReachingACreditThresholdSendsItsAchievementOnce()
	{
		Game game = Play.Start();
		PlayerPrefs.SetFloat("credit", 4995f);
		// Eight values cover two rounds, each a Player win of 9 over 0.
		Play.SeedShoe(9, 0, 0, 0, 9, 0, 0, 0);
		game.Command("click PlayButton");
		Play.Bet(game, "Player", 5);
		// 4995 - 5 + 10 = 5000 reaches the threshold, and the next round gives 5005.
		Assert.Contains("CreditAmount \"5000\"", Play.Deal(game));
		Assert.Contains("CreditAmount \"5005\"", Play.Deal(game));
		// Only one achievement request exists after both rounds, so crossing the threshold again
		// does not resend it.
		Assert.Single(PhoneServices.Requests, r => r.StartsWith("Send_Achievement"));
		Assert.Contains("Send_Achievement 1", PhoneServices.Requests);
	}

	[Fact]
	public void AFullScreenAdComesOnTheFourthRoundAndARatingRequestOnTheFifth()
	{
		Game game = Play.AtTable();
		// The chip stays on Tie between rounds, so every deal in the loop has a stake.
		Play.Bet(game, "Tie", 1);
		for (int round = 1; round <= 5; round++)
		{
			Play.Deal(game);
			// The counts are cumulative, so each ad or rating request appears exactly once and
			// stays at one afterward.
			Assert.Equal(round >= 4 ? 1 : 0, PhoneServices.Requests.Count(r => r == "Show_FullScreen_Ads "));
			Assert.Equal(round >= 5 ? 1 : 0, PhoneServices.Requests.Count(r => r == "RateApplication "));
		}
	}

	[Fact]
	public void ACreditOfNothingShowsAFullScreenAd()
	{
		Game game = Play.Start();
		// Betting the whole credit leaves 0 at the deal, and that is enough to request the ad.
		PlayerPrefs.SetFloat("credit", 10f);
		game.Command("click PlayButton");
		Play.Bet(game, "Player", 10);
		game.Command("click DealButton");
		Assert.Contains("Show_FullScreen_Ads ", PhoneServices.Requests);
	}

	[Fact]
	public void EachRoundEntersAndSavesItsStats()
	{
		Game game = Play.AtTable(9, 0, 0, 0);
		Play.Bet(game, "Player", 10);
		Play.Deal(game);
		// Today's date is formatted the same way the stats entry writes it.
		string date = System.DateTime.Now.ToString("MM/dd/yyyy");
		// One JSON line per round holds the date, the credit after the round (1010) and the amount
		// won (10).
		Assert.Equal("{\"textField1\":\"" + date + "\",\"textField4\":\"1010\",\"Scored\":10}\n", PlayerPrefs.GetString("Stats"));
		Play.Deal(game);
		// Each entry ends in a newline, so two entries split into three parts, and one is
		// subtracted.
		Assert.Equal(2, PlayerPrefs.GetString("Stats").Split('\n').Length - 1);
	}
}
