/*
 * Checks the language chosen at startup and the moves between menu screens. The first start takes
 * the phone's language, falls back to English when it is unknown, and saves the choice, so later
 * starts keep it. Other tests walk from screen to screen and check that the back buttons return to
 * the main menu.
 */
using UnityEngine;
using Xunit;

// The start and the way between the screens.
public class MenuTests
{
	[Fact]
	public void FirstStartSpeaksThePhonesLanguageAndLaterStartsTheSavedOne()
	{
		Game.Start(SystemLanguage.German);
		Assert.Equal("MainMenu", Game.CurrentScreen);
		Assert.Equal("Spielen", Game.Label("PlayLabel"));
		Assert.Equal("Weitere Spiele", Game.Label("MoreGamesLabel"));

		// A different phone language on the next start is ignored, because the first choice was
		// saved.
		Game.Restart(SystemLanguage.French);
		Assert.Equal("Spielen", Game.Label("PlayLabel"));
	}

	[Fact]
	public void UnknownPhoneLanguageStartsInEnglish()
	{
		Game.Start(SystemLanguage.Greek);
		Assert.Equal("Play", Game.Label("PlayLabel"));
	}

	[Fact]
	public void EachScreenOpensWithItsLabelsAndBackReturns()
	{
		Game.Start();
		Game.Run("tap PlayButton");
		Assert.Equal("NewGame", Game.CurrentScreen);
		Assert.Equal("Tap To Change", Game.Label("ChangePlayerLabel"));
		Assert.Equal("Menu", Game.Label("NewGameMenuLabel"));
		// The main menu's button is gone while the NewGame screen is open.
		Assert.Null(Program.Find("PlayButton"));

		Assert.Contains("back to menu", Game.Run("tap NewGameMenuButton"));
		Assert.Equal("MainMenu", Game.CurrentScreen);

		Game.Run("tap HighScoresButton");
		Assert.Equal("High Scores", Game.Label("HighScoresTitle"));
		Assert.StartsWith("1. \n2. ", Game.Label("HighScoreNames"));
		Assert.Equal("Web High Scores", Game.Label("WebHighScoresLabel2"));
		Game.Run("tap HighScoresMenuButton", "tap OptionsButton");
		Assert.Equal("Options", Game.CurrentScreen);
		Assert.Equal("Sounds", Game.Label("SoundsLabel"));
		Assert.Equal("Restore", Game.Label("RestoreLabel"));
	}

	[Fact]
	public void GoingBackTwiceDoesNotSwapBetweenTwoScreens()
	{
		Game.Start();
		Game.Run("tap PlayButton", "tap ChangePlayerButton");
		Assert.Equal("Countries", Game.CurrentScreen);
		// Picking a country returns to NewGame. The menu button afterwards must lead to MainMenu,
		// not back to the country list.
		Game.Run("tap polska");
		Assert.Equal("NewGame", Game.CurrentScreen);
		Game.Run("tap NewGameMenuButton");
		Assert.Equal("MainMenu", Game.CurrentScreen);
	}

	[Fact]
	public void AButtonThatDoesNotAnimateEndsItsPressOnce()
	{
		Game.Start();
		// With animation off, the press must still end once, or the next screen's button would not
		// respond.
		Program.Find("PlayButton").GetComponent<Button>().animate = false;
		Game.Run("tap PlayButton", "tap NewGameMenuButton", "wait 1");
		Assert.Equal("MainMenu", Game.CurrentScreen);
	}
}
