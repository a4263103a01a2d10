// Stand-in for the Unity engine, not the engine itself: objects, components and their life cycle,
// plain but working, so that the game's scripts build and run under a console host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>False for null or destroyed, as the engine answers.</summary>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Unlike Unity, activating here only sends Awake to components not yet awoken; no
			// OnEnable or OnDisable is ever called.
			active = value;
			if (activeInHierarchy)
				Engine.Wake(this);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T && !c.destroyed).ConvertAll(c => (T)c).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy)
				Engine.Wake(this);
			return c;
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		/// <summary>Calls the method by name on every script of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			// When no component has the method, nothing happens here, while Unity by default logs
			// an error that the message had no receiver.
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the method by name after the delay, on game time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Schedule(this, methodName, time, repeatRate);
		}
	}

	/// <summary>Position and a turn about the vertical axis; a child follows its parent's moves.</summary>
	public class Transform : Component
	{
		Vector3 local;
		float localYaw;
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				float y = Yaw;
				parentTransform = value;
				position = p;
				Yaw = y;
			}
		}

		float Yaw
		{
			get { return parentTransform == null ? localYaw : parentTransform.Yaw + localYaw; }
			set { localYaw = parentTransform == null ? value : value - parentTransform.Yaw; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + parentTransform.TransformDirection(local); }
			set { local = parentTransform == null ? value : Turn(value - parentTransform.position, -parentTransform.Yaw); }
		}

		public Vector3 eulerAngles { get { return new Vector3(0, ((Yaw % 360) + 360) % 360, 0); } }

		public void Rotate(float x, float y, float z)
		{
			// Only the turn about y is kept: x and z are ignored here, unlike Unity. LookAt
			// likewise sets only the heading and never tilts.
			localYaw += y;
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.x != 0 || d.z != 0)
				Yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return Turn(direction, Yaw);
		}

		static Vector3 Turn(Vector3 d, float degrees)
		{
			double r = degrees * Math.PI / 180;
			float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			return new Vector3(d.x * c + d.z * s, d.y, -d.x * s + d.z * c);
		}
	}
}
