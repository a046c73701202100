// Stand-in for the Unity engine: the frame loop, scenes, coroutines, timers, Instantiate and
// Destroy, and the static services (Time, Input, Screen, Application, Resources).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>What the host calls: scenes, assets, the frame loop and what it prints.</summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		public static readonly List<string> SoundsStarted = new List<string>();
		public static bool QuitRequested;
		public static event Action<string> SceneLoaded;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static List<(Object target, float due)> destroys = new List<(Object, float)>();
		internal static bool building, inFrame;
		internal static string pendingLevel;
		internal static int frame;

		/// <summary>Takes a prefab out of the scene: it gets no calls and outlives scene loads.</summary>
		public static GameObject Asset(GameObject prefab)
		{
			foreach (Transform t in Tree(prefab.transform)) { t.gameObject.asset = true; objects.Remove(t.gameObject); }
			Changed();
			return prefab;
		}

		/// <summary>Every scene object, each root followed by its children, depth first.</summary>
		public static IEnumerable<GameObject> Hierarchy() => objects.Where(g => g.transform.parent == null).ToList().SelectMany(g => Tree(g.transform)).Select(t => t.gameObject);

		static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.ToList().SelectMany(Tree));

		public static void LoadScene(string name)
		{
			foreach (GameObject g in objects.ToList()) Remove(g);
			coroutines.Clear(); invokes.Clear(); destroys.Clear();
			pendingLevel = null;
			building = true;
			Scenes[name]();
			building = false;
			Application.loadedLevelName = name;
			SceneLoaded?.Invoke(name);
		}

		public static void Frame()
		{
			inFrame = true;
			Input.BeginFrame();
			// Awake for what was added outside a frame (a scene being built), before any Start.
			foreach (MonoBehaviour b in Behaviours()) if (!b.awoken && Live(b, false)) Awake(b);
			List<MonoBehaviour> started;
			while ((started = Behaviours().Where(b => !b.started && Live(b)).ToList()).Count > 0)
				foreach (MonoBehaviour b in started) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Call(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
				if ((Time.time >= c.resumeAt && frame > c.resumeFrame) || !Live(c.owner, false))
					if (!Live(c.owner, false) || !Step(c)) coroutines.Remove(c);
			foreach (var i in invokes.Where(i => Time.time >= i.due).ToList())
			{
				invokes.Remove(i);
				if (Live(i.owner, false)) Call(i.owner, i.method);
			}
			foreach (Animation a in Components<Animation>()) a.Advance(FrameTime);
			foreach (Rigidbody r in Components<Rigidbody>()) r.Step(FrameTime);
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Call(b, "LateUpdate");
			foreach (var d in destroys.Where(d => Time.time >= d.due).ToList())
			{
				destroys.Remove(d);
				if (d.target is GameObject g) Remove(g);
				else if (d.target is Component c) { c.destroyed = true; c.go.components.Remove(c); Changed(); }
			}
			inFrame = false;
			frame++;
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		/// <summary>Clears all engine state, for a new game in the same process.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) Remove(g);
			coroutines.Clear(); invokes.Clear(); destroys.Clear(); Assets.Clear(); Scenes.Clear(); SoundsStarted.Clear();
			pendingLevel = null; frame = 0; QuitRequested = false;
			Input.Clear();
			Screen.lockCursor = false; Screen.showCursor = true;
			Random.rng = new System.Random(1);
			SceneLoaded = null;
		}

		internal static IEnumerable<MonoBehaviour> Behaviours() => Components<MonoBehaviour>();
		// Every component of a type, kept until an object or a component comes or goes.
		static readonly Dictionary<Type, object> found = new Dictionary<Type, object>();
		internal static void Changed() => found.Clear();

		internal static List<T> Components<T>()
		{
			if (!found.TryGetValue(typeof(T), out object list)) found[typeof(T)] = list = objects.SelectMany(g => g.components.OfType<T>()).ToList();
			return (List<T>)list;
		}

		static bool Live(MonoBehaviour b, bool needEnabled = true) => !b.destroyed && b.gameObject.activeInHierarchy && (b.enabled || !needEnabled);

		static void Remove(GameObject g)
		{
			foreach (Transform t in Tree(g.transform))
			{
				t.gameObject.destroyed = true;
				foreach (Component c in t.gameObject.components) c.destroyed = true;
				objects.Remove(t.gameObject);
			}
			g.transform.SetParent(null);
			Changed();
		}

		internal static void Wake(GameObject g)
		{
			foreach (Transform t in Tree(g.transform))
				if (t.gameObject.activeInHierarchy)
					foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList()) if (!b.awoken) Awake(b);
		}

		internal static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			Call(b, "Awake");
		}

		static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			var key = (type, name, value?.GetType());
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			MethodInfo none = null;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 && none == null) none = m;
					if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) { found = m; break; }
				}
			return methods[key] = found ?? none;
		}

		internal static void Call(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name, null);
			if (m != null && m.GetParameters().Length == 0) Call(b, m, null);
		}

		internal static void Call(MonoBehaviour b, MethodInfo m, object[] args)
		{
			object result;
			try { result = m.Invoke(b, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator routine) b.StartCoroutine(routine);
		}

		// Runs a coroutine to its next yield; false when it has ended.
		internal static bool Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (!more) return false;
			c.resumeFrame = frame;
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			return true;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (!Object.IsNull(obj)) destroys.Add((obj, Time.time + t));
		}

		// Copies the hierarchy with every serialized field; references into the copied hierarchy
		// point into the copy.
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(source, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component from) CopyFields(from, pair.Value, from.GetType(), map);
			copy.transform.SetParent(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Wake(copy);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.active = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.go = copy;
				copy.components.Add(n);
				Changed();
				map[c] = n;
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map).transform.SetParent(copy.transform);
			return copy;
		}

		static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType) return value;
			if (map.TryGetValue(value, out object mapped)) return mapped;
			if (value is Object) return value;
			Type type = value.GetType();
			if (value is System.Array array)
			{
				System.Array copy = System.Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && type.IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = RuntimeHelpers.GetUninitializedObject(type);
				CopyFields(value, copy, type, map);
				return copy;
			}
			return value;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Time advances a fixed 0.02 s per frame, so time is frame times 0.02 and deltaTime never
		/// varies, unlike Unity, where both follow the real frame length.
		/// </summary>
		public static float time => Engine.frame * Engine.FrameTime;
		public static float deltaTime => Engine.FrameTime;
	}

	public enum KeyCode { None, Escape, R, Space, LeftShift, LeftControl, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Mouse0, Mouse1 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), previous = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>Set by the host between frames.</summary>
		public static void SetKey(KeyCode key, bool isHeld) { if (isHeld) held.Add(key); else held.Remove(key); }
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		internal static void BeginFrame()
		{
			down.Clear(); up.Clear();
			down.UnionWith(held.Except(previous));
			up.UnionWith(previous.Except(held));
			previous.Clear(); previous.UnionWith(held);
		}

		internal static void Clear() { held.Clear(); previous.Clear(); down.Clear(); up.Clear(); axes.Clear(); }

		static KeyCode Named(string name) => name.Length == 1 && name[0] >= '1' && name[0] <= '5' ? KeyCode.Alpha1 + (name[0] - '1') : KeyCode.None;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		/// <summary>
		/// Only the names 1 to 5 map to a key here and any other name gives false; Unity takes
		/// every key name and throws on an unknown one.
		/// </summary>
		public static bool GetKeyDown(string name) => down.Contains(Named(name));
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);
		/// <summary>
		/// Only Jump, on Space, is known; other names give false here, where Unity throws for a
		/// button that is not set up.
		/// </summary>
		public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && down.Contains(KeyCode.Space);
		/// <summary>
		/// An axis never set reads 0 and changes only through SetAxis, while Unity throws for an
		/// undefined axis.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 screen, where Unity reports the real window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
		public static bool lockCursor { get; set; }
		public static bool showCursor { get; set; } = true;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void Quit() => Engine.QuitRequested = true;
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (Engine.Assets.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset)) return asset;
			if (systemTypeInstance != typeof(Texture2D)) return null;
			// A missing Texture2D path makes and stores a new texture instead of giving null as
			// Unity does.
			return Engine.Assets[path] = new Texture2D { name = path };
		}
	}
}
