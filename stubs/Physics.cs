// Stand-in for Unity's physics, camera, mouse input, particles, sound and mesh renderers (namespace UnityEngine).
// Plain, not a physics engine nor a renderer: colliders are boxes the size of their object's scale, a body falls,
// moves by its velocity and is kept out of solid boxes. The camera sees along +x: a screen point (X, Y) lies at
// z = X, y = Y from the camera's centre, one unit a pixel, and its view reaches 200 units each way.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;

		public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();

		// whether the boxes of a and of b, b moved by shift, overlap
		internal static bool Overlap(Transform a, Transform b, Vector3 shift)
		{
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(a.position[i] - b.position[i] - shift[i]) * 2 >= a.localScale[i] + b.localScale[i])
				{
					return false;
				}
			}
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;

		public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;

		void Update()
		{
			if (useGravity)
			{
				velocity.y -= 9.81f * Time.deltaTime;
			}
			var own = GetComponent<Collider>();
			for (int i = 0; i < 3; i++)
			{
				var step = new Vector3();
				step[i] = velocity[i] * Time.deltaTime;
				if (own && Engine.Components<Collider>().Any(c => c != own && !c.isTrigger && Collider.Overlap(c.transform, transform, step) && !Collider.Overlap(c.transform, transform, new Vector3())))
				{
					velocity[i] = 0;
				}
				else
				{
					transform.position += step;
				}
			}
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (var c in Engine.Components<Collider>())
			{
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float low = c.transform.position[i] - c.transform.localScale[i] / 2, high = low + c.transform.localScale[i];
					if (ray.direction[i] == 0)
					{
						far = ray.origin[i] < low || ray.origin[i] > high ? -1 : far;
						continue;
					}
					float t1 = (low - ray.origin[i]) / ray.direction[i], t2 = (high - ray.origin[i]) / ray.direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < nearest)
				{
					nearest = near;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}

		// Enter, Stay and Exit for each overlap of a trigger with a collider, one of them with a rigid body.
		internal static void Triggers()
		{
			var now = new HashSet<(Collider, Collider)>();
			var all = Engine.Components<Collider>().ToList();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					var (a, b) = (all[i], all[j]);
					if ((a.isTrigger || b.isTrigger) && (a.attachedRigidbody || b.attachedRigidbody) && Collider.Overlap(a.transform, b.transform, new Vector3()))
					{
						now.Add((a, b));
						Tell(a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
					}
				}
			}
			foreach (var (a, b) in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2))
			{
				Tell(a, b, "OnTriggerExit");
			}
			touching = now;
		}

		static void Tell(Collider a, Collider b, string message)
		{
			a.gameObject.Send(message, b);
			b.gameObject.Send(message, a);
		}
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault();

		public Ray ScreenPointToRay(Vector3 point) => new Ray(transform.position + new Vector3(0, point.y, point.x), new Vector3(1, 0, 0));

		internal bool Sees(Vector3 p) => Math.Abs(p.y - transform.position.y) <= 200 && Math.Abs(p.z - transform.position.z) <= 200;
	}

	// The mouse, set by the host; a button's down and up last one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool[] held = new bool[3];
		internal static bool[] was = new bool[3];

		public static bool GetMouseButton(int button) => held[button];

		public static bool GetMouseButtonDown(int button) => held[button] && !was[button];

		public static bool GetMouseButtonUp(int button) => !held[button] && was[button];
	}

	// A playing, emitting system reaches the rigid bodies within its box and tells its own object's scripts.
	public class ParticleSystem : Component
	{
		public bool isPlaying;
		bool emitting = true;

		public void Play() => isPlaying = true;

		public EmissionModule emission => new EmissionModule { system = this };

		public struct EmissionModule
		{
			internal ParticleSystem system;

			public bool enabled { get => system.emitting; set => system.emitting = value; }
		}

		void Update()
		{
			if (isPlaying && emitting)
			{
				foreach (var r in Engine.Components<Rigidbody>().Where(r => Collider.Overlap(transform, r.transform, new Vector3())))
				{
					gameObject.Send("OnParticleCollision", r.gameObject);
				}
			}
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
	}

	public class Mesh : Object
	{
	}

	public class Material : Object
	{
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	// Sends OnBecameInvisible when its object leaves the main camera's view.
	public class MeshRenderer : Component
	{
		public Material material;
		bool seen;

		void Update()
		{
			bool sees = Camera.main && Camera.main.Sees(transform.position);
			if (seen && !sees)
			{
				gameObject.Send("OnBecameInvisible");
			}
			seen = sees;
		}
	}

	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
	}
}
