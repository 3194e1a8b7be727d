/*
 * Drives the online and platform features with script commands such as rate, banner on/off,
 * pause/resume and key Escape, and checks the log and the positions of objects. The rate popup's
 * boards slide in and out. Shown tests whether a board sits at its shown position, and each popup
 * answer decides whether the popup may return. The ad banner moves the title, the Options button
 * and the close cross. Restored purchases and the NOADS preference decide whether banners appear.
 * The Back key asks before it quits.
 */
using UnityEngine;
using Xunit;

// Leaderboard, rate popup, ad banner, restored purchases and the Back key.
public class ServicesTests
{
	static Vector3 Local(string name) { return Program.Find(name).transform.localPosition; }
	static BoardsSlider Board(string name) { return Program.Find(name).GetComponent<BoardsSlider>(); }
	/// <summary>
	/// A board counts as shown when its local x equals the x stored in its BoardsSlider.
	/// </summary>
	static bool Shown(string name) { return Local(name).x == Board(name).shownLocalPosition.x; }

	[Fact]
	public void SignedInPlayerOpensTheDashboard()
	{
		Game.Start();
		Assert.True(Gree.Authorizer.IsAuthorized());
		string dashboard = Game.Run("tap WebHighScoresButton");
		Assert.Contains("[Dashboard]", dashboard);
		Assert.Contains("leaderboard_id=free-kick-top", dashboard);
		// The second dashboard button, on the High Scores screen, also opens the dashboard and
		// passes the user id.
		Assert.Contains("user_id=local-1", Game.Run("tap HighScoresButton", "tap WebHighScoresButton2"));
	}

	[Fact]
	public void RatingOpensTheStoreAndTurnsThePopupOffForGood()
	{
		Game.Start();
		Game.Run("rate");
		Assert.True(Shown("DoYouLikeBoard"));
		// While the popup is up, the banner is locked and banner requests are refused.
		Assert.True(PluginManagerScript.Instance.LOCK_BANNER);
		Assert.Contains("banner locked", Game.Run("banner on"));

		// Going back from the thank-you board hides it without opening the store.
		Game.Run("tap RateYes", "tap RateThanksBack");
		Assert.False(Shown("ThankYouBoard"));
		Game.Run("tap RateYes");
		Assert.True(Shown("ThankYouBoard"));
		Assert.Contains("[OpenURL] https://store.example/free-kick", Game.Run("tap RateNow"));
		// Rating hides both boards, unlocks the banner and turns the popup off, so the next rate
		// command only logs that it is off.
		Assert.False(Shown("ThankYouBoard") || Shown("DoYouLikeBoard"));
		Assert.False(PluginManagerScript.Instance.LOCK_BANNER);

		Assert.Contains("off for good", Game.Run("rate"));
		Assert.False(Shown("DoYouLikeBoard"));
	}

	[Fact]
	public void ProblemBoardComposesTheMailAndIgnoresOtherButtons()
	{
		Game.Start();
		Game.Run("rate", "tap RateNo", "tap RateProblemBack");
		Assert.False(Shown("IndependentDeveloperBoard"));
		// While the problem board is up, the close button does nothing, so both boards stay shown.
		Game.Run("tap RateNo", "tap RateClose");
		Assert.True(Shown("IndependentDeveloperBoard"));
		Assert.True(Shown("DoYouLikeBoard"));

		string mail = Game.Run("tap RateIUnderstand");
		Assert.Contains("[Mail] to support@studio.example, subject: Report about \"Free Kick\"", mail);
		Assert.Contains("Game version 1.0", mail);
		Assert.False(Shown("IndependentDeveloperBoard") || Shown("DoYouLikeBoard"));
		// Sending the report also turns the popup off, through this saved flag.
		Assert.Equal(1, PlayerPrefs.GetInt("PERMANENTLY_DISABLE_RATE_APP_POP_UP"));
		Assert.False(PluginManagerScript.Instance.LOCK_BANNER);
		Assert.False(RedCross.instance.ADD_SHOWED);
	}

