// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.SceneManagement), written from
// what src/ calls: objects, components, transforms, frames, time, Invoke, coroutines and messages.
// No rendering and no physics: the host (tests, example) builds the objects, delivers contacts with
// GameObject.SendMessage and runs frames with Host.Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		// As in Unity, a destroyed object equals null and converts to false.
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);

		/// <summary>
		/// In this stub Instantiate makes a shallow member copy that is not added to the scene and
		/// has no new components or children, unlike Unity, which clones the object with its
		/// components and children into the scene.
		/// </summary>
		public static Object Instantiate(Object original) => (Object)original.MemberwiseClone();
		public static void Destroy(Object obj) => Host.doomed.Add(obj);
		public static Object FindObjectOfType(Type type) =>
			GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && Host.running) Host.Wake(this);
		}

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			// Awake runs here only while a frame is running; otherwise it waits for the next
			// frame. Unity calls Awake on an active object at once.
			if (Host.running) Host.Wake(this);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A tag that is not defined gives an empty array here, and null from the single-object
		/// finders, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

		/// <summary>Calls the named method, private ones included, on every script of an active object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A method name that no script has is ignored silently here, unlike Unity, whose
			// default SendMessage logs an error when nothing receives it.
			if (!activeInHierarchy) return;
			foreach (var script in components.OfType<MonoBehaviour>().ToArray()) Host.Call(script, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T[] GetComponentsInChildren<T>() =>
			Tree(transform).Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

		static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.SelectMany(Tree));
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Host.now + time, rate = repeatRate });
		public void CancelInvoke(string methodName) => Host.timers.RemoveAll(t => t.owner == this && t.method == methodName);

		public void StartCoroutine(string methodName) =>
			Host.Step(new Host.Timer { owner = this, routine = (IEnumerator)GetType().GetMethod(methodName, Host.Flags).Invoke(this, null) });

		public static void print(object message) => Debug.Log(message);
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		Vector3 localAngles;

		/// <summary>Setting the parent keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get => parentField;
			set
			{
				Vector3 p = position;
				Axes r = rotation;
				parentField?.children.Remove(this);
				parentField = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		/// <summary>
		/// Positions and rotations here have no scale, unlike Unity's transforms, where a parent's
		/// scale also moves its children.
		/// </summary>
		public Vector3 position
		{
			get => parentField == null ? localPosition : parentField.position + parentField.rotation.Apply(localPosition);
			set => localPosition = parentField == null ? value : parentField.rotation.Inverse(value - parentField.position);
		}

		public Vector3 localEulerAngles { get => localAngles; set => localAngles = Wrap(value); }
		public Vector3 eulerAngles { get => parentField == null ? localAngles : ToEuler(rotation); set => rotation = FromEuler(value); }

		Axes rotation
		{
			get => parentField == null ? FromEuler(localAngles) : parentField.rotation.Times(FromEuler(localAngles));
			set => localAngles = ToEuler(parentField == null ? value : parentField.rotation.InverseTimes(value));
		}

		public void Rotate(Vector3 eulers) => localAngles = ToEuler(FromEuler(localAngles).Times(FromEuler(eulers)));

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 f = (worldPosition - position).normalized;
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			rotation = new Axes(r, Vector3.Cross(f, r), f);
		}

		public Vector3 InverseTransformPoint(Vector3 point) => rotation.Inverse(point - position);

		// A rotation as its three axes in world space; Unity's Euler order is z, then x, then y.
		struct Axes
		{
			public Vector3 r, u, f;
			public Axes(Vector3 r, Vector3 u, Vector3 f) { this.r = r; this.u = u; this.f = f; }
			public Vector3 Apply(Vector3 v) => r * v.x + u * v.y + f * v.z;
			public Vector3 Inverse(Vector3 v) => new Vector3(Vector3.Dot(r, v), Vector3.Dot(u, v), Vector3.Dot(f, v));
			public Axes Times(Axes b) => new Axes(Apply(b.r), Apply(b.u), Apply(b.f));
			public Axes InverseTimes(Axes b) => new Axes(Inverse(b.r), Inverse(b.u), Inverse(b.f));
		}

		static Axes FromEuler(Vector3 e)
		{
			float d = MathF.PI / 180f, sx = MathF.Sin(e.x * d), cx = MathF.Cos(e.x * d), sy = MathF.Sin(e.y * d), cy = MathF.Cos(e.y * d), sz = MathF.Sin(e.z * d), cz = MathF.Cos(e.z * d);
			return new Axes(new Vector3(cy * cz + sy * sx * sz, cx * sz, -sy * cz + cy * sx * sz),
				new Vector3(-cy * sz + sy * sx * cz, cx * cz, sy * sz + cy * sx * cz), new Vector3(sy * cx, -sx, cy * cx));
		}

		static Vector3 ToEuler(Axes a) =>
			Wrap(new Vector3(MathF.Asin(-Math.Clamp(a.f.y, -1f, 1f)), MathF.Atan2(a.f.x, a.f.z), MathF.Atan2(a.r.y, a.u.y)) * (180f / MathF.PI));

		static Vector3 Wrap(Vector3 e) => new Vector3((e.x % 360f + 360f) % 360f, (e.y % 360f + 360f) % 360f, (e.z % 360f + 360f) % 360f);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1f / magnitude) : zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Material : Object { public Color color = new Color(1f, 1f, 1f, 1f); }
	public class Sprite : Object { }
	public class Renderer : Component { public bool enabled = true; }
	public class MeshRenderer : Renderer { public Material sharedMaterial; }
	public class Collider : Component { }
	public class WheelCollider : Collider { }
	public class Camera : Behaviour { }
	public class Canvas : Behaviour { }
	public class ParticleSystem : Component { public bool enableEmission = true; }
	public class Rigidbody : Component { public RigidbodyConstraints constraints; }
	public enum RigidbodyConstraints { None = 0, FreezePosition = 14 }

	public class Collision
	{
		public GameObject gameObject { get; }
		public Collision(GameObject other) { gameObject = other; }
	}

	public class NavMeshAgent : Behaviour
	{
		public float radius, speed, height;
		public int avoidancePriority;
		public Vector3 destination;
		/// <summary>
		/// The agent only stores the target here and never moves, unlike Unity, where the agent
		/// walks a path to it.
		/// </summary>
		public bool SetDestination(Vector3 target) { destination = target; return true; }
	}

	public class Animator : Behaviour
	{
		string state;
		/// <summary>For the host: the animation enters this state.</summary>
		public void Play(string stateName) => state = stateName;
		/// <summary>
		/// The layer index is ignored here, and the state changes only through Play, unlike Unity,
		/// which reports the given layer's state as the animation runs.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) => name == state;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true forever once Play is called, unlike Unity, where it turns false
		/// when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost when the program ends, unlike Unity's
		/// PlayerPrefs, which persist between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		/// <summary>The build index of the running scene; the host sets it when it builds one.</summary>
		public static int loadedLevel { get; set; }
		public static void LoadLevel(string name) => Host.Load(name);
		/// <summary>
		/// No scene is built here: the request is only recorded, and the current scene is emptied
		/// at the end of the frame. Unity loads the scene's objects.
		/// </summary>
		public static void LoadLevel(int index) => Host.Load(index);
		public static void OpenURL(string url) => Host.OpenedUrl = url;
		public static void Quit() => Host.QuitRequested = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) => Host.GizmoLines.Add((from, to));
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>Finds path.mat in a Resources folder beside the program, once; null when there is none.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			// An empty object of the asked type is created when a matching .mat file exists,
			// unlike Unity, which loads the real asset from the built Resources folders.
			if (!loaded.ContainsKey(path) && File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".mat")))
			{
				loaded[path] = (Object)Activator.CreateInstance(systemTypeInstance);
				loaded[path].name = path;
			}
			return loaded.GetValueOrDefault(path);
		}
	}

	/// <summary>
	/// The host's side of the engine: runs frames on the objects in the scene, keeps what the scripts asked of
	/// the application, and resets everything for a fresh scene.
	/// </summary>
	public static class Host
	{
		public static object RequestedScene;
		public static string OpenedUrl;
		public static bool QuitRequested;
		public static readonly List<(Vector3 from, Vector3 to)> GizmoLines = new List<(Vector3, Vector3)>();

		internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static bool running, ending;
		internal static double now;
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<Object> doomed = new List<Object>();

		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public float rate;
		}

		/// <summary>Runs frames of the given step for this span of real time; stops when the scene ends.</summary>
		public static void Run(float seconds, float step = 0.02f)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0 && Frame(step); i--) { }
		}

		public static void Reset()
		{
			GameObject.all.Clear();
			timers.Clear();
			doomed.Clear();
			PlayerPrefs.ints.Clear();
			Resources.loaded.Clear();
			GizmoLines.Clear();
			running = ending = QuitRequested = false;
			now = 0;
			Time.timeScale = AudioListener.volume = 1f;
			Time.deltaTime = 0f;
			AudioListener.pause = false;
			Application.loadedLevel = 0;
			RequestedScene = OpenedUrl = null;
			admob.Admob.Reset();
			Heyzap.HZInterstitialAd.Reset();
			Advertisements.Advertisement.Reset();
		}

		internal static void Load(object scene)
		{
			RequestedScene = scene;
			ending = true;
		}

		static bool Frame(float step)
		{
			running = true;
			Time.deltaTime = step * Time.timeScale;
			now += Time.deltaTime;
			foreach (var go in GameObject.all.ToArray()) Wake(go);
			foreach (var script in Scripts()) if (!script.started) { script.started = true; Call(script, "Start"); }
			// FixedUpdate runs once per frame here with the frame's deltaTime, unlike Unity, which
			// runs it on a fixed step, zero or more times a frame.
			if (Time.timeScale > 0f) foreach (var script in Scripts()) Call(script, "FixedUpdate");
			foreach (var script in Scripts()) Call(script, "Update");
			foreach (var timer in timers.Where(t => t.due <= now + 1e-5).OrderBy(t => t.due).ToList())
			{
				if (!timers.Remove(timer) || timer.owner.destroyed) continue;
				if (timer.routine != null) Step(timer);
				else
				{
					if (timer.rate >= 0f) { timer.due += timer.rate; timers.Add(timer); }
					Call(timer.owner, timer.method);
				}
			}
			foreach (var script in Scripts()) Call(script, "LateUpdate");
			bool ended = ending;
			if (ended)
			{
				doomed.AddRange(GameObject.all);
				timers.Clear();
				running = ending = false;
			}
			foreach (var obj in doomed.ToArray()) Remove(obj);
			doomed.Clear();
			return !ended;
		}

		// Enabled, awake scripts of active objects, checked as the loop reaches each one.
		static IEnumerable<MonoBehaviour> Scripts() =>
			GameObject.all.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(s => s.enabled && s.awoken && !s.destroyed);

		internal static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (var script in go.components.OfType<MonoBehaviour>().ToArray())
				if (!script.awoken) { script.awoken = true; Call(script, "Awake"); }
			foreach (var child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static void Step(Timer timer)
		{
			if (!timer.routine.MoveNext()) return;
			timer.due = now + (timer.routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
			timers.Add(timer);
		}

		internal static void Call(MonoBehaviour script, string methodName, object value = null)
		{
			MethodInfo method = script.GetType().GetMethod(methodName, Flags);
			if (method == null || script.destroyed) return;
			method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component) component.gameObject.components.Remove(component);
			if (!(obj is GameObject go)) return;
			GameObject.all.Remove(go);
			go.components.ForEach(c => c.destroyed = true);
			go.transform.parent?.children.Remove(go.transform);
			foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Host.Load(sceneBuildIndex);
	}
}
