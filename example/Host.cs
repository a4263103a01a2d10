// The console host: it does the engine's part for the game's scripts, runs frames and feeds the
// typed commands as input. Not part of the game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Sixty frames make one second of game time, before Time.timeScale scales it.
	/// </summary>
	public const float Frame = 1f / 60f;

	/// <summary>Runs one command; a tap, key, axis, touch or hit is followed by one frame.</summary>
	public static void Run(string line)
	{
		// Splitting on null with RemoveEmptyEntries cuts at any run of whitespace, so padding and
		// double spaces are harmless.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float value;
		TouchPhase phase;
		// Enum.TryParse for key and touch is case-sensitive and also accepts a number in place of
		// a name.
		KeyCode key;
		if (w.Length == 0)
			return;
		// Each command is matched on its first word and its word count; anything else prints "Not
		// a command". wait rounds to whole frames: "wait 0.5" runs 30 frames, while "wait 0.005"
		// gives 0.3, which rounds to none.
		if (w[0] == "show" && w.Length == 1)
			Show();
		else if (w[0] == "wait" && w.Length == 2 && Number(w[1], out value))
			for (int i = (int)Math.Round(value / Frame); i > 0; i--)
				Engine.RunFrame(Frame);
		else if (w[0] == "tap" && (w.Length == 3 || w.Length == 4))
			Act(Tap(w[1], w[2], w.Length == 4 ? w[3] : null));
		else if (w[0] == "key" && w.Length == 2 && Enum.TryParse(w[1], out key))
			Act(() => Input.PressKey(key));
		else if (w[0] == "axis" && w.Length == 3 && Number(w[2], out value))
			Act(() => Input.SetAxis(w[1], value));
		else if (w[0] == "touch" && w.Length == 5 && Enum.TryParse(w[2], out phase) && Number(w[1], out value))
		{
			float x, y;
			// The finger number is truncated, so 1.9 gives finger 1.
			int finger = (int)value;
			if (Number(w[3], out x) && Number(w[4], out y))
				Act(() => Input.SetTouch(finger, phase, new Vector2(x, y)));
			else
				Console.WriteLine("Not a command: " + line);
		}
		else if (w[0] == "hit" && w.Length == 2)
			Act(Hit(w[1]));
		else
			Console.WriteLine("Not a command: " + line);
	}

	static bool Number(string s, out float value)
	{
		// Invariant culture makes the dot the decimal mark on any locale.
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void Act(Action input)
	{
		// Null means Tap or Hit already printed why nothing happens, and then no frame runs, so
		// game time stays put.
		if (input == null)
			return;
		input();
		// The input is set first, so the scripts see it during this frame.
		Engine.RunFrame(Frame);
	}

	static GameObject Find(string name)
	{
		GameObject o = GameObject.Find(name);
		if (o == null)
			Console.WriteLine("No active object named " + name);
		return o;
	}

	/// <summary>A press of a button: the public method of a script on the object, if the object takes clicks now.</summary>
	static Action Tap(string name, string method, string arg)
	{
		GameObject o = Find(name);
		if (o == null)
			return null;
		Button button = o.GetComponent<Button>();
		// A tap is refused when the Button, or a CanvasGroup on the object or on any ancestor, is
		// not interactable; an object with neither takes clicks.
		bool blocked = button != null && !button.interactable;
		for (Transform t = o.transform; t != null; t = t.parent)
		{
			CanvasGroup group = t.gameObject.GetComponent<CanvasGroup>();
			blocked |= group != null && !group.interactable;
		}
		if (blocked)
		{
			Console.WriteLine(name + " takes no clicks now");
			return null;
		}
		int count = arg == null ? 0 : 1;
		// The OrderBy key is true only for a lone string parameter, and false sorts first. So with
		// Load(int) and Load(string), "3" reaches Load(int), while "Easy" fails the int conversion
		// and falls through to Load(string).
		foreach (Component c in o.GetComponents<MonoBehaviour>())
			foreach (MethodInfo m in c.GetType().GetMethods().Where(m => m.Name == method && m.GetParameters().Length == count).OrderBy(m => count == 1 && m.GetParameters()[0].ParameterType == typeof(string)))
			{
				object[] args = count == 0 ? null : new[] { Argument(arg, m.GetParameters()[0].ParameterType) };
				// A null converted argument means the word does not fit this method, so the next
				// one is tried.
				if (args == null || args[0] != null)
					return () =>
					{
						try
						{
							m.Invoke(c, args);
						}
						catch (TargetInvocationException e)
						{
							// The game method's own exception is unwrapped from the reflection
							// wrapper and printed, and the session goes on.
							Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
						}
					};
			}
		Console.WriteLine(name + " has no " + method + (arg == null ? "" : " taking " + arg));
		return null;
	}

	/// <summary>A number, true or false, a word, or the object whose component the method takes; null if none fits.</summary>
	static object Argument(string arg, Type type)
	{
		float number;
		bool flag;
		if (type == typeof(string))
			return arg;
		// An int needs a whole number: "3" gives 3, while "3.5" gives null. A float takes any
		// number.
		if (type == typeof(int) || type == typeof(float))
			return Number(arg, out number) && (type == typeof(float) || number == (int)number) ? Convert.ChangeType(number, type) : null;
		if (type == typeof(bool))
			return bool.TryParse(arg, out flag) ? (object)flag : null;
		// Any other type names an active object: a GameObject parameter gets the object, and any
		// other type gets its component of that type, or null.
		GameObject o = GameObject.Find(arg);
		if (o == null)
			return null;
		return type == typeof(GameObject) ? o : (object)o.GetComponent(type);
	}

	/// <summary>The playing rat runs into the object: its OnTriggerEnter gets the object's collider.</summary>
	static Action Hit(string name)
	{
		GameObject o = Find(name);
		// The first active object tagged RatAnim, in creation order, counts as the playing rat.
		GameObject rat = GameObject.FindGameObjectWithTag("RatAnim");
		if (o == null)
			return null;
		if (rat == null || o.collider == null || !o.collider.enabled)
		{
			Console.WriteLine(rat == null ? "No rat is playing" : name + " has nothing to run into");
			return null;
		}
		// Every component of the rat that has an OnTriggerEnter gets the target's collider.
		return () => rat.SendMessage("OnTriggerEnter", o.collider);
	}

	static void Show()
	{
		Console.WriteLine("Scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", time scale " + Time.timeScale);
		foreach (GameObject o in Engine.Objects.Where(x => x.activeInHierarchy))
		{
			string shown = "";
			Text text = o.GetComponent<Text>();
			Menu menu = o.GetComponent<Menu>();
			Animation animation = o.GetComponent<Animation>();
			AudioSource audio = o.GetComponent<AudioSource>();
			Button button = o.GetComponent<Button>();
			if (text != null)
				shown += " \"" + text.text + "\"";
			if (menu != null)
				shown += menu.isOpen ? " open" : " closed";
			if (animation != null && animation.playing != null)
				shown += " playing " + animation.playing;
			// Only objects that can move show their position and heading, rounded to whole degrees
			// in 0 to 360.
			if (o.GetComponent<Rigidbody>() != null || o.GetComponent<CharacterController>() != null || o.GetComponent<NavMeshAgent>() != null)
				shown += " at " + o.transform.position + " facing " + o.transform.eulerAngles.y.ToString("0") + "°";
			if (audio != null && audio.mute)
				shown += " muted";
			if (button != null && !button.interactable)
				shown += " locked";
			Console.WriteLine("  " + o.name + shown);
		}
		Console.WriteLine("Saved: " + string.Join(", ", PlayerPrefs.All.Select(kv => kv.Key + "=" + kv.Value)));
	}
}
