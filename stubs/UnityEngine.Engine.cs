// Stand-in for the game engine's player loop and the host that runs it. Not the engine: the host
// (a test or the example) builds scenes in code and calls Engine.Frame(). Each frame: Awake for every
// new behaviour on an active object, then Start, Update, coroutines, engine components (animation,
// navigation, audio), LateUpdate, and the destroys that are due. Time.deltaTime is a fixed step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();

		/// <summary>Frames run since the last Reset.</summary>
		public static int FrameCount { get; private set; }

		/// <summary>Empties the scene, the records and the player's saved prefs; seeds Random.</summary>
		public static void Reset(int seed = 1)
		{
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
			FrameCount = 0;
			Time.time = 0;
			Input.keysDown.Clear();
			Random.InitState(seed);
			PlayerPrefs.DeleteAll();
			Application.Reset();
			AndroidJavaObject.Calls.Clear();
			AndroidJavaObject.PendingNotifications.Clear();
			AudioSource.ClipsPlayedAtPoint.Clear();
			StaticBatchingUtility.Combined.Clear();
			QualitySettings.Reset();
			Screen.Reset();
			AdMobAndroid.Reset();
			GoogleIAB.Reset();
			GoogleIABManager.Reset();
			MobileNativeRateUs.Shown = null;
			MobileNativeMessage.Shown.Clear();
		}

		/// <summary>Makes an object, as a scene file would, with the given components.</summary>
		public static GameObject Create(string name, Transform parent = null, params Type[] components)
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (var c in components) go.AddComponent(c);
			return go;
		}

		/// <summary>
		/// As a scene file would: fills each still-empty public field of an engine or widget type
		/// (and the null entries of such arrays) with a blank object of that type. Fields of the
		/// game's own classes are left for the host to wire.
		/// </summary>
		public static void FillReferences(Component c)
		{
			foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				if (!typeof(Object).IsAssignableFrom(type) || type.Assembly != typeof(Engine).Assembly || type.IsAbstract) continue;
				if (f.FieldType.IsArray)
				{
					var a = (Array)f.GetValue(c);
					if (a == null) continue;
					for (int i = 0; i < a.Length; i++)
						if (a.GetValue(i) == null) a.SetValue(Blank(type, f.Name + i), i);
				}
				else if ((Object)f.GetValue(c) == null) f.SetValue(c, Blank(type, f.Name));
			}
		}

		static Object Blank(Type type, string name)
		{
			if (type == typeof(GameObject)) return new GameObject(name);
			if (typeof(Component).IsAssignableFrom(type))
			{
				var go = new GameObject(name);
				return type == typeof(Transform) ? go.transform : go.AddComponent(type);
			}
			var o = (Object)Activator.CreateInstance(type);
			o.name = name;
			return o;
		}

		/// <summary>Feeds a key that is pressed down during the next frame.</summary>
		public static void PressKey(string key) { Input.keysDown.Add(key); }

		/// <summary>The application goes to the background (true) or comes back (false).</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (var m in behaviours.ToList())
				if (!m.destroyed && m.gameObject.activeInHierarchy) Call(m, "OnApplicationPause", paused);
		}

		public static void Run(int frames) { for (int i = 0; i < frames; i++) Frame(); }

		/// <summary>Runs frames until the condition holds; false when it did not within maxFrames.</summary>
		public static bool RunUntil(Func<bool> done, int maxFrames = 10000)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done()) return true;
				Frame();
			}
			return done();
		}

		public static void Frame()
		{
			bool more = true;
			while (more)
			{
				more = false;
				foreach (var m in Live().Where(m => !m.awoken).ToList())
				{
					m.awoken = true;
					more = true;
					Call(m, "Awake", null);
				}
			}
			foreach (var m in Live().Where(m => m.awoken && !m.started && m.enabled).ToList())
			{
				m.started = true;
				Call(m, "Start", null);
			}
			foreach (var m in Live().Where(m => m.started && m.enabled).ToList()) Call(m, "Update", null);
			foreach (var c in coroutines.ToList()) Step(c);
			foreach (var go in objects.ToList())
				if (go.activeInHierarchy)
					foreach (var c in go.components.ToList())
						if (!c.destroyed && (!(c is Behaviour b) || b.enabled)) c.EngineUpdate(Time.deltaTime);
			foreach (var m in Live().Where(m => m.started && m.enabled).ToList()) Call(m, "LateUpdate", null);
			foreach (var d in pendingDestroy.Where(d => d.at <= Time.time).ToList())
			{
				pendingDestroy.Remove(d);
				DestroyNow(d.obj);
			}
			Input.keysDown.Clear();
			Time.time += Time.deltaTime;
			FrameCount++;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return behaviours.Where(m => !m.destroyed && m.gameObject.activeInHierarchy);
		}

		/// <summary>Calls a method by name on one behaviour; one without a parameter drops the value.</summary>
		internal static bool Call(Component target, string methodName, object value)
		{
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			MethodInfo method = null;
			for (var t = target.GetType(); t != null && method == null; t = t.BaseType)
				method = t.GetMethods(flags | BindingFlags.DeclaredOnly)
					.Where(mi => mi.Name == methodName && mi.GetParameters().Length <= 1)
					.OrderByDescending(mi => value != null && mi.GetParameters().Length == 1)
					.FirstOrDefault();
			if (method == null) return false;
			var ps = method.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) };
			object result;
			try { result = method.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
			return true;
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (value is IConvertible && type.IsPrimitive) return System.Convert.ChangeType(value, type);
			return value;
		}

		internal static bool Deliver(GameObject go, string methodName, object value)
		{
			bool any = false;
			foreach (var c in go.components.OfType<MonoBehaviour>().ToList())
				if (!c.destroyed) any |= Call(c, methodName, value);
			return any;
		}

		internal static IEnumerable<Transform> Tree(Transform t)
		{
			yield return t;
			foreach (var child in t.children.ToList())
				foreach (var d in Tree(child)) yield return d;
		}

		internal static void CallInTree(GameObject go, string methodName)
		{
			foreach (var t in Tree(go.transform))
				foreach (var b in t.gameObject.components.OfType<Behaviour>().ToList())
					if (b.enabled && (!(b is MonoBehaviour m) || m.awoken)) Call(b, methodName, null);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			Advance(c);
			if (!c.finished) coroutines.Add(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); return; }
			if (!Ready(c.stack.Peek().Current)) return;
			Advance(c);
			if (c.finished) coroutines.Remove(c);
		}

		static bool Ready(object current)
		{
			switch (current)
			{
				case AsyncOperation op: return op.isDone;
				case Coroutine other: return other.finished;
				default: return true;
			}
		}

		static void Advance(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				var top = c.stack.Peek();
				if (!top.MoveNext()) { c.stack.Pop(); continue; }
				if (top.Current is IEnumerator nested) { c.stack.Push(nested); continue; }
				return;
			}
			c.finished = true;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null)) return;
			pendingDestroy.Add((obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (var t in Tree(go.transform).ToList())
				{
					t.gameObject.destroyed = true;
					foreach (var c in t.gameObject.components) c.destroyed = true;
					objects.Remove(t.gameObject);
				}
				go.transform.SetParent(null, false);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
			behaviours.RemoveAll(m => m.destroyed);
		}

		/// <summary>Instantiate: a deep copy of an object and its children, references inside it remapped.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				var copy = (Object)Activator.CreateInstance(original.GetType());
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>();
			GameObject root = CloneTree(source, null, map);
			root.name = source.name + "(Clone)";
			Func<object, object> remap = v => v != null && map.TryGetValue(v, out var n) ? n : v;
			foreach (var pair in map.ToList())
				if (pair.Key is Component c) c.CopyTo((Component)pair.Value, remap);
			foreach (var m in map.Values.OfType<MonoBehaviour>()) m.awoken = m.started = false;
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			if (original is Component) return (Object)map[original];
			return root;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (var c in source.components.Skip(1))
			{
				var copy = go.AddComponent(c.GetType());
				map[c] = copy;
			}
			foreach (var child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}
	}
}
