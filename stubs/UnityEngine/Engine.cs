// Stand-in for the Unity engine, not the engine itself: the scene list, the frame loop and the
// life cycle (Awake, Start, FixedUpdate, Update, Invoke, Destroy) that the host drives.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Pending
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
		}

		static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
		static readonly Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<Pending> pending = new List<Pending>();
		static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static bool building, inFrame;
		static int sceneToLoad = -1;

		/// <summary>Every object of the current scene, in the order it was made.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		/// <summary>Registers a scene: the builder makes its objects and sets their fields.</summary>
		public static void AddScene(int index, string name, Action build)
		{
			sceneNames[index] = name;
			sceneBuilders[index] = build;
		}

		internal static string SceneName(int index)
		{
			return sceneNames.ContainsKey(index) ? sceneNames[index] : "";
		}

		internal static void Load(string name)
		{
			foreach (KeyValuePair<int, string> s in sceneNames)
				if (s.Value == name)
				{
					Load(s.Key);
					return;
				}
			Debug.LogError("Scene '" + name + "' is not in the build");
		}

		/// <summary>Ends the current scene and builds the new one, when the frame ends if one runs.</summary>
		internal static void Load(int index)
		{
			if (!sceneBuilders.ContainsKey(index))
			{
				Debug.LogError("Scene " + index + " is not in the build");
				return;
			}
			if (inFrame)
			{
				sceneToLoad = index;
				return;
			}
			foreach (GameObject o in objects)
				EndObject(o);
			objects.Clear();
			pending.Clear();
			doomed.Clear();
			Application.loadedLevel = index;
			building = true;
			try
			{
				sceneBuilders[index]();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					Wake(o);
		}

		/// <summary>Runs one frame of the given length in seconds.</summary>
		public static void RunFrame(float seconds)
		{
			inFrame = true;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (c is Behaviour)
						live.Add((Behaviour)c);
			foreach (string step in new[] { "FixedUpdate", "Update" })
				foreach (Behaviour b in live)
					if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					{
						if (!b.started)
						{
							b.started = true;
							Call(b, "Start", null);
						}
						Call(b, step, null);
					}
			for (int i = 0; i < pending.Count; i++)
			{
				Pending p = pending[i];
				if (p.due > Time.now + 1e-6)
					continue;
				if (p.repeat < 0)
					pending.RemoveAt(i--);
				else
					p.due += p.repeat;
				if (p.target)
					Call(p.target, p.method, null);
			}
			inFrame = false;
			foreach (Object o in doomed.ToArray())
			{
				GameObject go = o as GameObject;
				if (go != null)
				{
					EndObject(go);
					objects.RemoveAll(x => x.destroyed);
				}
				else
				{
					o.destroyed = true;
					((Component)o).gameObject.components.Remove((Component)o);
				}
			}
			doomed.Clear();
			Input.EndFrame();
			if (sceneToLoad >= 0)
			{
				int index = sceneToLoad;
				sceneToLoad = -1;
				Load(index);
			}
		}

		static void EndObject(GameObject o)
		{
			o.destroyed = true;
			foreach (Component c in o.components)
				c.destroyed = true;
			foreach (GameObject child in objects.ToArray())
				if (child.transform.parent == o.transform && !child.destroyed)
					EndObject(child);
		}

		internal static void Destroy(Object obj)
		{
			if (obj)
				doomed.Add(obj);
		}

		/// <summary>Awake for each component of an active object, once, then for its active children.</summary>
		internal static void Wake(GameObject o)
		{
			if (building)
				return;
			foreach (Component c in o.components.ToArray())
				if (!c.awoken)
				{
					c.awoken = true;
					Call(c, "Awake", null);
				}
			foreach (GameObject child in objects.ToArray())
				if (child.transform.parent == o.transform && child.activeSelf)
					Wake(child);
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay, float repeat)
		{
			pending.Add(new Pending { target = target, method = method, due = Time.now + delay, repeat = repeat });
		}

		/// <summary>Calls a method of the component by name, private ones too; an exception is logged, as the engine does.</summary>
		internal static void Call(Component c, string name, object arg)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null)
				return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (methods.ContainsKey(key))
				return methods[key];
			MethodInfo found = null;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1)
						found = m;
			methods[key] = found;
			return found;
		}
	}
}
