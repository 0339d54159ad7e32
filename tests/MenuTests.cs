/*
 * Plays the main menu through Play's games and Game.Command, whose reply is the screen as text,
 * then checks that text, the sound and scene lines Play.Log collects, PlayerPrefs values and the
 * requests PhoneServices records. Each test except the last begins with Play.Start or
 * Play.AtTable, which empty both logs first, so a test sees only its own lines. The daily bonus
 * tests set its state directly through DataHandler (claimed flag, streak day, claim time) instead
 * of waiting real hours. The progress bar test skips the game and steps frames itself.
 */
using System;
using UnityEngine;
using Xunit;

// The jobs of the main menu, played through the host's scenes and commands.
public class MenuTests
{
	[Fact]
	public void StartPlaysTheMenuMusicAndTitleSoundAndGivesTheFirstRunCredit()
	{
		Game game = Play.Start();
		Assert.Contains("screens: MainMenuSceneGUIItems", game.Screen());
		Assert.Contains("BackGroundMusic plays menu_tune (loop) at volume 1\n", Play.Log);
		Assert.Contains("EffectSound plays title at volume 1\n", Play.Log);
		// 1000 is the first-run credit; the next test checks that coming back to the menu does not
		// grant it again.
		Assert.Equal(1000f, PlayerPrefs.GetFloat("credit"));
	}

	[Fact]
	public void ALaterStartKeepsTheCredit()
	{
		Game game = Play.Start();
		// Set after the start, so only the return to the menu through Help and Home could
		// overwrite it.
		PlayerPrefs.SetFloat("credit", 500f);
		game.Command("click HelpButton");
		Assert.Contains("screens: MainMenuSceneGUIItems", game.Command("click HomeButton"));
		Assert.Equal(500f, PlayerPrefs.GetFloat("credit"));
	}

	[Fact]
	public void ClaimingTheDailyBonusPaysAndStartsTheCountdown()
	{
		Game game = Play.Start();
		Assert.Contains("ClaimMessage [claim_for_coins]", game.Command("click DailyBonusButton"));
		string screen = game.Command("click ClaimBonusButton");
		Assert.Contains("UserInfo [lbl_1000_chips]", screen);
		Assert.Contains("ClaimMessage [waiting_for_coins]", screen);
		// (disabled) marks a button that can't be pressed; a claimed bonus can't be claimed twice.
		Assert.Contains("ClaimBonusButton@0.43,0.21 (disabled)", screen);
		// The first-run 1000 plus the day-one reward of 1000.
		Assert.Equal(2000f, PlayerPrefs.GetFloat("credit"));
		// The reply's second line is the screen list, so after two seconds the bonus screen has
		// closed by itself, leaving only the menu.
		Assert.Equal("screens: MainMenuSceneGUIItems", game.Command("wait 2").Split('\n')[1]);
		screen = game.Command("click DailyBonusButton");
		// Just after a claim about 23 h 59 m 58 s of the 24 hours remain, shown as hours and whole
		// minutes: 23:59.
		Assert.Contains("HourTimeText \"23\" | TimeSeparatorText1 \":\" | MinuteTimeText \"59\"", screen);
		Assert.Contains("(disabled)", screen);
		// Pressed again during the countdown, the button closes the bonus screen.
		Assert.Equal("screens: MainMenuSceneGUIItems", game.Command("click DailyBonusButton").Split('\n')[1]);
		Assert.Contains("== GameScene", game.Command("click PlayButton"));
	}

	[Fact]
	public void EachStreakDayPaysItsReward()
	{
		Game game = Play.Start();
		// Rewards by streak day, the index set with SetActiveProgressFrame; the sixth entry checks
		// that days past the fifth still pay 10000.
		int[] rewards = { 1000, 2000, 4000, 7000, 10000, 10000 };
		for (int day = 0; day < rewards.Length; day++)
		{
			// Clearing the flag and setting the day lets every pass claim at once instead of
			// waiting out a countdown.
			DataHandler.SetIsBonusClaimed(false);
			DataHandler.SetActiveProgressFrame(day);
			float credit = PlayerPrefs.GetFloat("credit");
			game.Command("click DailyBonusButton");
			Assert.Contains("UserInfo [lbl_" + rewards[day] + "_chips]", game.Command("click ClaimBonusButton"));
			Assert.Equal(credit + rewards[day], PlayerPrefs.GetFloat("credit"));
			// Lets the bonus screen close before the next pass opens it again.
			game.Command("wait 2");
		}
	}

