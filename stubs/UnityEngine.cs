// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): a plain host with only what the
// game's scripts call. Scene objects with parents and active state, messages called as Unity calls them,
// coroutines on scaled time, scenes that the host registers, a box-overlap physics test, blank assets.
// Nothing is rendered and no sound is heard; EngineHost is the host's side (not Unity's API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		internal static bool Alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return Alive(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b))
			{
				return !Alive(a) && !Alive(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return o is Object other ? this == other : o == null && !Alive(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		internal Object CloneRaw()
		{
			Object copy = (Object)MemberwiseClone();
			copy.destroyed = false;
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = EngineHost.Clone(source, null, map);
			foreach (Object made in map.Values.ToList())
			{
				if (made is Component component)
				{
					EngineHost.Remap(component, map);
				}
			}
			EngineHost.Sync(copy);
			return (T)map[original];
		}

		public static void Destroy(Object obj)
		{
			EngineHost.toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			Transform t = obj is GameObject go ? go.transform : ((Component)obj).transform;
			// Climbs to the root and marks it, where Unity accepts only root objects and warns for
			// any other.
			while (t.parent != null)
			{
				t = t.parent;
			}
			t.gameObject.dontDestroy = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return EngineHost.all.Where(go => !go.asset && go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public override string ToString()
		{
			// Only the name, where Unity adds the type in parentheses.
			return name;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool asset;
		internal bool dontDestroy;

		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.go = this;
			components.Add(transform);
			EngineHost.all.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			EngineHost.Sync(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.go = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				EngineHost.behaviours.Add(behaviour);
				EngineHost.Sync(this);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T found && !c.destroyed)
				{
					return found;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			if (includeInactive || activeInHierarchy)
			{
				found.AddRange(components.OfType<T>());
				foreach (Transform child in transform.children)
				{
					found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
				}
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject
		{
			get { return go; }
		}

		public Transform transform
		{
			get { return go.transform; }
		}

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public T GetComponent<T>()
		{
			return go.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		private bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				on = value;
				if (this is MonoBehaviour behaviour)
				{
					EngineHost.SyncBehaviour(behaviour);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool onEnabled;

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = EngineHost.FindMethod(GetType(), methodName, 0);
			return StartCoroutine((IEnumerator)method.Invoke(this, null), methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StartCoroutine(routine, null);
		}

		private Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine { owner = this, methodName = methodName, routine = routine };
			if (EngineHost.Step(coroutine))
			{
				EngineHost.coroutines.Add(coroutine);
			}
			return coroutine;
		}

		public void StopCoroutine(string methodName)
		{
			EngineHost.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal int resumeFrame;
		internal double resumeTime;
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = p;
			if (p != null)
			{
				p.children.Add(this);
			}
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
			}
			EngineHost.Sync(gameObject);
		}

		public Vector3 position
		{
			// Adds the parent's position without applying its rotation or scale, where Unity
			// transforms localPosition through the parent's rotation and scale.
			get { return parentTransform != null ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform != null ? value - parentTransform.position : value; }
		}

		public Quaternion rotation
		{
			get { return parentTransform != null ? parentTransform.rotation * localRotation : localRotation; }
			set { localRotation = parentTransform != null ? Quaternion.Inverse(parentTransform.rotation) * value : value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

	}

	public class RectTransform : Transform
	{
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1E-05f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals(object o)
		{
			return o is Vector3 v && this == v;
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp01(t);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z, a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		// Unity's order: z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			float r = Mathf.PI / 360f;
			Quaternion qx = new Quaternion((float)Math.Sin(x * r), 0f, 0f, (float)Math.Cos(x * r));
			Quaternion qy = new Quaternion(0f, (float)Math.Sin(y * r), 0f, (float)Math.Cos(y * r));
			Quaternion qz = new Quaternion(0f, 0f, (float)Math.Sin(z * r), (float)Math.Cos(z * r));
			return qy * qx * qz;
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		public Vector3 eulerAngles
		{
			get
			{
				double ex = Math.Asin(Math.Max(-1.0, Math.Min(1.0, 2.0 * (w * x - y * z))));
				double ey = Math.Atan2(2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y));
				double ez = Math.Atan2(2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		private static float Degrees(double radians)
		{
			double d = radians * 180.0 / Math.PI;
			return (float)(d < -1E-04 ? d + 360.0 : Math.Max(d, 0.0));
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1f : 1f;
			Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f); } }

		/// <summary>
		/// Exact per-channel comparison, where Unity compares colors as vectors with a small
		/// tolerance.
		/// </summary>
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }

		public override bool Equals(object o)
		{
			return o is Color c && this == c;
		}

		public override int GetHashCode()
		{
			return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : (v > max ? max : v); }
		public static int Clamp(int v, int min, int max) { return v < min ? min : (v > max ? max : v); }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Abs(float v) { return Math.Abs(v); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int FloorToInt(float v) { return (int)Math.Floor(v); }
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random();

		public static int Range(int minInclusive, int maxExclusive)
		{
			return maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);
		}

		public static float Range(float min, float max)
		{
			// max is never returned here, where Unity's float Range includes both ends.
			return min + (float)rng.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		internal static double now;

		public static float timeScale = 1f;
		/// <summary>
		/// Every frame lasts FrameTime here, where Unity measures the real time between frames.
		/// </summary>
		internal static float unscaledDeltaTime = EngineHost.FrameTime;
		public static int frameCount;

		public static float deltaTime
		{
			get { return unscaledDeltaTime * timeScale; }
		}

		public static float time
		{
			get { return (float)now; }
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values, where Unity reports the actual display size.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
		public static int sleepTimeout;
	}

	public static class Input
	{
		/// <summary>
		/// Settable so the host can tilt the device; Unity reads the accelerometer and offers no
		/// setter.
		/// </summary>
		public static Vector3 acceleration { get; set; }
	}

	public static class Application
	{
		public static string identifier { get; set; } = "com.Company.ProductName";
		public static string persistentDataPath { get; set; } = System.IO.Path.Combine(Environment.CurrentDirectory, "savedata");

		public static string bundleIdentifier
		{
			get { return identifier; }
		}

		public static void OpenURL(string url)
		{
			// Only prints the URL, where Unity hands it to the system to open.
			Console.WriteLine("[OpenURL] " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("[Application] Quit");
			// Only sets quitRequested for the host and the frames go on, where a built Unity
			// player shuts down.
			EngineHost.quitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object, new()
		{
			// Never null, and a new object each call, where Unity returns null for a missing asset
			// and the same asset on repeated loads.
			return new T { name = path };
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;

		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop, where Unity clears it once a clip that does not loop
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class Camera : Behaviour
	{
	}

	public class Material : Object
	{
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string propertyName, Color value)
		{
			colors[propertyName] = value;
		}

		public Color GetColor(string propertyName)
		{
			return colors.TryGetValue(propertyName, out Color c) ? c : Color.white;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null)
					{
						return rb;
					}
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	// Keeps what is reported to it and prints what its screens would show.
	public static class Social
	{
		public static Dictionary<string, long> scores = new Dictionary<string, long>();
		public static Dictionary<string, double> progress = new Dictionary<string, double>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			scores[board] = score;
			Console.WriteLine("[Social] score " + score + " reported to " + board);
			callback(true);
		}

		public static void ReportProgress(string achievementID, double value, Action<bool> callback)
		{
			progress[achievementID] = value;
			Console.WriteLine("[Social] progress " + value + " reported to " + achievementID);
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("[Social] leaderboard: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
		}

		public static void ShowAchievementsUI()
		{
			Console.WriteLine("[Social] achievements: " + string.Join(", ", progress.Select(p => p.Key + " " + p.Value)));
		}
	}

	// The host's side of the engine: frames, scenes, messages. Not part of Unity's API.
	public static class EngineHost
	{
		public const float FrameTime = 1f / 30f;

		public static bool quitRequested;
		public static List<string> errors = new List<string>();

		internal static List<GameObject> all = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static int activeScene = -1;
		internal static int pendingScene = -1;
		private static bool building;
		private static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void RegisterScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static void Reset()
		{
			all.Clear();
			behaviours.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			scenes.Clear();
			touching.Clear();
			errors.Clear();
			activeScene = pendingScene = -1;
			quitRequested = false;
			Time.now = 0;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Input.acceleration = Vector3.zero;
			AudioListener.volume = 1f;
			Social.scores.Clear();
			Social.progress.Clear();
		}

		// A prefab: outside any scene, it gets no messages and is kept across scene loads.
		public static void MakeAsset(GameObject go)
		{
			go.asset = true;
			foreach (Transform child in go.transform.children)
			{
				MakeAsset(child.gameObject);
			}
		}

		// One frame: Start, physics, Update, coroutines, then the end of the frame's destroys and scene load.
		public static void Frame()
		{
			Time.frameCount++;
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour b in behaviours.ToList())
			{
				if (b.awoken && !b.started && b.onEnabled && !b.destroyed)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			Physics();
			// Frame sends no FixedUpdate or LateUpdate, which Unity also calls.
			foreach (MonoBehaviour b in behaviours.ToList())
			{
				if (b.started && b.onEnabled && !b.destroyed)
				{
					Send(b, "Update");
				}
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				if (coroutines.Contains(c) && Time.frameCount >= c.resumeFrame && Time.now + 1E-04 >= c.resumeTime && !Step(c))
				{
					coroutines.Remove(c);
				}
			}
			foreach (Object o in toDestroy.ToList())
			{
				DestroyNow(o);
			}
			toDestroy.Clear();
			if (pendingScene >= 0)
			{
				LoadNow();
			}
		}

		public static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour b in behaviours.ToList())
			{
				if (b.awoken && !b.destroyed && !b.gameObject.asset && b.gameObject.activeInHierarchy)
				{
					Send(b, message, args);
				}
			}
		}

		// Runs a call as the engine runs scripts: an exception is printed and the frame goes on.
		public static void Call(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				errors.Add(inner.ToString());
				Console.WriteLine("Exception: " + inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
			}
		}

		internal static MethodInfo FindMethod(Type type, string name, int argc)
		{
			string key = type.FullName + "." + name + argc;
			if (!methods.TryGetValue(key, out MethodInfo found))
			{
				for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
				}
				methods[key] = found;
			}
			return found;
		}

		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo method = FindMethod(b.GetType(), message, args.Length);
			if (method != null)
			{
				Call(() => method.Invoke(b, args));
			}
		}

		internal static void Sync(GameObject go)
		{
			if (building || go.asset || go.destroyed)
			{
				return;
			}
			foreach (Component c in go.components.ToList())
			{
				if (c is MonoBehaviour b)
				{
					SyncBehaviour(b);
				}
			}
			foreach (Transform child in go.transform.children.ToList())
			{
				Sync(child.gameObject);
			}
		}

		// Awake when first active; OnEnable and OnDisable as active and enabled change; coroutines stop when inactive.
		internal static void SyncBehaviour(MonoBehaviour b)
		{
			if (building || b.gameObject.asset || b.destroyed)
			{
				return;
			}
			bool active = b.gameObject.activeInHierarchy;
			if (active && !b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			bool want = b.awoken && b.enabled && b.gameObject.activeInHierarchy;
			if (want != b.onEnabled)
			{
				b.onEnabled = want;
				Send(b, want ? "OnEnable" : "OnDisable");
			}
			if (!b.gameObject.activeInHierarchy)
			{
				coroutines.RemoveAll(c => c.owner == b);
			}
		}

		internal static bool Step(Coroutine c)
		{
			bool more = false;
			Call(() => more = c.routine.MoveNext());
			if (more)
			{
				c.resumeFrame = Time.frameCount + 1;
				// Any other yielded value, a started Coroutine or IEnumerator included, resumes
				// next frame, where Unity waits for that nested routine to finish.
				c.resumeTime = c.routine.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
			}
			return more;
		}

		internal static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			go.active = source.active;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			if (parent != null)
			{
				go.transform.parentTransform = parent;
				parent.children.Add(go.transform);
			}
			foreach (Component c in source.components.Skip(1))
			{
				// MemberwiseClone copies every field, private ones included, and the copy shares
				// lists and other reference-type fields with the original, where Unity copies only
				// serialized fields into a clone with its own lists.
				Component copy = (Component)c.CloneRaw();
				copy.go = go;
				go.components.Add(copy);
				map[c] = copy;
				if (copy is MonoBehaviour b)
				{
					b.awoken = b.started = b.onEnabled = false;
					behaviours.Add(b);
				}
			}
			foreach (Transform child in source.transform.children)
			{
				Clone(child.gameObject, go.transform, map);
			}
			return go;
		}

		// Points a copied script's references into the copied hierarchy, as Instantiate does.
		internal static void Remap(Component c, Dictionary<Object, Object> map)
		{
			// Walks the class chain only while classes are outside any namespace, and remaps
			// single references and Object arrays only; a List of references keeps pointing into
			// the original, where Unity remaps serialized lists too.
			for (Type t = c.GetType(); t != null && t.Namespace == null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object mapped))
					{
						f.SetValue(c, mapped);
					}
					else if (v is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m))
							{
								copy.SetValue(m, i);
							}
						}
						f.SetValue(c, copy);
					}
				}
			}
		}

		private static void DestroyNow(Object o)
		{
			if (o is GameObject go)
			{
				if (go.destroyed)
				{
					return;
				}
				foreach (Transform child in go.transform.children.ToList())
				{
					DestroyNow(child.gameObject);
				}
				foreach (Component c in go.components.ToList())
				{
					DestroyNow(c);
				}
				if (go.transform.parent != null)
				{
					go.transform.parent.children.Remove(go.transform);
				}
				go.destroyed = true;
				all.Remove(go);
			}
			else if (o is Component c && !c.destroyed)
			{
				if (c is MonoBehaviour b)
				{
					if (b.onEnabled)
					{
						b.onEnabled = false;
						Send(b, "OnDisable");
					}
					if (b.awoken)
					{
						Send(b, "OnDestroy");
					}
					behaviours.Remove(b);
					coroutines.RemoveAll(r => r.owner == b);
				}
				c.destroyed = true;
			}
		}

		private static void LoadNow()
		{
			int index = pendingScene;
			pendingScene = -1;
			foreach (GameObject go in all.Where(g => g.transform.parent == null && !g.asset && !g.dontDestroy).ToList())
			{
				DestroyNow(go);
			}
			touching.Clear();
			activeScene = index;
			Console.WriteLine("[Scene] " + scenes[index].Key + " loaded");
			building = true;
			try
			{
				scenes[index].Value();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in all.Where(g => g.transform.parent == null && !g.asset).ToList())
			{
				Sync(go);
			}
		}

		// The physics stand-in: boxes that begin to overlap send OnCollisionEnter to both sides.
		private static void Physics()
		{
			// Trigger colliders are left out and Physics sends no OnTriggerEnter, which Unity
			// sends when a trigger is entered.
			List<Collider> colliders = all.Where(go => !go.asset && go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled && !c.isTrigger && !c.destroyed).ToList();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					if (!Overlap(a, b) || a.attachedRigidbody == b.attachedRigidbody && a.attachedRigidbody != null)
					{
						continue;
					}
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (!touching.Contains(pair) && (Moves(a) || Moves(b)))
					{
						// Only the enter message; OnCollisionStay and OnCollisionExit, which Unity
						// also sends, are not sent here.
						SendCollision(a.gameObject, b);
						SendCollision(b.gameObject, a);
					}
				}
			}
			touching = now;
		}

		private static bool Moves(Collider c)
		{
			Rigidbody rb = c.attachedRigidbody;
			return rb != null && !rb.isKinematic;
		}

		private static bool Overlap(Collider a, Collider b)
		{
			// Compares axis-aligned boxes from world position plus center and size, ignoring
			// rotation and scale, where Unity's physics uses the transformed shape.
			Vector3 d = a.transform.position + a.Center - b.transform.position - b.Center;
			Vector3 s = (a.Size + b.Size) * 0.5f;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}

		private static void SendCollision(GameObject go, Collider other)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				Send(b, "OnCollisionEnter", new Collision { collider = other });
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			int index = EngineHost.scenes.FindIndex(s => s.Key == sceneName);
			if (index < 0)
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			LoadScene(index);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			// The index is not checked here: one past the registered scenes throws when the load
			// runs at frame end and a negative one is ignored, where Unity logs an error.
			EngineHost.pendingScene = sceneBuildIndex;
		}

		public static Scene GetActiveScene()
		{
			int i = EngineHost.activeScene;
			return new Scene { name = i >= 0 ? EngineHost.scenes[i].Key : "", buildIndex = i };
		}
	}
}
