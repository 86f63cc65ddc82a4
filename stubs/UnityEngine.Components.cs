// Stand-in for the game engine's built-in components and assets (UnityEngine: Animation,
// NavMeshAgent, AudioSource, Camera, Light, Renderer, Material, Rigidbody, Collider,
// CharacterController, textures, meshes, clips; UnityEngine.UI: Image, CanvasScaler). Not a renderer:
// animations keep time, an agent walks a straight line to its destination, audio keeps its state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }
	public class Mesh : Object { }
	public class AudioClip : Object
	{
		/// <summary>Seconds; a blank clip lasts no time.</summary>
		public float length;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Material() { }
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; name = source.name; }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out var t) ? t : null; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}
	public class Light : Behaviour { }
	public class AudioListener : Behaviour { }

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }
	public class CharacterController : Collider
	{
		/// <summary>Set by whoever moves the character.</summary>
		public Vector3 velocity;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		bool sleeping;
		public void Sleep() { sleeping = true; velocity = Vector3.zero; }
		public void WakeUp() { sleeping = false; }
		internal override void EngineUpdate(float dt)
		{
			if (!isKinematic && !sleeping) transform.position += velocity * dt;
		}
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Clips played in the world through PlayClipAtPoint, with where.</summary>
		public static readonly List<(AudioClip clip, Vector3 position, float volume)> ClipsPlayedAtPoint = new List<(AudioClip, Vector3, float)>();
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		float playedFor;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; playedFor = 0; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			ClipsPlayedAtPoint.Add((clip, position, volume));
		}
		internal override void EngineUpdate(float dt)
		{
			playedFor += dt;
			if (isPlaying && !loop && clip != null && clip.length > 0 && playedFor >= clip.length) isPlaying = false;
		}
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
	public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }

	public class AnimationState
	{
		public string name;
		public float length;
		public float time;
		public float speed = 1;
		public bool enabled;
		public WrapMode wrapMode;
		public float normalizedTime { get { return length > 0 ? time / length : 1; } set { time = value * length; } }
		public float normalizedSpeed { get { return length > 0 ? speed / length : 0; } set { speed = value * length; } }
	}

	/// <summary>Named clips of a length. A played clip runs at its speed and stops after its length.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public WrapMode wrapMode;
		public AnimationCullingType cullingType;

		/// <summary>Gives the animation a clip, as the imported model would.</summary>
		public AnimationState AddClip(string clipName, float length)
		{
			var s = this[clipName];
			s.length = length;
			return s;
		}

		/// <summary>The clip's state; an unknown name makes a clip of no length.</summary>
		public AnimationState this[string clipName]
		{
			get
			{
				var s = states.FirstOrDefault(x => x.name == clipName);
				if (s == null) states.Add(s = new AnimationState { name = clipName });
				return s;
			}
		}
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }

		public bool Play(string clipName)
		{
			foreach (var s in states) s.enabled = false;
			var st = this[clipName];
			st.enabled = true;
			st.time = st.speed < 0 ? st.length : 0;
			return true;
		}
		public void CrossFade(string clipName) { CrossFade(clipName, 0.3f); }
		public void CrossFade(string clipName, float fadeLength)
		{
			var st = this[clipName];
			bool running = st.enabled;
			foreach (var s in states) s.enabled = false;
			st.enabled = true;
			if (!running) st.time = st.speed < 0 ? st.length : 0;
		}
		public bool IsPlaying(string clipName) { return states.Any(s => s.name == clipName && s.enabled); }
		public bool isPlaying { get { return states.Any(s => s.enabled); } }
		public void Stop() { foreach (var s in states) s.enabled = false; }

		internal override void EngineUpdate(float dt)
		{
			foreach (var s in states.Where(s => s.enabled))
			{
				s.time += dt * s.speed;
				var mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				bool ended = s.speed >= 0 ? s.time >= s.length : s.time <= 0;
				if (!ended || s.speed == 0) continue;
				if (mode == WrapMode.Loop || mode == WrapMode.PingPong) s.time = s.length > 0 ? (s.time % s.length + s.length) % s.length : 0;
				else if (mode != WrapMode.ClampForever) s.enabled = false;
			}
		}

		internal override void CopyTo(Component clone, Func<object, object> remap)
		{
			var a = (Animation)clone;
			a.wrapMode = wrapMode;
			a.cullingType = cullingType;
			foreach (var s in states) a.AddClip(s.name, s.length).wrapMode = s.wrapMode;
		}
	}

	/// <summary>
	/// A navigation agent with no mesh: it walks its transform in a straight line toward the
	/// destination at speed while enabled, not stopped and updatePosition is set.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float acceleration = 8;
		public float stoppingDistance;
		public float baseOffset;
		public bool updatePosition = true;
		public bool updateRotation = true;
		public bool isStopped;
		public bool pathPending { get { return false; } }
		public bool isPathStale { get { return false; } }
		public bool hasPath { get; private set; }
		public Vector3 velocity { get; private set; }
		Vector3 target;

		public Vector3 destination { get { return target; } set { SetDestination(value); } }
		public bool SetDestination(Vector3 d)
		{
			target = d;
			hasPath = true;
			isStopped = false; // in the engine version these scripts are written for, a new destination starts a stopped agent
			return true;
		}
		public float remainingDistance
		{
			get
			{
				var d = target - transform.position;
				d.y = 0;
				return hasPath ? d.magnitude : 0;
			}
		}
		public void Stop() { isStopped = true; velocity = Vector3.zero; }
		public void Stop(bool stopUpdates) { Stop(); }
		public void Resume() { isStopped = false; }
		void OnDisable() { hasPath = false; velocity = Vector3.zero; } // a disabled or deactivated agent drops its path

		internal override void EngineUpdate(float dt)
		{
			velocity = Vector3.zero;
			if (!hasPath || isStopped || !updatePosition) return;
			var pos = transform.position;
			var flat = new Vector3(target.x - pos.x, 0, target.z - pos.z);
			float left = flat.magnitude;
			if (left <= Math.Max(stoppingDistance, 0.01f)) { hasPath = false; return; }
			float step = Math.Min(speed * dt, left - stoppingDistance);
			velocity = flat / left * speed;
			transform.position = pos + flat / left * step;
			if (updateRotation) transform.rotation = Quaternion.LookRotation(flat);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
	public class CanvasScaler : Behaviour { }
}
