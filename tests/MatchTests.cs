/*
 * Drives the path from the menu into a match and checks the tutorial, the intro and the pause
 * menu. Whether the tutorial or the intro comes first depends on the FirstStart preference. The
 * tutorial reuses a single stage and refills lives instead of ending the game. Pause freezes time,
 * and each of its three buttons resumes, restarts or leaves the match.
 */
using UnityEngine;
using Xunit;

// Starting a match, the tutorial, pause.
public class MatchTests
{
	const string Straight = "swipe 480 100 480 420 0.33";
	const string FarRight = "swipe 480 100 800 300 0.33";

	[Fact]
	public void FirstPlayGoesToTheTutorialAfterFourSeconds()
	{
		Game.Start();
		// After 3 s the kick state is still Off, and one more second brings the tutorial, so it
		// starts about four seconds after StartButton.
		Game.Run("tap PlayButton", "tap StartButton", "wait 3");
		Assert.Equal(KickState.Off, KickBall.instance.kickState);
		Assert.Contains("tutorial start", Game.Run("wait 1"));
		Assert.Equal("Tutorial1", Game.CurrentScreen);
		Assert.Equal("To score a Goal Flick the ball with your finger.", Game.Label("Tutorial1Text"));
		Assert.Equal(StageType.Tutorial, KickBall.instance.CurrentStage.stageType);
	}

	[Fact]
	public void LaterPlayShowsTheIntroWhichATouchSkips()
	{
		Game.Start();
		// Set before the taps so the game treats this as a later play and shows the intro instead
		// of the tutorial.
		PlayerPrefs.SetFloat("FirstStart", 1);
		Game.Run("tap PlayButton", "tap StartButton", "wait 2");
		Assert.Equal(KickState.Off, KickBall.instance.kickState);
		// A tap skips the intro and starts the match at level 1, stage 1, with five lives.
		Assert.Contains("game start", Game.Run("swipe 480 300 480 300 0.1"));
		Assert.Equal("UIPanel", Game.CurrentScreen);
		Assert.Equal("Points: 0", Game.Label("PointsLabel"));
		Assert.Equal("Level: 1", Game.Label("LevelLabel"));
		Assert.Equal("Stage: 1/5", Game.Label("StageLabel"));
		Assert.Equal(5, UI.instance.lives.Count);
		Assert.Equal(KickState.WaitForKick, KickBall.instance.kickState);
	}

	[Fact]
	public void TutorialRepeatsItsStagePlaysTheArrowsRefillsLivesAndSkipStartsTheMatch()
	{
		Game.Start();
		Game.Run("tap PlayButton", "tap StartButton", "wait 4.5");
		Stage tutorial = KickBall.instance.CurrentStage;
		Game.Run(Straight);
		Assert.True(GameController.instance.nextButton1.isPlaying);
		// Each tutorial step animates its Next button after a kick. A straight kick plays the
		// first, and a curved swipe plays the second.
		Game.Run("wait 2.5", "tap Next1", "swipe 480 100 360 260 480 420 0.33");
		Assert.True(GameController.instance.nextButton2.isPlaying);
		Game.Run("wait 2.5", "tap Next2");
		Assert.Same(tutorial, KickBall.instance.CurrentStage);
		Game.Run(FarRight);
		// The third button starts only after the kick has finished.
		Assert.False(GameController.instance.nextButton3.isPlaying);
		Game.Run("wait 2.5");
		Assert.True(GameController.instance.nextButton3.isPlaying);
		// Misses run the lives down to one. The next miss refills them to five and keeps the
		// tutorial running instead of ending the game.
		while (UI.instance.LivesValue > 1)
			Game.Run(FarRight, "wait 2.5");
		Game.Run(FarRight, "wait 2.5");
		Assert.Equal(5, UI.instance.LivesValue);
		Assert.Equal("Tutorial3", Game.CurrentScreen);

		// Skipping and waiting 4.5 s leaves the tutorial and starts a normal stage.
		Game.Run("tap Skip3", "wait 4.5");
		Assert.Equal("UIPanel", Game.CurrentScreen);
		Assert.Equal(StageType.Normal, KickBall.instance.CurrentStage.stageType);
	}

	[Fact]
	public void PauseStopsTimeResumeGoesOnRestartAndMenuEndTheMatch()
	{
		Game.StartMatch();
		Game.Run(Straight, "tap PauseButton");
		Assert.Equal("Pause", Game.CurrentScreen);
		Vector3 ball = KickBall.instance.ball.position;
		Game.Run("wait 1");
		// The ball's x position does not change during a second of pause, so time is stopped.
		Assert.Equal(ball.x, KickBall.instance.ball.position.x);

		Game.Run("tap ResumeButton", "wait 2.5");
		Assert.Equal("UIPanel", Game.CurrentScreen);
		// The straight kick made before the pause still counts after resume, and the stage
		// advances to 2.
		Assert.Equal("Stage: 2/5", Game.Label("StageLabel"));

		Game.Run("tap PauseButton", "tap RestartButton");
		// Restart has to put the time scale back to 1, because pausing stopped time.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Stage: 1/5", Game.Label("StageLabel"));
		Assert.Equal("Points: 0", Game.Label("PointsLabel"));
		Assert.Equal(0, LevelDefinitions.instance.currentStage);

		Game.Run("tap PauseButton", "tap PauseMenuButton");
		Assert.Equal("MainMenu", Game.CurrentScreen);
		Assert.Equal(KickState.Off, KickBall.instance.kickState);
		// Leaving for the menu turns kicks off and re-enables the menu camera.
		Assert.True(CameraRotator.instance.Camera.gameObject.active);
	}
}
