/*
 * Changes settings on the Options and New Game screens and checks what each one affects. The
 * language flag relabels the screens, moves the highlight and survives a restart. The volume
 * handles set the sound and music levels, which are saved and put back in place after a restart.
 * Country picks change the flags and recolour the kits.
 */
using UnityEngine;
using Xunit;

// Language, volume and teams, from the Options and New Game screens.
public class OptionsTests
{
	[Fact]
	public void FlagSwitchesEveryLabelMovesTheHighlightAndIsSaved()
	{
		Game.Start();
		Game.Run("tap OptionsButton", "tap FlagDE");
		Assert.Equal("Optionen", Game.Label("OptionsTitle"));
		Assert.Equal("Töne", Game.Label("SoundsLabel"));
		Vector3 highlight = Program.Find("LanguageHighlight").transform.position;
		Vector3 flag = Program.Find("FlagDE").transform.position;
		// The highlight has to sit on the chosen flag, compared to three decimals.
		Assert.Equal(flag.x, highlight.x, 3);
		Assert.Equal(flag.y, highlight.y, 3);

		Game.Run("tap OptionsMenuButton");
		Assert.Equal("Spielen", Game.Label("PlayLabel"));

		// After the restart the labels and the highlight come from the saved language.
		Game.Restart();
		Assert.Equal("Spielen", Game.Label("PlayLabel"));
		Game.Run("tap OptionsButton");
		Assert.Equal(flag.x, Program.Find("LanguageHighlight").transform.position.x, 3);
	}

	[Fact]
	public void DraggingAHandleSetsSavesAndRestoresItsVolume()
	{
		Game.Start();
		// The Sounds track runs from (320, 448) to (640, 448), the Music track 96 pixels lower.
		Game.Run("tap OptionsButton", "swipe 480 448 700 448 0.3", "swipe 480 352 400 352 0.3");
		Assert.Equal(1f, Sounds.instance.Volume, 3);
		Assert.Equal(1f, PlayerPrefs.GetFloat("SoundValue"), 3);
		Assert.Equal(0.25f, GameController.instance.MusicValue, 2);
		Assert.Equal(0.25f, Program.Find("musicSound").GetComponent<AudioSource>().volume, 2);

		Game.Restart();
		Assert.Equal(1f, Sounds.instance.Volume, 3);
		Game.Run("tap OptionsButton");
		// After the restart the Sounds handle is put back at the track's end to match the saved
		// full volume.
		Assert.Equal(Program.Find("SoundsEnd").transform.position.x, Program.Find("SoundsHandle").transform.position.x, 3);
		Assert.Equal(-0.25f, Program.Find("MusicHandle").transform.position.x, 2);
	}

	[Fact]
	public void PickedCountriesChangeTheFlagsAndSwapTheKits()
	{
		Game.Start();
		Game.Run("tap PlayButton", "tap ChangePlayerButton", "tap polska", "tap ChangeComputerButton", "tap wlochy");

		Assert.Equal("NewGame", Game.CurrentScreen);
		Assert.Equal("polska", Program.Find("PlayerFlag").transform.GetChild(0).GetComponent<SpriteText>().text);
		Assert.Equal("wlochy", Program.Find("ComputerFlag").transform.GetChild(0).GetComponent<SpriteText>().text);
		// One child means the new flag replaced the old one instead of being added beside it.
		Assert.Equal(1, Program.Find("PlayerFlag").transform.childCount);
		GameController game = GameController.instance;
		// The player's country colours the DeffenderShort2 shorts, and the computer's country
		// colours the ShooterShirt.
		Assert.Equal(game.ShortsColor[(int)Country.polska].r, game.DeffenderShort2.color.r);
		Assert.Equal(game.ShirtsColor[(int)Country.wlochy].g, game.ShooterShirt.color.g);
	}
}
