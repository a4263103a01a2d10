// Stand-in for the Unity engine, not the engine itself: time, input, screen, log, saved
// preferences and the application, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>Game time: deltaTime and time are scaled by timeScale, so 0 freezes them.</summary>
	public static class Time
	{
		internal static double now;
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)now; } }
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>What the host gave for the current frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly List<Touch> touches = new List<Touch>();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static float GetAxisRaw(string axisName)
		{
			return axes.ContainsKey(axisName) ? axes[axisName] : 0f;
		}

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>Host: the key is down in the next frame.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		/// <summary>Host: holds the axis at the value until changed.</summary>
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		/// <summary>Host: a finger at a screen point; its deltaPosition is the move since its last position.</summary>
		public static void SetTouch(int fingerId, TouchPhase phase, Vector2 position)
		{
			int i = touches.FindIndex(t => t.fingerId == fingerId);
			Vector2 last = i < 0 ? position : touches[i].position;
			Touch touch = new Touch { fingerId = fingerId, phase = phase, position = position, deltaPosition = new Vector2(position.x - last.x, position.y - last.y) };
			if (i < 0)
				touches.Add(touch);
			else
				touches[i] = touch;
		}

		/// <summary>Began and Moved turn Stationary after a frame; Ended and Canceled are gone.</summary>
		internal static void EndFrame()
		{
			keysDown.Clear();
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++)
			{
				Touch t = touches[i];
				t.phase = TouchPhase.Stationary;
				t.deltaPosition = Vector2.zero;
				touches[i] = t;
			}
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>Kept in a file outside the checkout: RAT_GAME_PREFS names it, else the user's application-data folder.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string FilePath
		{
			get
			{
				return Environment.GetEnvironmentVariable("RAT_GAME_PREFS")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RatGame", "prefs.txt");
			}
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							string[] kv = line.Split('=');
							values[kv[0]] = int.Parse(kv[1]);
						}
				}
				return values;
			}
		}

		/// <summary>Host: every saved key with its value, in key order.</summary>
		public static SortedDictionary<string, int> All { get { return new SortedDictionary<string, int>(Values); } }

		public static int GetInt(string key)
		{
			return Values.ContainsKey(key) ? Values[key] : 0;
		}

		public static void SetInt(string key, int value)
		{
			if (Values.ContainsKey(key) && Values[key] == value)
				return;
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in Values)
				lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.SceneName(loadedLevel); } }

		/// <summary>Host: set by Quit; the host ends.</summary>
		public static bool quit { get; private set; }

		public static void LoadLevel(int index) { Engine.Load(index); }

		public static void LoadLevel(string name) { Engine.Load(name); }

		public static void Quit()
		{
			Console.WriteLine("Quit");
			quit = true;
		}

		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
	}
}
