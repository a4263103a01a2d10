// Stand-in for the Unity engine, not the engine itself: the components that the game's scripts
// use, each plain but working. Sound and art are not part of this code: a clip is a named placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Bool parameters; the current state is the one that the scene names for a parameter that is true.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly List<KeyValuePair<string, string>> states = new List<KeyValuePair<string, string>>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }

		/// <summary>Scene: the state that the animator is in while the bool parameter is true.</summary>
		public void AddState(string parameter, string state)
		{
			states.Add(new KeyValuePair<string, string>(parameter, state));
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			foreach (KeyValuePair<string, string> s in states)
				if (GetBool(s.Key))
					return new AnimatorStateInfo(s.Value);
			return new AnimatorStateInfo("");
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo(string state) { this.state = state; }

		public bool IsName(string name) { return state == name; }
	}

	/// <summary>Remembers the clip playing.</summary>
	public class Animation : Behaviour
	{
		public string playing;

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
	}

	public class Collider : Behaviour
	{
	}

	/// <summary>Each frame moves its object straight toward the destination at its speed, on game time.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		bool hasPath;
		Vector3 destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		void Update()
		{
			if (!hasPath)
				return;
			Vector3 way = destination - transform.position;
			float step = speed * Time.deltaTime;
			transform.LookAt(destination);
			transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
		}
	}

	/// <summary>Moves on a flat floor at height 0.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			transform.position = p;
		}
	}

	public class Rigidbody : Component
	{
		public void MovePosition(Vector3 position) { transform.position = position; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>A played sound is printed by its clip's name.</summary>
	public class AudioSource : Behaviour
	{
		public bool mute;
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip)
		{
			if (!mute && AudioListener.volume > 0 && clip)
				Console.WriteLine("Sound: " + clip.name);
		}
	}

	public class CanvasGroup : Component
	{
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public readonly string header;

		public HeaderAttribute(string header) { this.header = header; }
	}
}
