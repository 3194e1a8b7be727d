/*
 * Plays scripted matches through Game.Run and checks kicking, scoring, stage progress, lives and
 * saved high scores. Each test starts its own match, often with Game.StartMatch. It drives the
 * match with swipe and wait commands, then reads labels, the log text Game.Run returns, and the
 * live state of KickBall, UI and LevelDefinitions. Most kicks are followed by "wait 2.5" so the
 * kick can finish before the next command.
 */
using UnityEngine;
using Xunit;

// Kicks, goals and targets, stages, lives, high scores.
public class KickTests
{
	const string Straight = "swipe 480 100 480 420 0.33";
	const string Centre = "swipe 480 100 480 442 0.33";
	/// <summary>
	/// Misses the goal: each kick with it costs a life and plays the boo sound.
	/// </summary>
	const string FarRight = "swipe 480 100 800 300 0.33";
	// Scores beside the centre target.
	const string Aside = "swipe 480 100 400 420 0.33";

	/// <summary>A match of one kick and then five misses.</summary>
	static void PlayToGameOver(string firstKick)
	{
		// A match starts with five lives, so the one kick plus five misses reaches game over
		// whatever the first kick scores.
		Game.StartMatch();
		Game.Run(firstKick, "wait 2.5");
		for (int i = 0; i < 5; i++)
			Game.Run(FarRight, "wait 2.5");
	}

	[Fact]
	public void SwipeKicksWithItsSpeedAndSideAndTheKeeperAndWallAnswer()
	{
		Game.StartMatch();
		// Stage 13 is used because it has a wall of defenders under GuardsPosition, which is
		// checked below.
		KickBall.instance.StartGame(LevelDefinitions.instance.stages[13]);
		Assert.Contains("[Sound] kick at volume 0.50", Game.Run(FarRight));
		Assert.Equal(KickState.Kick, KickBall.instance.kickState);
		Rigidbody ball = KickBall.instance.ball.rigidbody;
		// A positive component along the camera's right axis shows that the rightward swipe sent
		// the ball right.
		Assert.True(Vector3.Dot(ball.velocity, KickBall.instance.ShootCamera.right) > 1);
		Assert.True(GoalKeeperController.instance.goalKeeper.animation["rzutLewo1"].playing);
		Transform wall = LevelDefinitions.instance.stages[13].GuardsPosition;
		// The wall jumps a moment after the kick, not at once.
		Game.Run("wait 0.3");
		Assert.True(wall.GetChild(0).animation["jump"].playing);

		// Swipes with the same start and duration but different lengths: the longer one must leave
		// more than 0.3 more upward speed than the shorter one.
		Game.Run("wait 2.5", "swipe 480 100 480 600 0.33");
		Assert.True(GoalKeeperController.instance.goalKeeper.animation["rekaGora"].playing);
		float fast = KickBall.instance.ball.rigidbody.velocity.y;
		Game.Run("wait 2.5", "swipe 480 100 480 300 0.33");
		Assert.True(fast > KickBall.instance.ball.rigidbody.velocity.y + 0.3f);
	}

	[Fact]
	public void CurvedSwipeCurlsTheBall()
	{
		Game.StartMatch();
		Game.Run("swipe 480 100 600 260 480 420 0.33");
		Vector3 curl = KickBall.instance.ball.constantForce.force;
		// The second swipe bends through a point mirrored across the start line (360 instead of
		// 600), so its curl force must point the opposite way and the dot product is negative.
		Game.Run("wait 2.5", "swipe 480 100 360 260 480 420 0.33");
		Assert.True(Vector3.Dot(curl, KickBall.instance.ball.constantForce.force) < 0);
	}

