/*
 * Checks the main menu and the level select screen by launching the game through Play's helpers,
 * then asserting on which objects can be found, on saved PlayerPrefs values and on the console
 * text. Each test starts with empty PlayerPrefs, so a value set before Open acts as a choice saved
 * by an earlier launch. Open launches and then runs each command in order. Program.Command
 * continues the same run, while a further Open or Program.Open launches again.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu (MainManueController) and the level select screen (levelSlectUI).
/// </summary>
public class MenuTests : Play {
	[Fact]
	public void OpeningShowsTheSavedPanelAndSoundButtonAndAsksForAds () {
		Open ();
		Assert.True (Shown ("MainMenuPanel") && Shown ("SoundOffButton"));
		Assert.False (Shown ("LevelSelectPanel") || Shown ("SoundOnButton"));
		Assert.False (Named ("CameraObject").GetComponent<AudioListener> ().enabled);
		// Both the menu and the level select screen ask.
		Assert.Equal (2, Regex.Matches (Printed, "Ad: a banner would show").Count);
		Assert.Equal (2, Regex.Matches (Printed, "Ad: an interstitial would show").Count);
		// A saved LevelSelectScreen of 1 makes the next launch start on the level select panel.
		PlayerPrefs.SetInt ("LevelSelectScreen", 1);
		Open ();
		Assert.True (Shown ("LevelSelectPanel"));
		Assert.False (Shown ("MainMenuPanel"));
	}

	[Fact]
	public void PlayButtonOpensTheLevelSelectPanel () {
		// The value is 2, not 0, so that the final assertion shows Play writes 0 back.
		PlayerPrefs.SetInt ("LevelSelectScreen", 2);
		Open ("click PlayButton");
		Assert.False (Shown ("MainMenuPanel"));
		Assert.True (Shown ("LevelSelectPanel"));
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelSelectScreen"));
	}

	[Fact]
	public void MoreGamesAndShareOpenTheStore () {
		Open ("click MoreGamesButton", "click ShareButton");
		// Both buttons print the same store prefix, so a count of two means each click opened it
		// once.
		Assert.Equal (2, Regex.Matches (Printed, "Opening https://play.google.com/store/apps/developer").Count);
	}

	[Fact]
	public void SoundButtonsSwapSaveTheChoiceForTheNextLaunchAndSwitchTheListener () {
		Open ("click SoundOffButton");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		// This relaunch keeps PlayerPrefs, so the saved Sound of 1 decides which sound button
		// shows.
		Program.Open ();
		Assert.True (Shown ("SoundOnButton"));
		Assert.False (Shown ("SoundOffButton"));
		Program.Command ("click SoundOnButton");
		Assert.True (Shown ("SoundOffButton"));
		Assert.False (Shown ("SoundOnButton"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.False (Named ("CameraObject").GetComponent<AudioListener> ().enabled);
		Program.Command ("click SoundOffButton");
		Assert.True (Named ("CameraObject").GetComponent<AudioListener> ().enabled);
	}

	[Fact]
	public void MusicButtonsSwapSaveTheChoiceAndStartOrStopTheMusic () {
		Open ("click MusicOffButton");
		AudioSource music = Named ("MainMenu").GetComponent<AudioSource> ();
		Assert.True (Shown ("MusicOnButton") && !Shown ("MusicOffButton"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Assert.True (music.isPlaying);
		Program.Command ("click MusicOnButton");
		Assert.True (Shown ("MusicOffButton") && !Shown ("MusicOnButton"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Assert.False (music.isPlaying);
	}

	[Fact]
	public void EscapeQuitsAndTheNextLaunchOpensOnTheMainPanel () {
		PlayerPrefs.SetInt ("LevelSelectScreen", 1);
		Open ("key escape");
		Assert.True (Engine.quit);
		// Quitting resets LevelSelectScreen, so the next launch opens on the main panel.
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelSelectScreen"));
	}

	[Fact]
	public void UnlockedLevelsShowTheirButtonsAndHideTheirLocks () {
		PlayerPrefs.SetInt ("LevelSelectScreen", 1);
		PlayerPrefs.SetInt ("LeveltoUnlock", 3);
		Open ();
		Assert.Contains ("Debug.Log: 3", Printed);
		// With a saved 3, level 4 is open and level 5 is still locked, so the last unlocked level
		// is the saved value plus one.
		Assert.True (Shown ("L4Button") && Shown ("Lock5"));
		Assert.False (Shown ("L5Button") || Shown ("Lock4") || Shown ("Lock2"));
		// Above 9 counts as 9.
		PlayerPrefs.SetInt ("LeveltoUnlock", 12);
		Open ();
		// 12 counts as 9, so 9 + 1 opens level 10.
		Assert.True (Shown ("L10Button"));
		Assert.False (Shown ("Lock10"));
		// Negative leaves the scene as it is.
		PlayerPrefs.SetInt ("LeveltoUnlock", -1);
		Open ();
		Assert.True (Shown ("L1Button") && Shown ("Lock2"));
		Assert.False (Shown ("L2Button"));
	}

	[Fact]
	public void ALevelButtonSavesTheLevelAndLoadsTheLevelScene () {
		PlayerPrefs.SetInt ("LevelSelectScreen", 1);
		PlayerPrefs.SetInt ("LeveltoUnlock", 2);
		// With a saved 2, level 4 is locked and its button can't be found, so the click prints
		// "Not done" and saves no level.
		Open ("click L4Button");
		Assert.Contains ("Not done: click L4Button", Printed);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelNumber"));
		GameObject.Find ("L3Button").SendMessage ("OnClick");
		Assert.True (Shown ("Loading_panel"));
		Assert.False (Shown ("LevelSelectPanel"));
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelNumber"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Targetpoints"));
		// The level scene, index 1, is loaded only on the next frame, after the loading panel has
		// shown.
		Engine.Frame ();
		Assert.Equal (1, Engine.loadedLevel);
		Assert.True (Shown ("Player"));
		Assert.False (Shown ("MainMenu"));
	}

	[Fact]
	public void BackHomeReturnsToTheMainPanel () {
		PlayerPrefs.SetInt ("LevelSelectScreen", 1);
		Open ("click BackHomeButton");
		Assert.True (Shown ("MainMenuPanel"));
		Assert.False (Shown ("LevelSelectPanel"));
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelSelectScreen"));
	}
}
