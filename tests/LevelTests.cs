/*
 * Drives the level scene through text commands and checks the game by what it prints, the saved
 * preferences, the static GlobalVariables, and the positions and components of tagged objects.
 * Each test calls EnterLevel and then waits a little, so the level has run its first frames before
 * anything is read. Commands such as land, fall and tap move the run on. Score counts hours. One
 * landing adds 3 and 24 make a day, so 48 shows as Days: 2 and 50 as Days: 2 Hours: 2. Some tests
 * write GlobalVariables or move objects directly to reach a state quickly.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 9 to 19: the level.</summary>
public class LevelTests : GameTest
{
	static PlayerControlls Controls { get { return Player.GetComponent<PlayerControlls>(); } }

	/// <summary>
	/// Physics2D.Raycast skips disabled colliders, so this flag stands for whether the pause button
	/// can be hit at all.
	/// </summary>
	static bool PauseEnabled { get { return GameObject.Find("PauseButtonHolder").GetComponent<CircleCollider2D>().enabled; } }

	[Fact]
	public void LevelStartsWithTwoPlatformsOfTheAspectBandAndNoScore()
	{
		EnterLevel();
		// The extra 0.1 s lets the loaded level run its start-up frames before platforms and
		// printed lines are read.
		Run("wait 0.1");
		// The start platforms sit at y -1 and 6, 7 units apart. The same spacing puts the platform
		// spawned by one landing at 13.
		Assert.Equal(new[] { -1f, 6f }, Platforms.Select(p => p.transform.position.y).OrderBy(y => y));
		foreach (var platform in Platforms)
		{
			var mover = platform.GetComponent<PlatformMoverController>();
			// Box width tells the two platform kinds apart: 4.5 is large and 3.35 is small. The
			// moving distance follows the kind, 4.45 for large and 4.9 for small, the same values
			// as the 0.6 aspect row further down.
			var large = platform.GetComponent<BoxCollider2D>().size.x == 4.5f;
			Assert.True(large || platform.GetComponent<BoxCollider2D>().size.x == 3.35f);
			Assert.Equal(large ? 4.45f : 4.9f, mover.platformMovingDistance);
			Assert.Equal(0.8f, platform.transform.localScale.x);
			// The digits after the platform prefix are parsed as an integer. Sprites 1 to 6 must
			// be the large kind.
			Assert.Equal(large, int.Parse(mover.platformSprite.sprite.name.Substring("platform".Length)) <= 6);
		}
		var printed = Printed();
		Assert.Contains("text Score: Days: 0", printed);
		Assert.Contains("text ScoreHours:  Hours: 0", printed);
		Assert.True(PauseEnabled);
	}

	[Fact]
	public void ALevelRunStartsAtTheSavedCheckPoint()
	{
		// CheckPoint counts days, so 2 days start the run at 48 hours.
		PlayerPrefs.SetInt("CheckPoint", 2);
		EnterLevel();
		Run("wait 0.1");
		Assert.Contains("text Score: Days: 2", Printed());
		Assert.Equal(48, GlobalVariables.score);
	}

	[Fact]
	public void TheSecondPlatformsSpeedIsPushedAwayFromTheFirsts()
	{
		EnterLevel();
		// Reloading the level 20 times samples the random start speeds. The two start platforms
		// must share a speed or differ by more than 0.6, and 0.599 leaves room for float error.
		for (int i = 0; i < 20; i++)
		{
			Application.LoadLevel("Level");
			Run("wait 0.1");
			var speeds = Platforms.OrderBy(p => p.transform.position.y).Select(p => p.GetComponent<PlatformMoverController>().moveSpeed).ToArray();
			var difference = speeds[1] - speeds[0];
			Assert.True(difference == 0f || Math.Abs(difference) > 0.599f, difference.ToString());
		}
	}

	[Fact]
	public void PlatformsMoveBetweenMinusAndPlusTheirDistanceAndTurnAtTheEdges()
	{
		EnterLevel();
		Run("wait 0.1");
		var platform = Platforms[0].transform;
		var mover = platform.GetComponent<PlatformMoverController>();
		// step is how far a platform moves in one frame at its speed. Every frame must move
		// exactly that far, including the frame in which it turns at an edge.
		float step = mover.moveSpeed * Engine.FrameTime, last = platform.position.x, min = last, max = last;
		for (int i = 0; i < 500; i++)
		{
			Engine.Frame();
			Assert.Equal(step, Math.Abs(platform.position.x - last), 3);
			last = platform.position.x;
			min = Math.Min(min, last);
			max = Math.Max(max, last);
		}
		// After 500 frames each extreme may pass the moving distance by at most one step, the step
		// taken in the frame of the turn.
		Assert.InRange(max, mover.platformMovingDistance, mover.platformMovingDistance + step);
		Assert.InRange(min, -mover.platformMovingDistance - step, -mover.platformMovingDistance);
	}

	[Fact]
	public void ATapJumpsOffThePlatformWhichDisappearsAndPlatformsLetTheRisingPlayerThrough()
	{
		EnterLevel();
		// After landing and standing 0.5 s the player rides the platform, at its x plus the offset
		// deltaX, within 0.2.
		Run("wait 0.1", "land", "wait 0.5");
		var left = Controls.activePlatform;
		Assert.True(Controls.grounded);
		Assert.Equal(left.transform.position.x + Controls.deltaX, Player.transform.position.x, 0.2);
		// Clears the output so the asserts below see only what the tap printed.
		Printed();
		Run("tap");
		var printed = Printed();
		Assert.True(Player.rigidbody2D.velocity.y > 0);
		Assert.Contains("animator Player: trigger Jump", printed);
		Assert.Contains("sound JumpSound started", printed);
		Assert.Contains("animation Platform(Clone): PlatformDisappear", printed);
		// Preferences start empty in each test, so the first jump brings TotalJumps to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("TotalJumps"));
		// While the player rises every platform's box collider is off, so the player passes
		// through. The next landing turns them all back on.
		Assert.All(Platforms, p => Assert.False(p.GetComponent<BoxCollider2D>().enabled));
		Run("wait 0.5");
		// Half a second after the jump, the platform that was left counts as destroyed.
		Assert.True(left == null);
		Run("land");
		Assert.All(Platforms, p => Assert.True(p.GetComponent<BoxCollider2D>().enabled));
	}

	[Fact]
	public void ALandingGroundsRaisesTheFloorSpawnsAPlatformScoresAndSwapsDayAndNightEveryTwelveHours()
	{
		EnterLevel();
		Run("wait 0.1", "land");
		Assert.True(Controls.grounded);
		Assert.Equal(Camera.main.transform.position.y, Camera.main.GetComponent<CameraTrackPlayer>().minXAndY.y);
		Assert.Equal(13f, Top.transform.position.y);
		// The death collider follows 7 units under the player.
		Assert.Equal(Player.transform.position.y - 7f, At("DeathCollider").y, 3);
		var printed = Printed();
		// The spawned platform is a clone of a clone, so its name carries a second (Clone) suffix.
		Assert.Contains("spawned Platform(Clone)(Clone) at", printed);
		Assert.Contains("text ScoreHours:  Hours: 3", printed);
		// Four landings in all make 12 hours, which turns day to night. Eight landings make 24
		// hours, shown as Days: 1, and night turns back to day by playing the same animation
		// backwards.
		Run("land", "land", "land");
		Assert.True(Controls.grounded);
		printed = Printed();
		Assert.Contains("text ScoreHours:  Hours: 12", printed);
		// The trailing newline makes sure the forward animation played here, not the backwards
		// one.
		Assert.Contains("animation Background: DayToNight\n", printed);
		Assert.Contains("sound DayNightChangeSound started", printed);
		Run("land", "land", "land", "land");
		printed = Printed();
		Assert.Contains("text Score: Days: 1", printed);
		Assert.Contains("animation Background: DayToNight backwards", printed);
		Assert.Contains("sound NightDayChangeSound started", printed);
	}

	[Fact]
	public void StandingTooLongWarnsAfterEightSecondsAndTheLastPlatformGoesAfterFourteen()
	{
		EnterLevel();
		// 7.9 s after landing there is no warning yet, and by 8.1 s the warning sound has started.
		Run("wait 0.1", "land", "wait 7.9");
		var platform = Controls.activePlatform;
		Assert.DoesNotContain("LongStandingOnPlatform", Printed());
		Run("wait 0.2");
		Assert.Contains("sound LongStandingOnPlatform started", Printed());
		var death = GameObject.FindGameObjectWithTag("DeathCollider").transform;
		// Moving the death collider far below keeps the coming fall from ending the run. The last
		// assert shows it is put back 7 units under the player.
		death.position = new Vector3(0, -100, 0);
		// 6.5 more seconds take the standing time past 14 s, when the platform under the player
		// disappears.
		Run("wait 6.5");
		Assert.Contains("animation Platform(Clone): PlatformDisappear", Printed());
		Assert.True(platform == null);
		Assert.Equal(Player.transform.position.y - 7f, death.position.y, 3);
	}

	[Fact]
	public void TheCameraFollowsThePlayerUpWithinItsMarginAndNeverBelowItsFloor()
	{
		EnterLevel();
		// After three landings and 2 s, the camera is above y 10 and within one unit of the
		// player.
		Run("wait 0.1", "land", "land", "land", "wait 2");
		var camera = Camera.main.transform;
		Assert.True(camera.position.y > 10f);
		Assert.InRange(Player.transform.position.y - camera.position.y, -1f, 1f);
		Run("land");
		var floor = camera.GetComponent<CameraTrackPlayer>().minXAndY.y;
		// Dropping the player far below shows that the camera stops at its floor rather than
		// following down.
		Player.transform.position = new Vector3(0, -50, 0);
		Run("wait 2");
		Assert.Equal(floor, camera.position.y);
	}

	[Fact]
	public void LeavingABackgroundSpawnsTheNextOneAboveTheLastAndOlderOnesGoPastThree()
	{
		EnterLevel();
		Run("wait 0.1");
		var first = GameObject.FindGameObjectWithTag("Background");
		// 33 landings climb through three backgrounds, each spawned 86.10 above the one before:
		// 86.10, 172.20 and 258.30.
		for (int i = 0; i < 33; i++)
			Run("land");
		var printed = Printed();
		Assert.Contains("spawned Background(Clone) at (0.00, 86.10)", printed);
		Assert.Contains("spawned Background(Clone)(Clone) at (0.00, 172.20)", printed);
		Assert.Contains("spawned Background(Clone)(Clone)(Clone) at (0.00, 258.30)", printed);
		Assert.True(first == null);
		// The first background is gone, and at most three stay at once.
		Assert.InRange(GameObject.FindGameObjectsWithTag("Background").Length, 2, 3);
	}

	[Fact]
	public void AFallShowsTheScoreAndBestThenThePopupAndRemovesThePlayer()
	{
		EnterLevel();
		Run("wait 0.1", "land");
		Printed();
		Run("fall");
		var printed = Printed();
		// One landing is 3 hours, so both score and best read Days: 0 Hours: 3 and HighScore saves
		// 3.
		Assert.Contains("text ScoreMenu: Days: 0 Hours: 3", printed);
		Assert.Contains("text HighscoreMenu: Days: 0 Hours: 3", printed);
		Assert.Contains("sound GameOverSound started", printed);
		Assert.Contains("animator Player: trigger Dead", printed);
		Assert.Contains("hidden BubbleParticle", printed);
		Assert.DoesNotContain("ShowAd", printed);
		Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalFalls"));
		Assert.False(PauseEnabled);
		// The player is removed by 0.96 s after the fall, and the popup starts between 0.96 and
		// 1.0 s.
		Run("wait 0.96");
		printed = Printed();
		Assert.Contains("particles ExplodeParticle", printed);
		Assert.Contains("removed Player", printed);
		Assert.DoesNotContain("GameOverPopupAnimation", printed);
		Run("wait 0.04");
		Assert.Contains("animation GameOverPopupAnimationHolder: GameOverPopupAnimation", Printed());
	}

	[Fact]
	public void ALowerScoreKeepsTheSavedBest()
	{
		// 50 hours, shown as 2 days 2 hours, beats the run's 3, so the saved best stays.
		PlayerPrefs.SetInt("HighScore", 50);
		EnterLevel();
		Run("wait 0.1", "land", "fall");
		Assert.Contains("text HighscoreMenu: Days: 2 Hours: 2", Printed());
		Assert.Equal(50, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void RetryStartsAtZeroAndAsksForAnAdOnTheSecondGameAndHomeAddsTheTimePlayed()
	{
		EnterLevel();
		Run("wait 0.1", "land", "fall", "wait 1.5");
		Printed();
		Run("tap RetryButton", "wait 0.5");
		Assert.Contains("scene Level", Printed());
		Assert.Equal(0, GlobalVariables.score);
		Assert.True(PauseEnabled);
		// The second game over since the level was entered asks the Android activity to show an
		// ad.
		Run("fall", "wait 1.5");
		Assert.Contains("android: PorukaOdUnity ShowAd", Printed());
		var before = PlayerPrefs.GetFloat("TotalTime");
		Run("tap HomeButton");
		// Home adds the time since the level loaded to TotalTime at the tap, before the menu scene
		// loads 0.5 s later.
		Assert.Equal(before + Time.timeSinceLevelLoad, PlayerPrefs.GetFloat("TotalTime"));
		Assert.True(Time.timeSinceLevelLoad > 1.5f);
		Run("wait 0.5");
		Assert.Contains("scene MainMenu", Printed());
		// The first game over after coming back from the menu asks for no ad.
		Run("tap PlayButton", "wait 1", "fall");
		Assert.DoesNotContain("ShowAd", Printed());
	}

	[Fact]
	public void PauseFreezesTheGameShowsTheBestAndContinueOrHomeResumeIt()
	{
		PlayerPrefs.SetInt("HighScore", 50);
		EnterLevel();
		Run("wait 0.1");
		Printed();
		Run("tap PauseButtonHolder");
		var printed = Printed();
		Assert.Contains("text PauseHighscoreText: Days: 2 Hours: 2", printed);
		Assert.Contains("animator PauseMenuPopupAnimationHolder: PauseGame", printed);
		Assert.Contains("sound PausePopupSound started", printed);
		// timeScale 0 freezes scaled time, so neither a tap nor a second of waiting makes a jump
		// or moves a platform.
		Assert.Equal(0f, Time.timeScale);
		var x = Platforms[0].transform.position.x;
		Run("tap", "wait 1");
		Assert.DoesNotContain("Jump", Printed());
		Assert.Equal(x, Platforms[0].transform.position.x);
		// Both toggles work while paused, and each saves 0.
		Run("tap PauseSound", "tap PauseMusic");
		printed = Printed();
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Contains("sprite PauseSound: soundOff", printed);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Contains("sound BackgroundAudio stopped", printed);
		Run("tap PauseContinue");
		Assert.Contains("animator PauseMenuPopupAnimationHolder: UnpauseGame", Printed());
		// Resuming takes the unpause animation's 0.5 s before timeScale is back to 1.
		Run("wait 0.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GlobalVariables.gamePaused);
		Assert.True(PauseEnabled);
		Run("tap PauseButtonHolder", "tap PauseHome");
		// Home from pause restores timeScale at once and adds to TotalTime.
		Assert.Equal(1f, Time.timeScale);
		Assert.True(PlayerPrefs.GetFloat("TotalTime") > 0f);
		Run("wait 0.5");
		Assert.Contains("scene MainMenu", Printed());
	}

	[Fact]
	public void TheLandingThatReachesSixtyFourDaysWinsAndEndGameDaysGoesHome()
	{
		EnterLevel();
		Run("wait 0.1");
		// 1533 hours plus the 3 of one landing make 1536, exactly 64 days of 24 hours, so this
		// landing is the winning one.
		GlobalVariables.score = 1533;
		Run("land");
		var printed = Printed();
		Assert.Contains("text Score: Days: 64", printed);
		Assert.Contains("particles ChangeCharacterParticle", printed);
		Assert.Contains("animation EndGameAnimationHolder: EndGameAnimation", printed);
		// The trailing newline tells Fireworks apart from Fireworks2.
		Assert.Contains("particles Fireworks\n", printed);
		Assert.Contains("particles Fireworks2", printed);
		Assert.Contains("removed Player", printed);
		Run("tap EndGameDays");
		Assert.Contains("scene MainMenu", Printed());
	}

	/// <summary>
	/// Each row gives an aspect with the expected large and small moving distances, platform scale
	/// and player scale. 0.6, 0.65 and 0.7 sit on band edges and take the band that starts there,
	/// while 0.59 still gets the band below.
	/// </summary>
	[Theory]
	[InlineData(0.59f, 3.8f, 4.25f, 0.8f, 0.4f)]
	[InlineData(0.6f, 4.45f, 4.9f, 0.8f, 0.4f)]
	[InlineData(0.65f, 4.75f, 5.25f, 0.85f, 0.45f)]
	[InlineData(0.7f, 5.45f, 6f, 0.9f, 0.5f)]
	[InlineData(0.77f, 5.95f, 6.5f, 0.9f, 0.5f)]
	public void ASpawnedPlatformAndThePlayerTakeTheScaleOfTheAspectBandFromItsLowerEdge(float aspect, float large, float small, float scale, float playerScale)
	{
		EnterLevel();
		// The aspect is set before the landing, so it shows in the platform that landing spawns
		// and in the player's scale.
		Camera.main.aspect = aspect;
		Run("wait 0.1", "land");
		var spawned = Top;
		var width = spawned.GetComponent<BoxCollider2D>().size.x;
		Assert.Equal(width == 4.5f ? large : small, spawned.GetComponent<PlatformMoverController>().platformMovingDistance);
		Assert.Equal(scale, spawned.transform.localScale.x);
		Assert.Equal(playerScale, Player.transform.localScale.x);
	}

	[Fact]
	public void ASpawnedPlatformsSpeedComesFromTheBandOfTheScoreAndIsPushedAwayFromTheLastSpeed()
	{
		EnterLevel();
		Run("wait 0.1");
		// A score of 1400 puts the new speed between 4.6 and 9.2. A last speed of 100 lies far
		// from that band.
		GlobalVariables.score = 1400;
		GlobalVariables.lastPlatformSpeed = 100f;
		Run("land");
		var speed = Top.GetComponent<PlatformMoverController>().moveSpeed;
		Assert.InRange(speed, 4.6f, 9.2f);
		Assert.Equal(speed, GlobalVariables.lastPlatformSpeed);
		GlobalVariables.score = 0;
		for (int i = 0; i < 10; i++)
		{
			// Resetting the last speed to 4 before each landing checks that a new speed is either
			// 4 or at least 1 away, and that it is stored as the last speed.
			GlobalVariables.lastPlatformSpeed = 4f;
			Run("land");
			speed = Top.GetComponent<PlatformMoverController>().moveSpeed;
			Assert.True(speed == 4f || Math.Abs(speed - 4f) >= 1f, speed.ToString());
			Assert.Equal(speed, GlobalVariables.lastPlatformSpeed);
		}
	}
}
