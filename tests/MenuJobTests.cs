/*
 * Main-menu tests on scene 0. Each test loads the scene, presses MenuManger and other buttons
 * through tap lines, and checks which Menu components are open. It also checks which objects are
 * shown, whether the audio sources are muted and what the preferences hold.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 to 9: the main menu, scene 0.</summary>
public class MenuJobTests : GameTest
{
	static bool Open(string menu)
	{
		return Get<Menu>(menu).isOpen;
	}

	[Fact]
	public void FirstLaunchSavesSoundOnAndArmsRateUs()
	{
		// On an empty preference file the first load writes 1 to all four keys and leaves both
		// audio sources unmuted.
		Load(0);

		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Pref("Sound"), Pref("Background"), Pref("FirstTimeSound"), Pref("RateUs") });
		Assert.False(Get<AudioSource>("MenuSound").mute);
		Assert.False(Get<AudioSource>("MenuMusic").mute);
	}

	[Fact]
	public void MenuNavigationOpensTheMenuAskedFor()
	{
		Load(0);
		Assert.True(Open("MainMenu"));

		// ShowMouse closes MainMenu and opens the named menu, and only the open menu's CanvasGroup
		// accepts input.
		Run("tap MenuManger ShowMouse RatSelection");
		Assert.False(Open("MainMenu"));
		Assert.True(Open("RatSelection") && Shown("BlackRatPreview") && Shown("HairlessRatPreview"));
		Assert.True(Get<CanvasGroup>("RatSelection").interactable);
		Assert.False(Get<CanvasGroup>("MainMenu").interactable);

		Run("tap MenuManger DisableMouse MainMenu");
		Assert.False(Open("RatSelection") || Shown("BlackRatPreview") || Shown("HairlessRatPreview"));

		// Showothermenu and othermenuopen open menus on top of MainMenu without closing it.
		// OtherMenu then closes only the menu it names.
		Run("tap MenuManger Showothermenu Settings", "tap MenuManger othermenuopen Levels");
		Assert.True(Open("MainMenu") && Open("Settings") && Open("Levels"));
		Run("tap MenuManger OtherMenu Levels");
		Assert.False(Open("Levels"));
		Assert.True(Open("Settings"));
	}

	[Fact]
	public void EscapeStepsBackToTheMainMenuThenQuits()
	{
		Load(0);
		// Choosing a rat opens Levels. The first Escape steps back to RatSelection, the second to
		// MainMenu, and Escape on MainMenu calls Application.Quit, which prints Quit.
		Run("tap MenuManger ShowMouse RatSelection", "tap MenuManger selectMouse 1", "key Escape");
		Assert.True(Open("RatSelection"));
		Assert.False(Open("Levels"));
		Run("key Escape");
		Assert.True(Open("MainMenu"));
		Assert.False(Open("RatSelection"));

		Run("tap MenuManger ShowMenu Settings", "key Escape");
		Assert.True(Open("MainMenu"));
		Assert.False(Open("Settings"));
		Assert.Contains("Quit", Said("key Escape"));
	}

	[Fact]
	public void SoundSettingsAreSavedAndRestored()
	{
		Load(0);
		// Turning sound and music off saves 0 for both keys and mutes both sources. The On images
		// are the ones shown while muted, and a reload restores the same state from the saved
		// keys.
		Run("tap MenuManger ToggleSound false", "tap MenuManger ToggleBackground false");
		Assert.Equal(0, Pref("Sound") + Pref("Background"));
		Assert.True(Shown("SoundOn") && Shown("MusicOn"));
		Assert.False(Shown("SoundOff") || Shown("MusicOff"));
		Assert.True(Get<AudioSource>("MenuSound").mute && Get<AudioSource>("MenuMusic").mute);

		Load(0);
		Assert.True(Shown("SoundOn") && Shown("MusicOn"));
		Assert.False(Shown("SoundOff") || Shown("MusicOff"));
		Assert.True(Get<AudioSource>("MenuSound").mute);

		Run("tap MenuManger ToggleSound true");
		Assert.Equal(1, Pref("Sound"));
		Assert.True(Shown("SoundOff"));
		Assert.False(Shown("SoundOn") || Get<AudioSource>("MenuSound").mute);

		// AudioListener.volume follows the two static MenuManger flags within a frame: both false
		// give 0 and both true give 1.
		MenuManger.sound_bool = MenuManger.txt_bool = false;
		Run("wait 0.02");
		Assert.Equal(0f, AudioListener.volume);
		MenuManger.sound_bool = MenuManger.txt_bool = true;
		Run("wait 0.02");
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void ChosenRatIsSavedAndPlayed()
	{
		Load(0);
		// Rat_Selected starts at 1 after the first load. Choosing rat 3 saves 3 and opens Levels,
		// and in the level CartoonRat replaces BlackRat as the player and as
		// PlayerCS.Instance.joyStick.
		Assert.Equal(1, Pref("Rat_Selected"));
		Run("tap MenuManger ShowMouse RatSelection", "tap MenuManger selectMouse 3");
		Assert.Equal(3, Pref("Rat_Selected"));
		Assert.True(Open("Levels"));
		Assert.False(Shown("CartoonRatPreview"));

		Run("tap Level1Button LoadScene Level1", "tap PlayButton OnClick");
		Assert.True(Shown("CartoonRat"));
		Assert.False(Shown("BlackRat"));
		Assert.Same(Get("CartoonRat"), PlayerCS.Instance.joyStick);
	}

	[Fact]
	public void LevelSelectRestoresLocksAndStars()
	{
		// A lock follows its LevelN key and the stars follow LevelNRating. Level2 stays locked
		// with no stars even though Level2Rating is 3, while Level3 is unlocked with two of its
		// three stars.
		PlayerPrefs.SetInt("Level1Rating", 3);
		PlayerPrefs.SetInt("Level2Rating", 3);
		PlayerPrefs.SetInt("Level3", 1);
		PlayerPrefs.SetInt("Level3Rating", 2);
		Load(0);

		Assert.True(Shown("Level2Lock"));
		Assert.False(Get<Button>("Level2Button").interactable);
		Assert.False(Shown("Level2Star1"));
		Assert.False(Shown("Level3Lock"));
		Assert.True(Get<Button>("Level3Button").interactable);
		Assert.True(Shown("Level3Star1") && Shown("Level3Star2"));
		Assert.False(Shown("Level3Star3"));
		Assert.True(Shown("Level1Star3"));
		Assert.True(Shown("Level9Lock"));
	}

	[Fact]
	public void StartingALevelBuildsItsScene()
	{
		Load(0);
		GameObject loading = Get("LoadingImage");
		// The Level2 tap loads nothing because Level2 is locked. Level1 loads scene 2, since level
		// n is scene n plus 1, and moves RateUs from 1 to 2.
		Run("tap MenuManger ShowMouse RatSelection", "tap MenuManger selectMouse 1", "tap Level2Button LoadScene Level2");
		Assert.Equal(0, Application.loadedLevel);

		Run("tap Level1Button LoadScene Level1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(loading.activeSelf);
		Assert.Equal(2, Pref("RateUs"));

		Load(0);
		// An argument of 10 loads scene 10, named Level9, by the same n plus 1 mapping.
		Run("tap MenuManger ShowMenu Levels", "tap Level1Button LoadScene 10");
		Assert.Equal("Level9", Application.loadedLevelName);
	}

	[Fact]
	public void RateUsPromptShowsOnceAfterALevel()
	{
		PlayerPrefs.SetInt("FirstTimeSound", 1);
		// RateUs at 2 shows the prompt on load. Answering No saves 3, and the prompt stays hidden
		// after the next load.
		PlayerPrefs.SetInt("RateUs", 2);
		Load(0);
		Assert.True(Shown("RateUsPanel"));

		Run("tap RateUsPanel No");
		Assert.False(Shown("RateUsPanel"));
		Assert.Equal(3, Pref("RateUs"));
		Load(0);
		Assert.False(Shown("RateUsPanel"));
	}

	[Fact]
	public void QuitEndsAndMoreAppsOpensTheDeveloperPage()
	{
		Load(0);
		// Application.OpenURL prints the address with an Open URL prefix, so the test checks the
		// printed text.
		Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=", Said("tap MenuManger MoreApps"));
		Assert.Contains("Quit", Said("tap MenuManger Quit"));
	}
}
