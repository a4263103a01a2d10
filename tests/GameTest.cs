/*
 * Shared base for the xunit test classes. A static constructor points PlayerPrefs at a temporary
 * file and registers the scenes once. Each test's constructor then resets preferences, time scale,
 * the two MenuManger flags and both axes. Helpers pass command lines to Host.Run, capture console
 * output, find objects by name in Engine.Objects and load scenes. Parallel runs are off because
 * Time, Input, PlayerPrefs and Console.Out are process-wide static state that every test changes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from cleared preferences, with the host's scenes and commands.</summary>
public abstract class GameTest
{
	static GameTest()
	{
		// This must be set before any PlayerPrefs call, because PlayerPrefs reads FilePath on its
		// first load and on every save.
		Environment.SetEnvironmentVariable("RAT_GAME_PREFS", Path.Combine(Path.GetTempPath(), "rat-game-tests", "prefs.txt"));
		Scenes.Register();
	}

	protected GameTest()
	{
		// DeleteAll empties the cached values and rewrites the file, so ratings or unlocks saved
		// by an earlier test cannot carry over.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		MenuManger.sound_bool = MenuManger.txt_bool = true;
		Input.SetAxis("Horizontal", 0);
		Input.SetAxis("Vertical", 0);
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	/// <summary>What the game printed while the lines ran.</summary>
	protected static string Said(params string[] lines)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		// Console.Out is put back in finally, so a line that throws does not leave later output
		// captured.
		try
		{
			Run(lines);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static GameObject Get(string name)
	{
		// Returns null when no object has the name. Get<T> would then throw, while Shown treats a
		// missing object as hidden.
		return Engine.Objects.FirstOrDefault(o => o.name == name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Get(name).GetComponent<T>();
	}

	protected static bool Shown(string name)
	{
		return Get(name) != null && Get(name).activeInHierarchy;
	}

	protected static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	protected static void Load(int scene)
	{
		Application.LoadLevel(scene);
		Engine.RunFrame(Host.Frame);
	}

	/// <summary>The level started as a returning player starts it, with sound on and the black rat.</summary>
	protected static void Level(int level)
	{
		// The keys are saved before Load, so the scene finds them when it starts.
		PlayerPrefs.SetInt("FirstTime", 1);
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Background", 1);
		PlayerPrefs.SetInt("Rat_Selected", 1);
		Load(level + 1);
		Run("tap PlayButton OnClick", "wait 0.5");
	}

	protected static GameController Game { get { return Get<GameController>("BlackRat"); } }

	protected static Animator Rat { get { return Get<Animator>("BlackRat"); } }
}
