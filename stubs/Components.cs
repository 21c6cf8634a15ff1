// Stands in for Unity's 2D components and assets: Sprite, AudioClip, SpriteRenderer, Animator, AudioSource, Rigidbody2D, Collider2D (no physics simulated).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Animator : Behaviour
	{
		[NonSerialized] public Dictionary<string, int> ints = new Dictionary<string, int>();
		[NonSerialized] public Dictionary<string, int> triggers = new Dictionary<string, int>();

		public void SetInteger(string name, int value) { ints[name] = value; }
		/// <summary>
		/// Only counts calls per name. In Unity, a trigger is a flag that animator transitions
		/// consume.
		/// </summary>
		public void SetTrigger(string name) { triggers[name] = (triggers.TryGetValue(name, out var n) ? n : 0) + 1; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// No audio plays, and isPlaying stays true until Stop. In Unity, it turns false when a
		/// non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public Vector2 force;
		public float torque;

		/// <summary>
		/// Only sums into force; velocity never changes and mode is ignored. In Unity, the force
		/// moves the body.
		/// </summary>
		public void AddForce(Vector2 force, ForceMode2D mode) { this.force += force; }
		public void AddTorque(float torque, ForceMode2D mode) { this.torque += torque; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}
}