	[Fact]
	public void CrossClosesThePopupWhichMayComeAgain()
	{
		Game.Start();
		Game.Run("rate", "tap RateClose");
		// Closing with the cross unlocks the banner but does not turn the popup off.
		Assert.False(Shown("DoYouLikeBoard"));
		Assert.False(PluginManagerScript.Instance.LOCK_BANNER);
		Game.Run("rate");
		Assert.True(Shown("DoYouLikeBoard"));
	}

	[Fact]
	public void BannerMovesTheTitleAndSettingsAndTheCross()
	{
		Game.Start();
		Game.Run("banner on");
		Assert.Equal(-0.566952f, Local("Title").y, 4);
		Assert.Equal(0.6909629f, Local("OptionsButton").y, 4);
		Assert.True(RedCross.instance.ADD_SHOWED);
		// With the banner on, the title and the Options button move down and the cross appears at
		// x 1.25.
		Assert.Equal(1.25f, RedCross.instance.transform.position.x, 3);

		Game.Run("banner off");
		Assert.Equal(-0.3499855f, Local("Title").y, 4);
		Assert.Equal(0.897081f, Local("OptionsButton").y, 4);
		// With the banner off, the cross is parked at x -1000, off screen.
		Assert.Equal(-1000f, RedCross.instance.transform.position.x);
		Game.Run("tap OptionsButton");
		Assert.Equal("Options", Game.CurrentScreen);
	}

	[Fact]
	public void AfterAResumeTheBannerComesBack()
	{
		Game.Start();
		Game.Run("banner on", "pause");
		Assert.Equal(-1000f, RedCross.instance.transform.position.x);
		string output = Game.Run("resume");
		// The cross returns as soon as the game resumes, but the banner itself is shown only about
		// a second later.
		Assert.Equal(1.25f, RedCross.instance.transform.position.x, 3);
		Assert.DoesNotContain("banner shown", output);
		Assert.Contains("[Ads] banner shown", Game.Run("wait 1"));
	}

	[Fact]
	public void BoughtNoAdsKeepsTheTitleUp()
	{
		StandIns.Reset();
		// The preference is set before Restart so that startup sees a purchased NOADS.
		PlayerPrefs.SetInt("NOADS", 1);
		Game.Restart();
		Assert.Equal(-0.3499855f, Local("Title").y, 4);
		Game.Run("banner on", "pause", "resume");
		// With NOADS set, the title stays at its banner-off height even after banner on, pause and
		// resume.
		Assert.Equal(-0.3499855f, Local("Title").y, 4);
		Assert.DoesNotContain("banner shown", Game.Run("wait 1.5"));
	}

	[Fact]
	public void RestoreFindsNothingBoughtUnlessTheStoreSaysSo()
	{
		Game.Start();
		Assert.Contains("[Store] restored: nothing", Game.Run("tap OptionsButton", "tap RestoreButton"));
		Assert.False(PlayerPrefs.HasKey("NOADS"));

		// Once the store reports the purchase, a second restore saves NOADS as 1.
		Store.purchases.Add("NOADS");
		Game.Run("tap RestoreButton");
		Assert.Equal(1, PlayerPrefs.GetInt("NOADS"));
	}

	[Fact]
	public void BackKeyAsksAndOnlyYesQuits()
	{
		Game.Start();
		Assert.Contains("Do you really want to quit the game?", Game.Run("key Escape"));
		// Both No and cancel leave the game running and must unhook the dialog's answer handler.
		Game.Run("answer No", "key Escape", "cancel");
		Assert.False(Application.quitRequested);
		Assert.Null(EtceteraAndroidManager.alertButtonClickedEvent);
		Game.Run("key Escape", "answer Yes");
		Assert.True(Application.quitRequested);
	}
}
