// Stand-in for the Unity engine: not the engine, only the members that src/ calls, plus the host's part
// (Host) that Unity does from scene files and the device. Nothing is drawn, played or simulated by
// physics; what a person would see or hear that no machine here can show prints one line.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Clones the object, or the object holding the component, with its components and children.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copy = source.Clone();
			return original is GameObject ? copy as T : copy.components[source.components.IndexOf((Component)(Object)original)] as T;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var copy = Instantiate(original);
			var transform = (copy as GameObject ?? ((Component)(Object)copy).gameObject).transform;
			transform.position = position;
			transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
				Host.Remove(gameObject);
		}

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : Component =>
			GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);

		public static GameObject Find(string name) => Host.objects.Find(o => o.name == name);

		public static GameObject FindWithTag(string tag) => Host.objects.Find(o => o.tag == tag);

		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

		internal GameObject Clone()
		{
			var copy = new GameObject(name) { tag = tag };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.components.AddRange(components.Select(component => component.Copy(copy)));
			foreach (var child in transform.children)
				child.gameObject.Clone().transform.SetParent(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component Copy(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(string methodName) => Host.Resume(this, (IEnumerator)Host.Call(this, methodName));
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>Position in world units; the scripts turn objects about z only, so the rotation is that angle.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		internal Transform parent;
		internal readonly List<Transform> children = new();

		float Radians => rotation.angle * MathF.PI / 180;
		public Vector3 up => new(-MathF.Sin(Radians), MathF.Cos(Radians), 0);

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation.angle += zAngle;

		public void Translate(float x, float y, float z) =>
			position += new Vector3(MathF.Cos(Radians), MathF.Sin(Radians), 0) * x + up * y + new Vector3(0, 0, z);
	}

	public record struct Quaternion(float angle);

	public record struct Vector2(float x, float y)
	{
		public float magnitude => MathF.Sqrt(x * x + y * y);

		public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
	}

	public record struct Color(float r, float g, float b, float a = 1)
	{
		public static Color red => new(1, 0, 0);
		public static Color green => new(0, 1, 0);

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>Unity's default force mode: the force acts for one fixed step of 0.02 s on a mass of 1.</summary>
		public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Collider : Component { }

	public class Material : Object { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip) => Console.WriteLine($"Sound {clip?.name} plays on {gameObject.name}");
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new();

		public static int GetInt(string key) => values.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index) => Host.pending = index;

		public static void LoadLevel(string name) => Host.pending = Host.names[name];

		public static void Quit() => Console.WriteLine("Quit");
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { Escape, Menu, Home }

	public record struct Touch(Vector2 position, TouchPhase phase);

	public static class Input
	{
		public static int touchCount => Host.touches.Length;

		public static Touch GetTouch(int index) => Host.touches[index];

		public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Time
	{
		public static float deltaTime, fixedDeltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>
	/// The host's part: the scenes, the objects alive in them, input, frames and contacts. Scripts' methods
	/// are reached by name, as Unity's messages are, and an exception in one is printed and passed over.
	/// </summary>
	public static class Host
	{
		internal static readonly List<GameObject> objects = new();
		internal static readonly Dictionary<string, int> names = new();
		internal static int? pending;
		internal static Touch[] touches = [];
		public static readonly HashSet<KeyCode> keys = new();
		static readonly Dictionary<int, Action> scenes = new();
		static readonly HashSet<MonoBehaviour> started = new();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> coroutines = new();
		static double clock;

		/// <summary>Registers the code that makes a scene's objects, under its index and, if it has one, its name.</summary>
		public static void Scene(int index, string name, Action build)
		{
			scenes[index] = build;
			if (name != null)
				names[name] = index;
		}

		/// <summary>Takes an object out of the scene, to serve only as the original of clones.</summary>
		public static GameObject Prefab(GameObject prefab)
		{
			Remove(prefab);
			return prefab;
		}

		/// <summary>One frame: the touches held in it, Start, Update, due coroutines, then a pending load.</summary>
		public static void Frame(float deltaTime, params Touch[] frameTouches)
		{
			Time.deltaTime = deltaTime;
			clock += deltaTime;
			touches = frameTouches;
			var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var behaviour in behaviours.Where(b => b.enabled && started.Add(b)).ToList())
				Call(behaviour, "Start");
			foreach (var behaviour in behaviours)
				if (behaviour.enabled && started.Contains(behaviour) && objects.Contains(behaviour.gameObject))
					Call(behaviour, "Update");
			foreach (var coroutine in coroutines.Where(c => c.due <= clock).ToList())
			{
				coroutines.Remove(coroutine);
				if (objects.Contains(coroutine.owner.gameObject))
					Resume(coroutine.owner, coroutine.routine);
			}
			if (pending is int index)
			{
				pending = null;
				objects.RemoveAll(o => !o.kept);
				Application.loadedLevel = index;
				Console.WriteLine($"Scene {index} loaded");
				scenes[index]();
			}
		}

		/// <summary>A collision, or with trigger a trigger entered, reported to the scripts of both objects.</summary>
		public static void Contact(GameObject a, GameObject b, bool trigger = false)
		{
			foreach (var (self, other) in new[] { (a, b), (b, a) })
				Send(self, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? new Collider { gameObject = other } : new Collision { gameObject = other });
		}

		/// <summary>Calls a method by name on every script of the object, as a button press or a message does.</summary>
		public static void Send(GameObject target, string method, object argument = null)
		{
			foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
				Call(behaviour, method, argument);
		}

		/// <summary>Powers the host off and on: no objects, scenes, saved prefs, keys or adverts.</summary>
		public static void Reset()
		{
			objects.Clear();
			names.Clear();
			scenes.Clear();
			started.Clear();
			coroutines.Clear();
			keys.Clear();
			PlayerPrefs.values.Clear();
			Advertisements.Advertisement.isInitialized = false;
			pending = null;
		}

		internal static object Call(MonoBehaviour behaviour, string method, object argument = null)
		{
			var found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return found?.Invoke(behaviour, found.GetParameters().Length == 0 ? null : [argument]);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine($"{e.InnerException.GetType().Name} in {behaviour.GetType().Name}.{method}");
				return null;
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Remove(GameObject gameObject)
		{
			objects.Remove(gameObject);
			foreach (var child in gameObject.transform.children)
				Remove(child.gameObject);
		}
	}
}
