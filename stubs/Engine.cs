// Stands in for Unity's player loop (the stand-in's own Engine, driven by host/ and tests/), with Time and Input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<Exception> errors = new List<Exception>();
		public static bool held;
		internal static bool tap;
		internal static GameObject tapped;
		internal static long frame;
		internal static int building = -1, active;
		internal static bool outside;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> comps = new List<Component>();
		internal static List<Component> unstarted = new List<Component>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<AsyncOperation> ops = new List<AsyncOperation>();
		internal static List<int> loaded = new List<int>();
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();

		/// <summary>
		/// Game time advances exactly 0.02 s per frame.
		/// </summary>
		internal static double now { get { return frame * 0.02; } }
		internal static int target { get { return outside ? -1 : building >= 0 ? building : active; } }

		public static void RegisterScene(int buildIndex, Action build) { scenes[buildIndex] = build; }

		public static void LoadScene(int buildIndex)
		{
			Build(buildIndex);
			if (loaded.Count == 1) active = buildIndex;
		}

		public static void OutsideScene(Action build)
		{
			outside = true;
			build();
			outside = false;
		}

		public static void Tap() { tap = true; }
		public static void Tap(GameObject g) { tap = true; tapped = g; }

		public static void Play(float seconds)
		{
			// Runs round(seconds / 0.02) frames, so 1 second is 50 frames.
			for (int i = (int)Math.Round(seconds / 0.02); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			frame++;
			var snap = comps.ToArray();
			Starts();
			foreach (var c in snap)
				if (c.on && c.started && c.m.FixedUpdate != null) Call(c.m.FixedUpdate, c);
			if (tapped is not null)
				foreach (var c in tapped.components.ToArray())
					if (c.on && c.m.OnMouseDown != null) Call(c.m.OnMouseDown, c);
			Starts();
			foreach (var c in snap)
				if (c.on && c.started && c.m.Update != null) Call(c.m.Update, c);
			foreach (var op in ops.ToArray())
				if (op.allowSceneActivation) Activate(op);
			foreach (var r in routines.ToArray())
				if (!r.dead && r.frame < frame && (r.wait is WaitForSeconds ? now + 1e-5 >= r.until : !(r.wait is AsyncOperation a) || a.isDone)) Step(r);
			routines.RemoveAll(r => r.dead);
			foreach (var o in doomed.ToArray())
			{
				if (o is GameObject g) Kill(g);
				else if (o is Component c && !c.destroyed)
				{
					Disable(c);
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			doomed.Clear();
			objects.RemoveAll(g => g.destroyed);
			comps.RemoveAll(c => c.destroyed);
			unstarted.RemoveAll(c => c.destroyed || c.started);
			tap = false;
			tapped = null;
		}

		public static void Pause(bool pause)
		{
			foreach (var c in comps.ToArray())
				if (c.on && c.m.OnApplicationPause != null) Call(c.m.OnApplicationPause, c, pause);
		}

		public static void Quit()
		{
			foreach (var c in comps.ToArray())
				if (c.on && c.m.OnApplicationQuit != null) Call(c.m.OnApplicationQuit, c);
		}

		static void Starts()
		{
			foreach (var c in unstarted.ToArray())
			{
				if (!c.on || c.started) continue;
				c.started = true;
				if (c.m.Start != null && Call(c.m.Start, c) is IEnumerator e) ((MonoBehaviour)c).StartCoroutine(e);
			}
		}

		static void Build(int i)
		{
			loaded.Add(i);
			int from = comps.Count;
			building = i;
			scenes[i]();
			building = -1;
			for (int k = from; k < comps.Count; k++)
				if (comps[k].gameObject.scene == i && !comps[k].destroyed && comps[k].gameObject.activeInHierarchy) Enable(comps[k]);
		}

		static void Activate(AsyncOperation op)
		{
			ops.Remove(op);
			if (op.mode == LoadSceneMode.Single)
				foreach (var s in loaded.ToArray()) Unload(s);
			Build(op.scene);
			if (op.mode == LoadSceneMode.Single) active = op.scene;
			op.isDone = true;
		}

		internal static bool Unload(int i)
		{
			if (!loaded.Remove(i)) return false;
			foreach (var g in objects.ToArray())
				if (g.scene == i && g.transform._parent is null) Kill(g);
			if (active == i && loaded.Count > 0) active = loaded[0];
			return true;
		}

		static void Kill(GameObject g)
		{
			if (g.destroyed) return;
			if (g.live && g.activeInHierarchy) Sleep(g);
			g.transform._parent?.children.Remove(g.transform);
			Mark(g);
		}

		static void Mark(GameObject g)
		{
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			foreach (var ch in g.transform.children) Mark(ch.gameObject);
		}

		internal static void Moved(GameObject g, bool was)
		{
			if (!g.live || was == g.activeInHierarchy) return;
			if (was) Sleep(g);
			else Wake(g);
		}

		internal static void Enable(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				if (c.m.Awake != null) Call(c.m.Awake, c);
			}
			if (c.en && !c.on && !c.destroyed && c.gameObject.activeInHierarchy)
			{
				c.on = true;
				if (c.m.OnEnable != null) Call(c.m.OnEnable, c);
			}
		}

		internal static void Disable(Component c)
		{
			if (!c.on) return;
			c.on = false;
			if (c.m.OnDisable != null) Call(c.m.OnDisable, c);
		}

		static void Wake(GameObject g)
		{
			foreach (var c in g.components.ToArray())
			{
				if (!g.activeInHierarchy) return;
				Enable(c);
			}
			foreach (var ch in g.transform.children.ToArray())
				if (ch.gameObject.activeSelf) Wake(ch.gameObject);
		}

		static void Sleep(GameObject g)
		{
			foreach (var c in g.components.ToArray())
			{
				foreach (var r in routines)
					if (ReferenceEquals(r.owner, c)) r.dead = true;
				Disable(c);
			}
			foreach (var ch in g.transform.children.ToArray())
				if (ch.gameObject.activeSelf) Sleep(ch.gameObject);
		}

		internal static void Step(Coroutine r)
		{
			while (true)
			{
				var top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Report(e, "coroutine");
					r.dead = true;
					return;
				}
				if (r.dead) return;
				if (!more)
				{
					r.stack.Pop();
					if (r.stack.Count == 0)
					{
						r.dead = true;
						return;
					}
					continue;
				}
				if (top.Current is IEnumerator e2)
				{
					r.stack.Push(e2);
					continue;
				}
				r.wait = top.Current;
				r.frame = frame;
				if (r.wait is WaitForSeconds w) r.until = now + w.seconds;
				return;
			}
		}

		internal static object Call(MethodInfo m, Component c, params object[] args)
		{
			// Exceptions are reported and the frame goes on, as Unity logs and continues; the call
			// then returns null.
			try { return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e)
			{
				Report(e, m.DeclaringType.Name + "." + m.Name);
				return null;
			}
		}

		static void Report(Exception e, string where)
		{
			foreach (var f in new StackTrace(e).GetFrames())
			{
				var t = f.GetMethod()?.DeclaringType;
				if (t == null || t.Assembly == typeof(Engine).Assembly || t.Assembly.GetName().Name.StartsWith("System")) continue;
				string n = f.GetMethod().Name;
				if (n[0] == '<') n = n.Substring(1, n.IndexOf('>') - 1);
				if (t.Name[0] == '<')
				{
					if (n == "MoveNext") n = t.Name.Substring(1, t.Name.IndexOf('>') - 1);
					t = t.DeclaringType;
				}
				where = t.Name + "." + n;
				break;
			}
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " at " + where);
			errors.Add(e);
		}

		internal static T Copy<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
		{
			var src = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var root = Clone(src, map, null);
			foreach (var kv in map)
				if (kv.Key is Component a)
				{
					var b = (Component)kv.Value;
					b.en = a.en;
					foreach (var f in a.m.fields) f.SetValue(b, Map(f.GetValue(a), map));
				}
			root.name = src.name + "(Clone)";
			root.transform.localPosition = position ?? src.transform.position;
			root.transform.rotation = rotation ?? src.transform.rotation;
			if (root.live && root.activeInHierarchy) Wake(root);
			return (T)map[original];
		}

		static GameObject Clone(GameObject src, Dictionary<Object, Object> map, Transform parent)
		{
			var g = new GameObject(src.name, true);
			g.tag = src.tag;
			g.activeSelf = src.activeSelf;
			map[src] = g;
			foreach (var c in src.components) map[c] = g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			g.transform = (Transform)g.components[0];
			g.transform._parent = parent;
			parent?.children.Add(g.transform);
			foreach (var ch in src.transform.children) Clone(ch.gameObject, map, g.transform);
			return g;
		}

		static object Map(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
			if (v is Array a)
			{
				var c = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < c.Length; i++) c.SetValue(Map(c.GetValue(i), map), i);
				return c;
			}
			return v;
		}
	}

	class Msgs
	{
		internal MethodInfo Awake, OnEnable, Start, FixedUpdate, Update, OnDisable, OnMouseDown, OnCollisionEnter2D, OnApplicationPause, OnApplicationQuit;
		internal List<FieldInfo> fields = new List<FieldInfo>();
		static Dictionary<Type, Msgs> cache = new Dictionary<Type, Msgs>();

		internal static Msgs For(Type t)
		{
			if (cache.TryGetValue(t, out var m)) return m;
			m = new Msgs
			{
				Awake = Find(t, "Awake", 0), OnEnable = Find(t, "OnEnable", 0), Start = Find(t, "Start", 0),
				FixedUpdate = Find(t, "FixedUpdate", 0), Update = Find(t, "Update", 0), OnDisable = Find(t, "OnDisable", 0),
				OnMouseDown = Find(t, "OnMouseDown", 0), OnCollisionEnter2D = Find(t, "OnCollisionEnter2D", 1),
				OnApplicationPause = Find(t, "OnApplicationPause", 1), OnApplicationQuit = Find(t, "OnApplicationQuit", 0)
			};
			for (var b = t; b != typeof(Component); b = b.BaseType)
				foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false)) m.fields.Add(f);
			return cache[t] = m;
		}

		internal static MethodInfo Find(Type t, string name, int args)
		{
			for (; t != typeof(Object); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args) return m;
			return null;
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.now; } }
		/// <summary>
		/// Always 0.02, whereas Unity's varies with the frame rate.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Input
	{
		public static bool GetMouseButton(int button) { return button == 0 && (Engine.tap || Engine.held); }
		/// <summary>
		/// True only during the frame after Tap(), since Frame clears tap at its end.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.tap; }
	}
}