	[Fact]
	public void TheBonusWaitsADayOpensForADayAndThenLosesTheStreak()
	{
		Game game = Play.Start();
		DataHandler.SetIsBonusClaimed(true);
		DataHandler.SetActiveProgressFrame(3);
		// Claimed 23 hours ago, a bit under one hour is left, shown as 00:59.
		DataHandler.SetClaimedBonusTime(DateTime.Now.AddHours(-23).ToString());
		string screen = game.Command("click DailyBonusButton");
		Assert.Contains("HourTimeText \"00\" | TimeSeparatorText1 \":\" | MinuteTimeText \"59\"", screen);
		Assert.Contains("(disabled)", screen);
		game.Command("click DailyBonusButton");

		DataHandler.SetClaimedBonusTime(DateTime.Now.AddHours(-30).ToString());
		game.Command("click DailyBonusButton");
		screen = game.Command("wait 2");
		// Thirty hours after a claim the bonus is open again; the countdown to the window's end
		// reads 17:59, that is 48 − 30 = 18 hours less a few seconds, and day 3 still pays 7000.
		Assert.Contains("HourTimeText \"17\" | TimeSeparatorText1 \":\" | MinuteTimeText \"59\"", screen);
		Assert.Contains("ClaimMessage [claim_for_coins]", screen);
		Assert.Contains("UserInfo [lbl_7000_chips]", game.Command("click ClaimBonusButton"));
		game.Command("wait 2");
		// Opened in the collect window and closed without a claim, the streak is still lost once
		// the window has passed.
		DataHandler.SetClaimedBonusTime(DateTime.Now.AddHours(-30).ToString());
		game.Command("click DailyBonusButton");
		game.Command("click DailyBonusButton");

		// Fifty hours is past the window the 30-hour case counted down to, so opening the bonus
		// puts the streak back on day 0.
		DataHandler.SetClaimedBonusTime(DateTime.Now.AddHours(-50).ToString());
		game.Command("click DailyBonusButton");
		Assert.Equal(0, DataHandler.GetActiveProgressFrame());
		Assert.Contains("UserInfo [lbl_1000_chips]", game.Command("click ClaimBonusButton"));
	}

	[Fact]
	public void HelpShowsItsTabsAndPagesAndGoesHome()
	{
		Game game = Play.Start();
		Assert.Contains("screens: HelpPopupGUIItems | AboutPage1", game.Command("click HelpButton"));
		Assert.Contains("Show_Banner_Top_Ads ", PhoneServices.Requests);
		Assert.Contains("screens: HelpPopupGUIItems | AboutPage2", game.Command("click NextButton"));
		Assert.Contains("screens: HelpPopupGUIItems | AboutPage1", game.Command("click PreviousButton"));
		Assert.Contains("screens: HelpPopupGUIItems | TablePage", game.Command("click TableTabButton"));
		Assert.Contains("screens: HelpPopupGUIItems | RulePage1", game.Command("click RulesTabButton"));
		// The trailing line break proves no other screen is listed after the menu's.
		Assert.Contains("screens: MainMenuSceneGUIItems\n", game.Command("click HomeButton"));
		game.Command("click HelpButton");
		// Escape, the back key, leaves Help as well.
		Assert.Contains("screens: MainMenuSceneGUIItems\n", game.Command("key Escape"));
	}

