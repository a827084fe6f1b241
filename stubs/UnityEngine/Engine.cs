// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, the frame loop, coroutines
// and scenes. No rendering or real physics: the ground is the plane y = 0 and every collider is a sphere.
// Engine is the host's side: it registers the scenes, runs the frames and feeds the keys and clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.components.Clear();
			// Only the source's own components are copied, each shallowly, so children are not
			// cloned and references still point at the originals. Unity clones the whole hierarchy
			// and remaps references within it.
			foreach (Component c in source.components)
			{
				Component copy = c.Copy();
				copy.gameObject = clone;
				if (copy is MonoBehaviour b) b.awake = b.started = false;
				clone.components.Add(copy);
			}
			clone.transform = clone.GetComponent<Transform>();
			clone.transform.parent = null;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return original is GameObject ? clone : clone.GetComponent(original.GetType());
		}

		public static void Destroy(Object obj) => Destroy(obj, 0);
		/// <summary>
		/// Only a GameObject can be destroyed here, and a component throws on the cast. Unity
		/// removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t) => Engine.destroys.Add(((GameObject)obj, Time.time + t));
		public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).kept = true;
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept, destroyed;
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public Renderer renderer => GetComponent<Renderer>();
		/// <summary>
		/// Matches whole names only. Unity also accepts a path such as Parent/Child.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public Camera camera => GetComponent<Camera>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Translate(Vector3 translation) => position += rotation * translation;
	}

	public static class Time
	{
		public static float time, deltaTime = 0.02f;
	}

	public static class Engine
	{
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Queue<string> typed = new Queue<string>();
		public static string click;
		public static bool quit;
		internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(GameObject obj, float time)> destroys = new List<(GameObject, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, Func<bool> ready)> routines = new List<(MonoBehaviour, IEnumerator, Func<bool>)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frame, load;

		// Starts the player afresh and loads scene 0.
		public static void Start()
		{
			objects.Clear(); invokes.Clear(); destroys.Clear(); routines.Clear(); typed.Clear();
			Input.held.Clear();
			frame = 0; Time.time = 0; quit = false; click = null;
			Screen.width = 1024; Screen.height = 768; Screen.fullScreen = false;
			Load(0);
		}

		public static void Frame(params KeyCode[] keys)
		{
			Input.before = Input.held;
			Input.held = new HashSet<KeyCode>(keys);
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.awake)) { b.awake = true; Send(b, "Awake"); }
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) { b.started = true; Send(b, "Start"); }
			// FixedUpdate runs exactly once per frame with a fixed step of 0.02, where Unity may
			// run it zero or several times.
			SendAll("FixedUpdate");
			SendAll("Update");
			Touch();
			foreach (var routine in routines.ToList())
			{
				bool gone = routine.owner.gameObject.destroyed;
				if (!gone && !routine.ready()) continue;
				routines.Remove(routine);
				if (!gone) Run(routine.owner, routine.routine);
			}
			foreach (var invoke in invokes.Where(i => Due(i.time)).ToList())
			{
				invokes.Remove(invoke);
				if (!invoke.owner.gameObject.destroyed) Send(invoke.owner, invoke.method);
			}
			SendAll("LateUpdate");
			if (click != null || typed.Count > 0) SendAll("OnGUI"); // the input event pass: clicks and typing
			click = null;
			GUI.screen.Clear();
			SendAll("OnGUI"); // the repaint pass, which the host prints
			foreach (var d in destroys.Where(d => Due(d.time)).ToList()) { destroys.Remove(d); Kill(d.obj); }
			if (load >= 0) Load(load);
			Time.time = ++frame * Time.deltaTime;
		}

		public static void Send(GameObject target, string method, params object[] args)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) Send(b, method, args);
		}

		public static string SceneName => scenes[Application.loadedLevel].name;

		internal static void LoadLevel(int index) => load = index;

		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			int since = frame;
			float start = Time.time;
			// A WWW yield blocks the frame loop until the request ends, where Unity keeps frames
			// running meanwhile.
			Func<bool> ready = routine.Current switch
			{
				WaitForSeconds wait => () => Due(start + wait.seconds),
				WWW www => () => { www.task.Wait(); return true; },
				_ => () => true,
			};
			routines.Add((owner, routine, () => frame > since && ready()));
		}

		// Game time is a sum of frames, so a time that falls on a frame is due within rounding.
		static bool Due(float time) => Time.time >= time - 1e-4f;

		static void Load(int index)
		{
			foreach (GameObject o in objects.Where(o => !o.kept).ToList()) Kill(o);
			touching.Clear();
			RenderSettings.fog = false;
			load = -1;
			Application.loadedLevel = index;
			scenes[index].build();
		}

		static void Kill(GameObject o)
		{
			o.destroyed = true;
			objects.Remove(o);
			foreach (GameObject child in objects.Where(c => c.transform.parent == o.transform).ToList()) Kill(child);
		}

		static List<MonoBehaviour> Behaviours() =>
			objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

		static void SendAll(string method)
		{
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Send(b, method);
		}

		static void Send(MonoBehaviour target, string method, params object[] args)
		{
			if (!methods.TryGetValue((target.GetType(), method), out MethodInfo m))
				methods[(target.GetType(), method)] = m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Sends OnTriggerEnter to both objects when two enabled colliders start to overlap.
		static void Touch()
		{
			List<Collider> colliders = objects.Where(o => o.active).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					// This is sent for any overlapping pair, with no Rigidbody or trigger flag
					// needed, unlike Unity.
					Send(a.gameObject, "OnTriggerEnter", b);
					Send(b.gameObject, "OnTriggerEnter", a);
				}
			touching = now;
		}
	}
}
