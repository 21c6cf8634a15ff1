// Stands in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string n;
		internal bool destroyed;
		public virtual string name { get { return n; } set { n = value; } }

		/// <summary>
		/// Two distinct destroyed objects compare equal here, because each side counts as null; in
		/// Unity they stay unequal, and only a destroyed object compared with null is equal.
		/// </summary>
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }
		public static T Instantiate<T>(T original) where T : Object { return Engine.Copy(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Engine.Copy(original, position, rotation); }

		/// <summary>
		/// Only components are searched, so asking for GameObject gives an empty array here, unlike
		/// Unity, which finds GameObjects too.
		/// </summary>
		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
		{
			var l = new List<T>();
			foreach (var c in Engine.comps)
				if (c is T t && !c.destroyed && (includeInactive || c.gameObject.activeInHierarchy)) l.Add(t);
			return l.ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; internal set; } = true;
		internal int scene;
		internal List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] components) : this(name, true)
		{
			transform = (Transform)Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
			foreach (var t in components)
				if (t != typeof(RectTransform)) AddComponent(t);
		}

		internal GameObject(string name, bool raw)
		{
			this.name = name;
			scene = Engine.target;
			if (scene >= 0) Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform._parent is null || transform._parent.gameObject.activeInHierarchy); } }
		internal bool live { get { return scene >= 0 && Engine.building < 0 && !destroyed; } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			Engine.Moved(this, was);
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t) return t;
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			var l = new List<T>();
			Collect(l);
			return l.ToArray();
		}

		void Collect<T>(List<T> l)
		{
			if (!activeInHierarchy) return;
			foreach (var c in components)
				if (c is T t) l.Add(t);
			foreach (var ch in transform.children) ch.gameObject.Collect(l);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type t)
		{
			if (t == typeof(RectTransform)) return ToRect();
			var c = Attach((Component)Activator.CreateInstance(t, true));
			if (live && activeInHierarchy) Engine.Enable(c);
			return c;
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			c.m = Msgs.For(c.GetType());
			components.Add(c);
			if (scene >= 0)
			{
				Engine.comps.Add(c);
				if (c is MonoBehaviour) Engine.unstarted.Add(c);
			}
			return c;
		}

		RectTransform ToRect()
		{
			if (transform is RectTransform r0) return r0;
			var o = transform;
			var r = new RectTransform();
			r._parent = o._parent;
			r.children = o.children;
			foreach (var ch in r.children) ch._parent = r;
			if (o._parent is not null) o._parent.children[o._parent.children.IndexOf(o)] = r;
			Attach(r);
			components.Remove(r);
			components[0] = r;
			transform = r;
			o.destroyed = true;
			r.localPosition = o.localPosition;
			r.localScale = o.localScale;
			r.rotation = o.rotation;
			return r;
		}

		public void SendMessage(string methodName) { Send(methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }); }

		void Send(string method, object[] args)
		{
			bool got = false;
			foreach (var c in components.ToArray())
			{
				var m = Msgs.Find(c.GetType(), method, args.Length);
				if (m == null) continue;
				got = true;
				var a = args;
				if (a.Length == 1 && a[0] != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(a[0]))
					a = new[] { Convert.ChangeType(a[0], m.GetParameters()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
				Engine.Call(m, c, a);
			}
			if (!got) Console.WriteLine("SendMessage " + method + " has no receiver!");
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (var g in Engine.objects)
				if (g.tag == tag && !g.destroyed && g.activeInHierarchy) return g;
			return null;
		}

		/// <summary>
		/// The whole name is matched as one string here, while Unity treats a name containing '/'
		/// as a path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (var g in Engine.objects)
				if (g.name == name && !g.destroyed && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object
	{
		internal Msgs m;
		internal bool en = true, on, awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled
		{
			get { return en; }
			set
			{
				if (en == value) return;
				en = value;
				if (gameObject.live && gameObject.activeInHierarchy)
				{
					if (value) Engine.Enable(this);
					else Engine.Disable(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Coroutine { owner = this };
			r.stack.Push(routine);
			Engine.routines.Add(r);
			Engine.Step(r);
			return r;
		}
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform _parent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		Vector3 lp;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public virtual Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Vector3 position
		{
			// World position is only the sum of the local positions up the parent chain; parent
			// rotation and scale are ignored here, unlike Unity.
			get { return _parent is null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent is null ? value : value - _parent.position; }
		}
		public Transform parent { get { return _parent; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			var pos = position;
			bool was = gameObject.activeInHierarchy;
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
			if (worldPositionStays) position = pos;
			Engine.Moved(gameObject, was);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition, sizeDelta;
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
		float z;

		Vector2 anchor
		{
			get
			{
				var p = _parent as RectTransform;
				return p is null ? Vector2.zero : new Vector2(p.sizeDelta.x * (anchorMin.x - p.pivot.x), p.sizeDelta.y * (anchorMin.y - p.pivot.y));
			}
		}

		public override Vector3 localPosition
		{
			get { var a = anchor; return new Vector3(a.x + anchoredPosition.x, a.y + anchoredPosition.y, z); }
			set { anchoredPosition = (Vector2)value - anchor; z = value.z; }
		}
	}

	public class Coroutine
	{
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal object wait;
		internal double until;
		internal long frame;
		internal bool dead;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