	[Fact]
	public void OptionsToggleSoundMusicAndStakesAndSetTheVolumes()
	{
		Game game = Play.Start();
		game.Command("click OptionsButton");
		Assert.Contains("Show_Banner_Bottom_Ads ", PhoneServices.Requests);
		Assert.Contains("SfxButton@0.76,0.75", game.Command("click SfxButton"));
		Assert.False(DataHandler.GetSfx());
		game.Command("click BGMusicButton");
		Assert.Contains("BackGroundMusic stops menu_tune", Play.Log);
		Assert.False(DataHandler.GetBackGroundMusic());
		// The click lands in the middle of the bar, so the volume becomes 0.5.
		Assert.Contains("MusicVolumeBar 0.50", game.Command("click MusicVolumeBar"));
		Assert.Equal(0.5f, DataHandler.GetBackGroundMusicVol());
		game.Command("click BGMusicButton");
		Assert.Contains("BackGroundMusic plays menu_tune (loop) at volume 0.5", Play.Log);
		// x = 1000 lies past the bar's right end, and HorizontalSlider clamps the fraction to 1.
		game.Command("drag SfxVolumeBar 1000,100");
		Assert.Equal(1f, DataHandler.GetSoundEffectVol());
		game.Command("click HigherStackesButton");
		Assert.True(DataHandler.GetIsHigherStackes());
		Assert.Contains("screens: MainMenuSceneGUIItems\n", game.Command("click CloseButton"));
		// With higher stakes the table's first chip stack is 500.
		Assert.Contains("stacks: ChipStack500 |", game.Command("click PlayButton"));
	}

	[Fact]
	public void EffectsHonourTheSoundSetting()
	{
		// A 9 against a 0 wins at once, so one round runs through the chip, deal, card and win
		// sounds.
		Game game = Play.AtTable(9, 0, 0, 0);
		Play.Bet(game, "Player", 10);
		Play.Deal(game);
		Assert.Contains("EffectSound plays chip_setting", Play.Log);
		Assert.Contains("EffectSound plays deal_press", Play.Log);
		Assert.Contains("EffectSound plays card_place", Play.Log);
		Assert.Contains("EffectSound plays player_win", Play.Log);

		game = Play.Start();
		DataHandler.SetSfx(false);
		// Seeded before the click so the deck shuffled for the table holds these cards, the same
		// order Play.AtTable uses.
		Play.SeedShoe(9, 0, 0, 0);
		game.Command("click PlayButton");
		Play.Bet(game, "Player", 10);
		Play.Deal(game);
		Assert.DoesNotContain("EffectSound plays chip_setting", Play.Log);
		Assert.DoesNotContain("EffectSound plays deal_press", Play.Log);
		// With effects off the chip and deal sounds are gone, yet this test expects card_place to
		// be logged.
		Assert.Contains("EffectSound plays card_place", Play.Log);
	}

	[Fact]
	public void TheFrameRateIsShown()
	{
		Game game = Play.AtTable();
		// One simulated second of frames; either 59 or 60 is accepted.
		Assert.Matches("gui: (59|60)\n", game.Command("wait 1"));
	}

	[Fact]
	public void TheProgressBarShowsItsCompletionByScaleAndTiling()
	{
		// No game: Reset(null) starts an empty engine whose PlayerPrefs stay in memory, and Frame
		// runs single frames.
		Engine.Reset(null);
		GameObject bar = new GameObject("ProgressBar");
		bar.AddComponent<Renderer>();
		ProgrssbarScript progress = bar.AddComponent<ProgrssbarScript>();
		Engine.Frame();
		progress._Completion = 0.25f;
		Engine.Frame();
		Assert.Equal(new Vector3(0.25f, 1f, 1f), bar.transform.localScale);
		Assert.Equal(new Vector2(0.25f, 1f), bar.renderer.material.mainTextureScale);
		// Scale 0.25 with offset 0.75 shows the texture's last quarter, from 0.75 to 1.
		Assert.Equal(new Vector2(0.75f, 0f), bar.renderer.material.mainTextureOffset);
		progress._Type = ProgrssbarScript.ProgressBarType.Vertical;
		progress._Completion = 0.5f;
		Engine.Frame();
		// Vertical changes only y; x keeps its 0.25 from the horizontal step.
		Assert.Equal(new Vector3(0.25f, 0.5f, 1f), bar.transform.localScale);
		Assert.Equal(new Vector2(0.25f, 0.5f), bar.renderer.material.mainTextureScale);
	}
}
