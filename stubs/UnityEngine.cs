// Stand-in for the part of the Unity engine (namespace UnityEngine) that the game's scripts use: objects and
// components, the frame with its messages, coroutines, scenes, PlayerPrefs, Resources and the math types.
// It is not Unity: no editor, no serialized scenes, no renderer. Engine is the host's entry: it opens a scene and runs frames.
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
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => Alive(o);

		public override bool Equals(object o) => base.Equals(o);

		public override int GetHashCode() => base.GetHashCode();

		public override string ToString() => name + " (" + GetType().FullName + ")";

		internal Object Clone() => (Object) MemberwiseClone();

		public static void Destroy(Object o) => Engine.dying.Add(o);

		/// <summary>
		/// A Component passed here throws InvalidCastException; Unity accepts one and keeps its
		/// whole GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((GameObject) o).keep = true;

		public static Object Instantiate(Object original)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			var map = new Dictionary<object, object>();
			// Only a GameObject can be copied here; Unity also takes a Component, copies its
			// object and returns the copy's component.
			var go = ((GameObject) original).Copy(map);
			go.name += "(Clone)";
			go.transform.parent = null;
			// references that point inside the copied object are pointed at the copy
			foreach (var k in map.Values.OfType<Component>().Where(k => !(k is Transform)))
			{
				for (var t = k.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var v = f.GetValue(k);
						if (v is Object && map.ContainsKey(v))
						{
							f.SetValue(k, map[v]);
						}
						else if (v is Events.UnityEvent e)
						{
							f.SetValue(k, e.Copy(map));
						}
					}
				}
			}
			return go;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var go = (GameObject) Instantiate(original);
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal bool keep;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type || c.GetType().FullName == type);

		/// <summary>
		/// Inactive children are searched too; Unity's GetComponentInChildren skips inactive
		/// objects unless asked to include them.
		/// </summary>
		public Component GetComponentInChildren(Type type) => components.FirstOrDefault(type.IsInstanceOfType) ?? transform.children.Select(t => t.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);

		public T GetComponentInChildren<T>() => (T) (object) GetComponentInChildren(typeof(T));

		/// <summary>
		/// Only a plain name matches here; Unity's Find also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>
		/// An undefined tag gives an empty array here; Unity throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

		internal void Send(string message, params object[] args)
		{
			foreach (var c in components.ToList())
			{
				Engine.Call(c, message, args);
			}
		}

		internal GameObject Copy(Dictionary<object, object> map)
		{
			var go = (GameObject) Clone();
			map[this] = go;
			go.components = components.Select(c => (Component) c.Clone()).ToList();
			for (int i = 0; i < components.Count; i++)
			{
				map[components[i]] = go.components[i];
				go.components[i].gameObject = go;
				// The copy wakes at the next Frame, while Unity runs Awake inside Instantiate for
				// an active copy.
				go.components[i].awoken = go.components[i].started = false;
			}
			go.transform = (Transform) map[transform];
			go.transform.children = new List<Transform>();
			foreach (var t in transform.children)
			{
				t.gameObject.Copy(map).transform.SetParent(go.transform, false);
			}
			Engine.objects.Add(go);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public Component GetComponent(string type) => gameObject.GetComponent(type);

		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine_Auto(IEnumerator routine) => Engine.Start(new Routine { owner = this, body = routine });

		public void InvokeRepeating(string method, float time, float repeatRate) => Engine.routines.Add(new Routine { owner = this, invoke = method, at = Engine.time + time, rate = repeatRate });

		public void CancelInvoke(string method) => Engine.routines.RemoveAll(r => r.owner == this && r.invoke == method);
	}

	public class Transform : Component
	{
		Vector3 place;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// Rotation and scale reach no child: children keep their place and size when the parent
		/// turns or scales, unlike in Unity.
		/// </summary>
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
		internal List<Transform> children = new List<Transform>();

		// children move with their parent
		public Vector3 position
		{
			get => place;
			set
			{
				children.ForEach(c => c.position += value - place);
				place = value;
			}
		}

		public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

		/// <summary>
		/// worldPositionStays is ignored and the world position stays, whereas false makes Unity
		/// keep the local one; a null parent throws, unlike in Unity.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			parent?.children.Remove(this);
			parent = p;
			p.children.Add(this);
		}

		/// <summary>
		/// Angles are added to the Euler angles, which for combined turns differs from Unity's
		/// rotation in local space.
		/// </summary>
		public void Rotate(float x, float y, float z) => rotation.eulerAngles += new Vector3(x, y, z);
	}

	class Routine
	{
		public Component owner;
		public IEnumerator body;
		public string invoke;
		public float at, rate;
	}

	// The host's entry: it registers how each scene is built, opens the first one and runs the frames.
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Object> dying = new List<Object>();
		internal static string scene, loading;
		internal static float time;

		internal static IEnumerable<T> Components<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();

		public static void Open(string name)
		{
			objects.ToList().ForEach(Kill);
			routines.Clear();
			dying.Clear();
			Physics.touching.Clear();
			Array.Clear(Input.held);
			loading = name;
			EndOfFrame();
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			for (bool again = true; again; )
			{
				again = false;
				foreach (var c in Components<Component>().Where(c => !c.awoken))
				{
					c.awoken = again = true;
					Call(c, "Awake");
					Call(c, "Main");
				}
				foreach (var c in Components<Component>().Where(c => c.awoken && !c.started))
				{
					if (c.gameObject.activeInHierarchy)
					{
						c.started = again = true;
						Call(c, "Start");
					}
				}
			}
			foreach (var c in Components<Component>().Where(c => c.started))
			{
				// Only Update is sent each frame; the stub never sends FixedUpdate, LateUpdate or
				// OnEnable, which Unity does.
				Call(c, "Update");
			}
			foreach (var r in routines.ToList())
			{
				if (r.at <= time && r.owner && routines.Contains(r) && !Step(r))
				{
					routines.Remove(r);
				}
			}
			Physics.Triggers();
			EndOfFrame();
		}

		// A message, found by name as Unity does; an exception is printed and the frame goes on.
		internal static void Call(Component c, string message, params object[] args)
		{
			var m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length)
			{
				return;
			}
			try
			{
				if (m.Invoke(c, args) is IEnumerator e)
				{
					Start(new Routine { owner = c, body = e });
				}
			}
			catch (TargetInvocationException x)
			{
				Report(x.InnerException);
			}
		}

		static void Report(Exception x) => Console.WriteLine(x.GetType().Name + ": " + x.Message);

		internal static void Start(Routine r)
		{
			if (Step(r))
			{
				routines.Add(r);
			}
		}

		static bool Step(Routine r)
		{
			try
			{
				if (r.invoke != null)
				{
					r.at += r.rate;
					Call(r.owner, r.invoke);
					return true;
				}
				if (!r.body.MoveNext())
				{
					return false;
				}
				// Only WaitForSeconds makes a wait; a yielded nested coroutine is not waited for,
				// unlike in Unity.
				r.at = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
				return true;
			}
			catch (Exception x)
			{
				Report(x);
				return false;
			}
		}

		static void EndOfFrame()
		{
			Array.Copy(Input.held, Input.was, 3);
			foreach (var o in dying.ToList())
			{
				if (o is GameObject g)
				{
					Kill(g);
				}
				else
				{
					((Component) o).gameObject.components.Remove((Component) o);
					o.destroyed = true;
				}
			}
			dying.Clear();
			if (loading != null)
			{
				objects.Where(o => !o.keep && o.transform.parent == null).ToList().ForEach(Kill);
				scene = loading;
				loading = null;
				Console.WriteLine("scene " + scene);
				scenes[scene]();
			}
			routines.RemoveAll(r => !r.owner);
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			g.components.ForEach(c => c.destroyed = true);
			g.transform.children.ToList().ForEach(t => Kill(t.gameObject));
			g.transform.parent?.children.Remove(g.transform);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) => (int) Math.Ceiling(f);
	}

	// Kept in a plain file, one key a line; the host and each test name their own.
	public static class PlayerPrefs
	{
		public static string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Read() => File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		static void Write(string key, string value)
		{
			var prefs = Read();
			prefs.Remove(key);
			if (value != null)
			{
				prefs[key] = value;
			}
			// Each change rewrites the file at once; Unity holds changes in memory until
			// PlayerPrefs.Save or quitting.
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key) => int.TryParse(GetString(key), out var i) ? i : 0;

		public static void SetInt(string key, int value) => Write(key, value.ToString());

		public static string GetString(string key) => Read().GetValueOrDefault(key, "");

		public static void SetString(string key, string value) => Write(key, value);

		public static void DeleteKey(string key) => Write(key, null);
	}

	// Assets are the blank placeholders under Resources/ beside the game: a GameObject with a mesh and a material of its name.
	public static class Resources
	{
		static Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		public static Object Load(string path, Type type)
		{
			if (!loaded.ContainsKey(path) && File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")))
			{
				var asset = new GameObject(Path.GetFileName(path));
				Engine.objects.Remove(asset);
				asset.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = asset.name };
				asset.AddComponent<MeshRenderer>().material = new Material { name = asset.name };
				loaded[path] = asset;
			}
			return loaded.GetValueOrDefault(path);
		}

		/// <summary>
		/// Only scene GameObjects are found: a Component type gives an empty array and loaded
		/// assets are left out, while Unity returns both.
		/// </summary>
		public static Object[] FindObjectsOfTypeAll(Type type) => Engine.objects.Where(type.IsInstanceOfType).ToArray();
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this[int i]
		{
			get => i == 0 ? x : i == 1 ? y : z;
			set => this = new Vector3(i == 0 ? value : x, i == 1 ? value : y, i == 2 ? value : z);
		}

		public float magnitude => (float) Math.Sqrt(x * x + y * y + z * z);

		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3();

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step) => Distance(from, to) <= step ? to : from + (to - from).normalized * step;

		public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	// Held as Euler angles in degrees (0 to 360); x, y, z, w are the quaternion of a Z, then X, then Y turn.
	public struct Quaternion
	{
		Vector3 euler;

		public static Quaternion identity => new Quaternion();

		public Vector3 eulerAngles
		{
			get => euler;
			set => euler = new Vector3((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360);
		}

		static float C(float a) => (float) Math.Cos(a * Math.PI / 360);

		static float S(float a) => (float) Math.Sin(a * Math.PI / 360);

		public float x => C(euler.y) * S(euler.x) * C(euler.z) + S(euler.y) * C(euler.x) * S(euler.z);

		public float y => S(euler.y) * C(euler.x) * C(euler.z) - C(euler.y) * S(euler.x) * S(euler.z);

		public float z => C(euler.y) * C(euler.x) * S(euler.z) - S(euler.y) * S(euler.x) * C(euler.z);

		public float w => C(euler.y) * C(euler.x) * C(euler.z) + S(euler.y) * S(euler.x) * S(euler.z);
	}
}
