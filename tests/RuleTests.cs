/*
 * Rule tests: each test starts a level, sets a GameController field or places the rat directly,
 * and checks the outcome. The outcomes are the star count on the win menu, the saved rating and
 * unlock, the joystick inputs and the cats' detect flags.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the level jobs rest on: win and stars, ratings, the joystick's threshold, the chase.</summary>
public class RuleTests : GameTest
{
	static int StarsShown()
	{
		return (Shown("Star1") ? 1 : 0) + (Shown("Star2") ? 1 : 0) + (Shown("Star3") ? 1 : 0);
	}

	/// <summary>
	/// Odd levels win on the cheese count, with stars set by Game.time: level 1 gets 2 stars at 20
	/// and 1 star at 10. Even levels need Home, and their stars follow the number of cheeses: 2
	/// cheeses give 2 stars and 3 give 3.
	/// </summary>
	[Theory]
	[InlineData(1, 20f, 2, 2)]
	[InlineData(1, 10f, 2, 1)]
	[InlineData(3, 40f, 4, 2)]
	[InlineData(2, 90f, 2, 2)]
	[InlineData(2, 90f, 3, 3)]
	public void StarsFollowTimeOnCountLevelsAndCheeseOnHomeLevels(int level, float time, int cheeses, int stars)
	{
		Level(level);
		Game.time = time;
		for (int k = 1; k <= cheeses; k++)
			Run("hit Cheese" + k, "wait 1.4");
		// Even-numbered levels are the home levels, so their win needs the extra hit on Home.
		if (level % 2 == 0)
			Run("hit Home");
		Run("wait 0.1");
		Assert.True(Shown("WinMenu"));
		Assert.Equal(stars, StarsShown());
		Assert.Equal(stars, Pref("Level" + level + "Rating"));
		Assert.Equal(1, Pref("Level" + (level + 1)));
	}

	[Fact]
	public void RatingOnlyRises()
	{
		PlayerPrefs.SetInt("Level1Rating", 3);
		Level(1);
		Game.time = 10;
		// A one-star win leaves the saved rating of 3 unchanged.
		Run("hit Cheese1", "hit Cheese2", "wait 0.1");
		Assert.Equal(1, StarsShown());
		Assert.Equal(3, Pref("Level1Rating"));
	}

	[Fact]
	public void JoystickIgnoresDragsInsideMoveAreaAndZeroesOnRelease()
	{
		Level(1);
		JoystickCS stick = Get<JoystickCS>("BlackRat");
		// A drag of 40 px right and 30 px up stays inside the move area and gives no input. Moving
		// on to x 20, 80 px left of the start, gives -0.6 horizontal input and WalkLeft.
		Run("wait 3", "touch 0 Began 100 100", "touch 0 Moved 140 130");
		Assert.Equal(0f, stick.leftHorizontalInput + stick.leftVerticalInput);

		Run("touch 0 Moved 20 130");
		Assert.Equal(-0.6f, stick.leftHorizontalInput);
		Assert.True(Rat.GetBool("WalkLeft"));
		Run("touch 0 Canceled 20 130");
		Assert.Equal(0f, stick.leftHorizontalInput);
		Assert.False(Rat.GetBool("WalkLeft"));
	}

	[Fact]
	public void CatChasesOnlyWithinTwoUnitsOrOnceTheScoreReachesTheSceneIndex()
	{
		Level(2);
		Transform rat = Get("BlackRat").transform;
		// The rat is 2.5 units from Cat1, outside the two-unit range, so one cheese does not
		// trigger detection. A score of 3 equals level 2's scene index of 3, which sets detect on
		// both cats.
		rat.position = Get("Cat1").transform.position + new Vector3(0, 0, -2.5f);
		Run("hit Cheese1", "wait 0.1");
		Assert.False(Get<CatAI>("Cat1").detect);

		Run("hit Cheese2", "hit Cheese3", "wait 0.1");
		Assert.True(Get<CatAI>("Cat1").detect && Get<CatAI>("Cat2").detect);
		Assert.Equal("cat_running", Get<Animation>("Cat2").playing);
	}
}