	[Fact]
	public void TapOrShortSwipeDoesNotKick()
	{
		Game.StartMatch();
		Vector3 spot = KickBall.instance.ball.position;
		// Neither a swipe that ends where it started nor a swipe lasting only 0.03 s counts as a
		// kick.
		Assert.DoesNotContain("kick at", Game.Run("swipe 480 200 480 200 0.1", "swipe 480 100 480 400 0.03"));
		Assert.Equal(KickState.WaitForKick, KickBall.instance.kickState);
		Assert.False(GoalKeeperController.instance.goalKeeper.animation["rekaGora"].playing);
		Game.Run("wait 1");
		// Waiting a second and finding the ball in place shows that no force was applied.
		Assert.Equal(spot, KickBall.instance.ball.position);
	}

	[Fact]
	public void GoalScoresFiftyWithTheCheerAndATargetHitAddsItsRing()
	{
		Game.StartMatch();
		float calm = KibiceAnimation.instance.FrameDelay;
		string output = Game.Run(Centre, "wait 1.5");
		Assert.Contains("[Sound] target", output);
		Assert.Contains("[Sound] goal", output);
		// 300 is 50 for the goal plus 250 for the target's inner ring.
		Assert.Equal("Points: 300", Game.Label("PointsLabel"));
		Assert.Equal("250", KickBall.instance.target.GetComponent<Target>().Points.GetComponent<SpriteText>().text);
		// The crowd animates faster while cheering, so its frame delay drops below the calm value.
		Assert.True(KibiceAnimation.instance.FrameDelay < calm);

		// "wait 2" lets the next stage load before the Aside kick, which scores the goal alone:
		// 300 + 50 = 350.
		Game.Run("wait 2", Aside, "wait 2.5");
		Assert.Equal("Points: 350", Game.Label("PointsLabel"));
	}

	[Fact]
	public void TargetRingsScoreByDistanceFromTheCentre()
	{
		Game.StartMatch();
		int[] expected = { 250, 200, 100, 50 };
		float[] offsets = { 0.02f, 0.05f, 0.09f, 0.15f };
		for (int i = 0; i < 4; i++)
		{
			// Restarting stage 0 on each pass resets the target and ball for the next ring.
			KickBall.instance.StartGame(LevelDefinitions.instance.stages[0]);
			Game.Run("wait 0.1");
			Transform target = KickBall.instance.target;
			Rigidbody ball = KickBall.instance.ball.rigidbody;
			// Freeing the ball, turning gravity off and pushing it along +x makes it cross the
			// target level at a fixed height above the centre. For example, a 0.09 offset must
			// land in the 100-point ring.
			ball.constraints = RigidbodyConstraints.None;
			ball.useGravity = false;
			ball.transform.position = target.position + new Vector3(-0.1f, offsets[i], 0);
			ball.velocity = new Vector3(1, 0, 0);
			Game.Run("wait 0.1");
			Assert.Equal(expected[i].ToString(), target.GetComponent<Target>().Points.GetComponent<SpriteText>().text);
		}
	}

	[Fact]
	public void FifthGoalShowsTheLevelBannerWhichATouchSkips()
	{
		Game.StartMatch();
		for (int i = 0; i < 5; i++)
			Game.Run(Aside, "wait 2.5");
		// Five goals finish the five stages of level 1, so the stage index is 5 and the level
		// banner is showing.
		Assert.Equal(5, LevelDefinitions.instance.currentStage);
		Assert.Equal("Level 2", Game.Label("LevelBanner"));
		Assert.True(KickBall.instance.ShootCamera.animation["ShowOffAnimation"].playing);
		// No ball exists while the banner plays.
		Assert.True(KickBall.instance.ball == null);

		// A tap skips the banner and the first stage of level 2 starts.
		Game.Run("swipe 480 300 480 300 0.1");
		Assert.False(KickBall.instance.ShootCamera.animation["ShowOffAnimation"].playing);
		Assert.Equal(KickState.WaitForKick, KickBall.instance.kickState);
		Assert.Equal("Level: 2", Game.Label("LevelLabel"));
		Assert.Equal("Stage: 1/5", Game.Label("StageLabel"));
	}

