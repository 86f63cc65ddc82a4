// Stand-in for the game engine's services (UnityEngine: Time, Input, PlayerPrefs, Application,
// AsyncOperation, Screen, QualitySettings, SystemInfo, Resources, StaticBatchingUtility, Physics,
// Debug, the inspector attributes) and the Android bridge (AndroidJavaObject). Scenes are not
// loaded: a load request is recorded for the host, which builds the scene in code. URLs, quits and
// Android calls are recorded too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Input
	{
		internal static readonly HashSet<string> keysDown = new HashSet<string>();
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
	}

	/// <summary>Saved settings, kept in a text file as on a desktop; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		/// <summary>The file the prefs live in; the host may point it elsewhere.</summary>
		public static string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (var line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue)
		{
			return Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
		}
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
		}
		/// <summary>Forgets every key, in memory and in the file.</summary>
		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			if (File.Exists(FilePath)) File.Delete(FilePath);
		}
		/// <summary>Drops what is in memory, so the next read comes from the file (a new launch).</summary>
		public static void Reload() { values = null; }
	}

	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	public class AsyncOperation : YieldInstruction
	{
		internal int doneFrame;
		/// <summary>Done on a later frame than the one that asked for it.</summary>
		public bool isDone { get { return Engine.FrameCount >= doneFrame; } }
	}

	public static class Application
	{
		/// <summary>Every scene asked for, in order.</summary>
		public static readonly List<string> LoadedLevels = new List<string>();
		public static readonly List<string> OpenedURLs = new List<string>();
		public static bool QuitCalled;
		public static int targetFrameRate;
		public static ThreadPriority backgroundLoadingPriority;

		internal static void Reset()
		{
			LoadedLevels.Clear();
			OpenedURLs.Clear();
			QuitCalled = false;
			targetFrameRate = 0;
			backgroundLoadingPriority = ThreadPriority.Normal;
		}
		public static void LoadLevelAdditive(string name) { LoadedLevels.Add(name); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			LoadedLevels.Add(name);
			return new AsyncOperation { doneFrame = Engine.FrameCount + 1 };
		}
		public static void OpenURL(string url) { OpenedURLs.Add(url); }
		public static void Quit() { QuitCalled = true; }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool fullScreen, showCursor = true;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
		public static int sleepTimeout;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
		internal static void Reset() { width = 1024; height = 768; fullScreen = false; showCursor = true; }
	}

	public static class QualitySettings
	{
		static int level = -1;
		/// <summary>-1 until a level is set.</summary>
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
		internal static void Reset() { level = -1; }
	}

	public static class SystemInfo
	{
		/// <summary>Set by the host to the device it plays.</summary>
		public static bool supportsGyroscope;
	}

	public static class Resources
	{
		/// <summary>Assets are not shipped: a blank placeholder of the asked type, named by its path.</summary>
		public static Object Load(string path, Type type)
		{
			var o = (Object)Activator.CreateInstance(type);
			o.name = path;
			return o;
		}
		public static void UnloadUnusedAssets() { }
	}

	public static class StaticBatchingUtility
	{
		/// <summary>The roots handed in for batching.</summary>
		public static readonly List<GameObject> Combined = new List<GameObject>();
		public static void Combine(GameObject root) { Combined.Add(root); }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Rigidbody rigidbody { get { return collider == null ? null : collider.GetComponent<Rigidbody>(); } }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>
		/// No geometry: each active, enabled collider on a layer in the mask counts as a horizontal
		/// plane at its transform's height; the nearest one the ray crosses within distance is hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = default(RaycastHit);
			var dir = direction.normalized;
			bool found = false;
			if (Math.Abs(dir.y) < 1e-6f) return false;
			foreach (var go in Engine.objects.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0))
				foreach (var c in go.GetComponents(typeof(Collider)).Cast<Collider>().Where(c => c.enabled))
				{
					float t = (c.transform.position.y - origin.y) / dir.y;
					if (t < 0 || t > maxDistance || (found && t >= hit.distance)) continue;
					found = true;
					hit = new RaycastHit { point = origin + dir * t, distance = t, collider = c };
				}
			return found;
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	/// <summary>The Android bridge: the device side is not here, so each static call is recorded.</summary>
	public class AndroidJavaObject
	{
		public static readonly List<(string className, string method, object[] args)> Calls = new List<(string, string, object[])>();
		/// <summary>The device's pending notifications (name, title, message, delay in seconds).</summary>
		public static readonly List<object[]> PendingNotifications = new List<object[]>();
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void CallStatic(string methodName, params object[] args)
		{
			Calls.Add((className, methodName, args));
			if (methodName == "sendNotification") PendingNotifications.Add(args);
			if (methodName == "cancelNotification") PendingNotifications.Clear();
		}
	}
}

// Namespaces the scripts import without using anything from them.
namespace UnityEngine.Serialization { internal static class Namespace { } }
namespace UnityEngine.SceneManagement { internal static class Namespace { } }
