/*
 * Level tests: each test loads a level scene, or uses Level to start one past the play button. It
 * then drives the game with wait, hit, touch, axis, key and tap lines. It checks the HUD texts,
 * which panels are shown, Time.timeScale, the rat's animator flags and saved preferences.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 10 to 23: a level, scenes 2 to 10.</summary>
public class LevelJobTests : GameTest
{
	static string Says(string name)
	{
		return Get<Text>(name).text;
	}

	static Vector3 At(string name)
	{
		return Get(name).transform.position;
	}

	[Fact]
	public void LevelStartsFrozenAndHelpShowsOnceAndPauses()
	{
		PlayerPrefs.SetInt("Rat_Selected", 1);
		Load(2);
		// With no FirstTime key saved, the level waits frozen at timeScale 0 and the HUD and cats
		// stay hidden until PlayButton is tapped.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("0/3", Says("Score"));
		Assert.False(Shown("Cat1") || Shown("Timer"));

		Run("tap PlayButton OnClick");
		// The first play opens the help panel and leaves time frozen. Hiding the help resumes time
		// and swaps in the minimap, and showing it freezes time again.
		Assert.True(Shown("HelpPanel") && Shown("Timer") && Shown("Score") && Shown("PauseButton") && Shown("RunButton") && Shown("Cat1") && Shown("Cat2"));
		Assert.Equal(0f, Time.timeScale);
		Run("tap HelpButton HideInfo");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("MiniMap"));
		Assert.False(Shown("HelpPanel"));
		Run("tap HelpButton DisplayInfo");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("HelpPanel"));
		Assert.False(Shown("MiniMap"));

		// After a reload, play goes straight to running time with no help panel, so the shown-once
		// state survives loading the scene.
		Load(2);
		Run("tap PlayButton OnClick");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("HelpPanel"));
	}

	[Fact]
	public void TimerCountsDownPaddedAndEndsTheGame()
	{
		Level(1);
		// The timer prints minutes and two-digit seconds: 1:15 after 14.1 s, then 1:05 ten seconds
		// later. The last 66 s bring the total to 90.1 s, which ends the game with the time
		// warning.
		Run("wait 14.1");
		Assert.Equal("1:15", Says("Timer"));
		Run("wait 10");
		Assert.Equal("1:05", Says("Timer"));
		Run("wait 66");
		Assert.Equal("Time Finished ...", Says("Warning"));
		Assert.True(Shown("GameOverMenu"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void EatingCheeseCountsItAndRemovesItLater()
	{
		Level(1);
		Assert.Contains("Sound: eat cheese", Said("hit Cheese1"));
		Assert.Equal("1/3", Says("Score"));
		Assert.True(Rat.GetBool("Attack") && Get<DoubleTap>("RunButton").eat);
		Assert.False(Get<Behaviour>("MoveJoystick").enabled);
		Assert.True(Shown("Cheese1") && Shown("Cheese1Icon"));

		// The eaten cheese and its minimap icon are still present at first and are gone within 1.3
		// s. The eat flag on the run button clears by 3 s in total.
		Run("wait 1.3");
		Assert.Null(Get("Cheese1"));
		Assert.Null(Get("Cheese1Icon"));
		Assert.False(Rat.GetBool("Attack"));
		Run("wait 1.7");
		Assert.False(Get<DoubleTap>("RunButton").eat);
	}

	[Fact]
	public void TrapEndsTheGame()
	{
		Level(1);
		Assert.Contains("Sound: trap", Said("hit Trap"));
		Assert.Equal("Avoid Traps !", Says("Warning"));
		Assert.True(Rat.GetBool("IsDead") && Shown("GameOverMenu"));
		Assert.False(Shown("PauseButton") || Shown("HelpButton"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void CatCatchesTheRat()
	{
		Level(1);
		GameObject cat = Get("Cat1");
		Assert.Contains("Sound: cat attack", Said("hit Cat1"));
		Assert.False(cat.GetComponent<NavMeshAgent>().enabled);
		Assert.Equal("Cat Got You !", Says("Warning"));
		Assert.True(Rat.GetBool("IsDead") && Shown("GameOverMenu"));

		Level(1);
		// SendMessage calls OnTriggerEnter directly with Cat2's collider, the same entry point a
		// hit reaches, to check which animation the cat plays.
		Get("BlackRat").SendMessage("OnTriggerEnter", Get("Cat2").GetComponent<Collider>());
		Assert.Equal("cat_attack", Get<Animation>("Cat2").playing);
	}

	[Fact]
	public void HomeCountsOnlyWithEnoughCheese()
	{
		Level(2);
		// Level 2 needs both cheeses: reaching Home with one does not win, and reaching it again
		// with two does. Each wait 0.1 lets a frame run before the check.
		Run("hit Cheese1", "hit Home", "wait 0.1");
		Assert.False(Game.Win);
		Run("hit Cheese2", "hit Home", "wait 0.1");
		Assert.True(Game.Win && Shown("WinMenu"));
	}

	[Fact]
	public void WinShowsStarsSavesTheRatingAndUnlocks()
	{
		// On level 1, two cheeses win at once with three stars. The win saves rating 3, unlocks
		// Level2 and sets LevelClear.
		Level(1);
		Run("hit Cheese1", "hit Cheese2", "wait 0.1");
		Assert.True(Shown("WinMenu") && Shown("Star3"));
		Assert.Equal("2", Says("WinScore"));
		Assert.Equal(Says("Timer"), Says("WinTime"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(3, Pref("Level1Rating"));
		Assert.Equal(1, Pref("Level2"));
		Assert.Equal(1, Pref("LevelClear"));
	}

	[Fact]
	public void PauseFreezesAndResumes()
	{
		Level(1);
		Run("key Escape");
		Assert.True(Shown("PauseMenu"));
		Assert.Equal(0f, Time.timeScale);
		Run("tap PauseButton Change false");
		Assert.False(Shown("PauseMenu"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void NextButtonLoadsTheNextLevel()
	{
		Level(1);
		Run("hit Cheese1", "hit Cheese2", "wait 0.1");
		// A single win leaves the showad key at 0.
		Assert.Equal(0, Pref("showad"));
		Run("tap NextButton LoadLevel");
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void TouchDragMovesAndTurnsThePlayer()
	{
		Level(1);
		// After a 3 s wait, a 100 px upward drag gives a vertical input of 0.9 and walks the
		// player toward +z. Ending the touch zeroes the input and the walk flag.
		Run("wait 3", "touch 0 Began 100 100", "touch 0 Moved 100 200", "wait 1");
		JoystickCS stick = Get<JoystickCS>("BlackRat");
		Assert.Equal(0.9f, stick.leftVerticalInput);
		Assert.True(Rat.GetBool("IsWalking"));
		Assert.True(At("Player").z > 0.1f);

		Run("touch 0 Ended 100 200");
		Assert.Equal(0f, stick.leftVerticalInput);
		Assert.False(Rat.GetBool("IsWalking"));

		// A 90 px rightward drag at x 600, the right side of the 800 px screen, turns the player
		// to a yaw of 90 degrees. The same upward drag then moves it toward +x.
		Run("touch 1 Began 600 200", "touch 1 Moved 690 200", "touch 1 Ended 690 200");
		Assert.Equal(90f, Get("Player").transform.eulerAngles.y, 1);
		Run("touch 0 Began 100 100", "touch 0 Moved 100 200", "wait 1", "touch 0 Ended 100 200");
		Assert.True(At("Player").x > 0.1f);

		Run("hit Trap");
		// timeScale is forced back to 1 after the trap, so a frozen clock cannot explain why the
		// dead player stays where it is.
		Time.timeScale = 1;
		Vector3 dead = At("Player");
		Run("touch 0 Began 100 100", "touch 0 Moved 100 200", "wait 1", "touch 0 Ended 100 200");
		Assert.Equal(dead, At("Player"));
	}

	[Fact]
	public void RunButtonTogglesSpeed()
	{
		Level(1);
		Run("tap RunButton Change");
		// Each RunButton tap toggles the speed between 0.6 and 0.2 and toggles the joystick's run
		// flag with it.
		Assert.Equal(0.6f, PlayerCS.Instance.speed);
		Assert.True(Get<JoystickCS>("BlackRat").run);
		Run("tap RunButton Change");
		Assert.Equal(0.2f, PlayerCS.Instance.speed);
		Assert.False(Get<JoystickCS>("BlackRat").run);
	}

	[Fact]
	public void KeyboardAxesMoveTheRatNegatedAndNormalised()
	{
		Level(1);
		// Both axes at +1 move the rat toward negative x and z. The distance band after one second
		// checks that the diagonal is normalised rather than summed.
		Run("axis Horizontal 1", "axis Vertical 1", "wait 1");
		Vector3 p = At("BlackRat");
		Assert.True(p.x < 0 && p.z < 0 && Rat.GetBool("IsWalking"));
		Assert.InRange(p.magnitude, 0.29f, 0.32f);
		Run("axis Horizontal 0", "axis Vertical 0");
		Assert.False(Rat.GetBool("IsWalking"));
	}

	[Fact]
	public void CatsPatrolChaseAndMeow()
	{
		Level(1);
		// Within 0.6 s Cat1 meows and walks its patrol along x, with z held at 6, and the chaser
		// cat has moved off z -12.
		Assert.Contains("Sound: meow", Said("wait 0.6"));
		Assert.Equal("cat_walking", Get<Animation>("Cat1").playing);
		Assert.True(At("Cat1").x > 6 && At("Cat1").z == 6);
		Assert.True(At("ChaserCat").z > -12);

		// Putting the rat 1.5 units in front of Cat1 starts a run and shows CatAttack briefly.
		// Within 0.5 s the cat is closer than 1.5 units.
		Get("BlackRat").transform.position = At("Cat1") + new Vector3(0, 0, -1.5f);
		Run("wait 0.1");
		Assert.Equal("cat_running", Get<Animation>("Cat1").playing);
		Assert.True(Shown("CatAttack"));
		Run("wait 0.4");
		Assert.False(Shown("CatAttack"));
		Assert.True(Vector3.Distance(At("Cat1"), At("BlackRat")) < 1.5f);

		// With its agent off, Cat1 is back at z 6 after one frame and prints no meow over the next
		// 9 seconds.
		Get<NavMeshAgent>("Cat1").enabled = false;
		Run("wait 0.1");
		Assert.Equal(6f, At("Cat1").z);
		Assert.DoesNotContain("Sound: meow", Said("wait 9"));
	}

	[Fact]
	public void LevelAudioFollowsTheSettings()
	{
		PlayerPrefs.SetInt("Background", 1);
		Load(2);
		// Sound was cleared to 0 by the constructor and Background is 1, so effects are muted
		// while the music plays.
		Assert.True(Get<AudioSource>("LevelSound").mute);
		Assert.False(Get<AudioSource>("LevelMusic").mute);
	}
}