	[Fact]
	public void FixedStagesAreFollowedByRandomOnesAndTheLastEntryEndsTheGameWithABonus()
	{
		Game.StartMatch();
		LevelDefinitions levels = LevelDefinitions.instance;
		// 25 fixed stages, then 1000 random ones, then one final entry that ends the game.
		Assert.Equal(25 + 1000 + 1, levels.stages.Count);
		Assert.Equal(levels.targets[4].position, levels.stages[24].TargetPosition);
		Assert.Equal(3, levels.stages[500].guardsAmount);

		// Starting on the second-to-last stage: the miss keeps the stage, and the goal then moves
		// to the final entry.
		levels.currentStage = levels.stages.Count - 2;
		Game.Run(FarRight, "wait 2.5", Aside, "wait 2.5");
		Assert.Equal("GameOver", Game.CurrentScreen);
		// The goal gives 50, and each of the four lives left after one miss gives a 500 bonus: 50
		// + 2000 = 2050.
		Assert.Equal(50 + 4 * 500, UI.instance.PointsValue);
		Assert.Equal("2050", Game.Label("YourScore"));
		Assert.Equal(4, Program.Look().Split("+500").Length - 1);
	}

	[Fact]
	public void MissesCostLivesUntilGameOver()
	{
		Game.StartMatch();
		Assert.Contains("[Sound] boo", Game.Run(FarRight, "wait 2.5"));
		Assert.Equal(4, UI.instance.LivesValue);
		// The life that was lost falls under gravity.
		Assert.True(UI.instance.lives[4].rigidbody.useGravity);
		// A miss does not advance the stage.
		Assert.Equal(0, LevelDefinitions.instance.currentStage);
		for (int i = 0; i < 4; i++)
			Game.Run(FarRight, "wait 2.5");
		Assert.Equal("GameOver", Game.CurrentScreen);
		Assert.Equal("Game Over", Game.Label("GameOverTitle"));
		Assert.Equal("0", Game.Label("YourScore"));
		Assert.Equal("Player", Game.Label("GameOverPlayer"));
		Assert.Equal(KickState.Off, KickBall.instance.kickState);
	}

	[Fact]
	public void TypedNameAndScoreGoToTheTopTenAndTheLeaderboard()
	{
		PlayToGameOver(Centre);
		// The keyboard opens with the current name, which is the default "Player".
		Assert.Contains("[Keyboard] open: \"Player\"", Game.Run("tap NameButton"));
		Game.Run("type Ala");
		Assert.Equal("Ala", Game.Label("PlayerName"));

		// Leaving game over by the menu button posts the score to the leaderboard and stores it in
		// the top slot, Name0 and Score0.
		Assert.Contains("[Leaderboard] free-kick-top: 300", Game.Run("tap GameOverMenuButton"));
		Assert.Equal("MainMenu", Game.CurrentScreen);
		Assert.Equal("Ala", PlayerPrefs.GetString("Name0"));
		Assert.Equal(300f, PlayerPrefs.GetFloat("Score0"));

		Game.Run("tap HighScoresButton");
		Assert.StartsWith("1. Ala\n2. \n", Game.Label("HighScoreNames"));
		Assert.Equal(8, Game.Label("HighScorePoints").Split('\n').Length - 1);
		Assert.Equal("300", Game.Label("HighScoresBest"));
	}

	[Fact]
	public void PlayAgainRecordsTheScoreAndStartsANewMatch()
	{
		// Aside scores only the 50 for a goal, which the saved Score0 confirms.
		PlayToGameOver(Aside);
		Assert.Contains("Score Added", Game.Run("tap PlayAgainButton"));
		Assert.Equal(50f, PlayerPrefs.GetFloat("Score0"));
		Assert.Equal("UIPanel", Game.CurrentScreen);
		Assert.Equal(5, UI.instance.LivesValue);
		Assert.Equal("Points: 0", Game.Label("PointsLabel"));
	}
}
