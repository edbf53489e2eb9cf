/*
 * Drives the splash and main-menu scenes through text commands and checks what they print and
 * save. Waits bracket each moment: a step is shown not to have happened after one wait and to have
 * happened after a short further one, which pins it to that window.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 8: the splash and the main menu.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void SplashFadesInAndOutSavesTheDefaultsAndOpensTheMenuAfterThreeSeconds()
	{
		// FadeIn and the analytics start come before 2.36 s, FadeOut between 2.36 and 2.42 s, and
		// the menu scene between 2.98 and 3.02 s.
		Launch("wait 2.36");
		var printed = Printed();
		Assert.Contains("animator AnimationHolder: trigger FadeIn", printed);
		Assert.Contains("analytics started: YOUR_UNITY_ANALYTICS_PROJECT_ID", printed);
		Assert.DoesNotContain("FadeOut", printed);
		Run("wait 0.06");
		Assert.Contains("animator AnimationHolder: trigger FadeOut", Printed());
		Run("wait 0.56");
		Assert.DoesNotContain("scene MainMenu", Printed());
		Run("wait 0.04");
		Assert.Contains("scene MainMenu", Printed());
		// GetInt gives 0 for a float value and GetFloat gives 0 for an int. With HasKey, both
		// checks pass whichever type was saved, as long as the value is zero.
		foreach (var key in new[] { "HighScore", "TotalJumps", "TotalTime", "CheckPoint", "TotalFalls" })
			Assert.True(PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == 0 && PlayerPrefs.GetFloat(key) == 0, key);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
	}

	[Fact]
	public void MainMenuFadesInPlaysTheMusicShowsTheSettingsAsksForTheBannerOnceAndRunsIntoTheTitleLoops()
	{
		Launch("wait 3.1");
		var printed = Printed();
		// The menu fades in after its scene loads: the last FadeIn comes after the scene line.
		Assert.True(printed.IndexOf("scene MainMenu") < printed.LastIndexOf("animator AnimationHolder: trigger FadeIn"));
		Assert.Contains("sound BackgroundAudio started", printed);
		Assert.Contains("sprite Music: musicOn", printed);
		Assert.Contains("sprite Sound: soundOn", printed);
		// The first and last ShowBanner lines are at the same place, so the banner is asked for no
		// more than once.
		Assert.Equal(printed.IndexOf("android: PorukaOdUnity ShowBanner"), printed.LastIndexOf("android: PorukaOdUnity ShowBanner"));
		Assert.Contains("animation TittleRays: TittleAnimationRotation", printed);
		Run("wait 1.1");
		printed = Printed();
		Assert.Contains("animation TittleHappyJelly: MainMenuTittleScaleLoop", printed);
		Assert.Contains("animation Rabbit: MainMenuRabbitFloatAnimation", printed);
		Assert.DoesNotContain("ShowBanner", printed);
	}

	[Fact]
	public void PlayLoadsTheLevelAfterItsFadeButNotWhenDraggedOffOrWhileTheStatisticsAreOpen()
	{
		Launch("wait 3.5");
		var play = Camera.main.WorldToScreenPoint(At("PlayButton"));
		Printed();
		// Pressing Play and releasing over Music plays the button sound but starts no fade.
		Run("press PlayButton", "release Music", "wait 1");
		var printed = Printed();
		Assert.Contains("sound ButtonSound started", printed);
		Assert.DoesNotContain("FadeOut", printed);
		Run("tap StatisticsButton");
		// While the statistics are open the buttons are gone from the scene, so Play is pressed at
		// its earlier screen point instead of by name.
		Engine.Press(play);
		Engine.Frame();
		Engine.Release(play);
		Engine.Frame();
		Run("wait 1");
		Assert.DoesNotContain("FadeOut", Printed());
		// FadeOut comes by 0.44 s after the tap, and the level loads between 0.44 and 0.48 s.
		Run("tap ExitButton", "tap PlayButton", "wait 0.44");
		printed = Printed();
		Assert.Contains("animator AnimationHolder: trigger FadeOut", printed);
		Assert.DoesNotContain("scene Level", printed);
		Run("wait 0.04");
		Assert.Contains("scene Level", Printed());
	}

	[Fact]
	public void MusicTurnsOffAndOnWithItsSprite()
	{
		Launch("wait 3.5", "tap Music");
		var printed = Printed();
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Contains("sprite Music: musicOff", printed);
		Assert.Contains("sound BackgroundAudio stopped", printed);
		Run("tap Music");
		printed = Printed();
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Contains("sprite Music: musicOn", printed);
		Assert.Contains("sound BackgroundAudio started", printed);
	}

	[Fact]
	public void SoundTurnsOffAndOnAndButtonSoundsPlayOnlyWhileItIsOn()
	{
		Launch("wait 3.5");
		Printed();
		// The button sound still plays for the tap that turns sound off. The Music tap after it is
		// silent.
		Run("tap Sound");
		var printed = Printed();
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Contains("sound ButtonSound started", printed);
		Assert.Contains("sprite Sound: soundOff", printed);
		Run("tap Music");
		Assert.DoesNotContain("ButtonSound", Printed());
		Run("tap Sound");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Contains("sprite Sound: soundOn", Printed());
	}

	[Fact]
	public void StatisticsShowTheSavedTotalsWithWholeMinutesAndSecondsAndHideTheButtonsUntilClosed()
	{
		PlayerPrefs.SetInt("TotalJumps", 7);
		// 179.7 s shows as 2 minutes 59 seconds: whole minutes and whole seconds, with the 0.7
		// dropped.
		PlayerPrefs.SetFloat("TotalTime", 179.7f);
		PlayerPrefs.SetInt("TotalFalls", 2);
		Launch("wait 3.5", "tap StatisticsButton");
		var printed = Printed();
		Assert.Contains("text MainMenuStatisticsJumps: Total jumps: 7", printed);
		Assert.Contains("text MainMenuStatisticsTime: Total time: 2 ' 59 \"", printed);
		Assert.Contains("text MainMenuStatisticsFalls: Falls: 2", printed);
		Assert.Contains("animation MainMenuScoreHolder: MainMenuStatisticsHolderAnimation", printed);
		// Find returns null for the four hidden buttons until Exit brings them back.
		foreach (var button in new[] { "PlayButton", "StatisticsButton", "Music", "Sound" })
			Assert.Null(GameObject.Find(button));
		Run("tap ExitButton");
		Assert.Contains("animation MainMenuScoreHolder: MainMenuScoreHolderFadeout", Printed());
		foreach (var button in new[] { "PlayButton", "StatisticsButton", "Music", "Sound" })
			Assert.NotNull(GameObject.Find(button));
	}

	[Fact]
	public void EscapeQuits()
	{
		// Escape goes through Application.Quit, which prints quit and sets Engine.quit.
		Launch("wait 3.5", "escape");
		Assert.Contains("quit", Printed());
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LerpTestSwapsEachFrameBetweenTheForwardAndTheReverseLerp()
	{
		// Reset with no launch, so only the new LerpTest object runs. With startTime 0, the first
		// frame lands near 0.02 and the next near 19.96.
		Engine.Reset();
		var lerp = new GameObject("Lerp").AddComponent<LerpTest>();
		lerp.startTime = 0f;
		Engine.Frame();
		Assert.Equal(0.02f, lerp.transform.position.x, 3);
		Engine.Frame();
		Assert.Equal(19.96f, lerp.transform.position.x, 3);
	}

	[Fact]
	public void SavedSettingsShowAtTheMenuAndAValueOtherThanZeroOrOneIsLeftAlone()
	{
		PlayerPrefs.SetInt("Music", 0);
		// 5 is neither on nor off: the menu shows the off sprite, and tapping Sound leaves 5 saved
		// and changes no sprite.
		PlayerPrefs.SetInt("Sound", 5);
		Launch("wait 3.5");
		var printed = Printed();
		Assert.Contains("sprite Music: musicOff", printed);
		Assert.Contains("sprite Sound: soundOff", printed);
		Assert.DoesNotContain("BackgroundAudio started", printed);
		Run("tap Sound");
		Assert.Equal(5, PlayerPrefs.GetInt("Sound"));
		Assert.DoesNotContain("sprite Sound", Printed());
	}
}
