// Stand-in for the Unity engine's physics, navigation and animation, only as far as the scripts
// need them: colliders are spheres or axis-aligned boxes, rigidbodies move by their velocity and
// send OnTriggerEnter when a sphere comes to overlap another sphere; NavMesh paths are straight lines
// that NavMeshAgent walks at its speed; Animator keeps its parameters and moves to the state that a
// trigger leads to in a small trigger-to-state table that the host sets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		/// <summary>
		/// This always gives the collider's transform, while Unity gives the attached rigidbody's
		/// transform when there is one.
		/// </summary>
		public Transform transform { get { return collider is null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider is null ? null : collider.attachedRigidbody; } }
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center = Vector3.zero;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t is not null; t = t.parent) { Rigidbody r = t.gameObject.GetComponents<Rigidbody>().FirstOrDefault(); if (r is not null) return r; } return null; }
		}
		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

		// Only spheres meet (the skill projectiles and the ships they hit).
		internal bool Overlaps(Collider o)
		{
			return this is SphereCollider a && o is SphereCollider b && Vector3.Distance(WorldCenter, o.WorldCenter) <= a.Radius + b.Radius;
		}

		internal bool Raycast(Ray ray, out float distance)
		{
			distance = 0f;
			Vector3 c = WorldCenter;
			if (this is SphereCollider sphere)
			{
				Vector3 oc = ray.origin - c;
				float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - sphere.Radius * sphere.Radius, disc = b * b - q;
				if (disc < 0f) return false;
				distance = -b - (float)Math.Sqrt(disc);
				// A ray that starts inside the sphere reports a hit at distance 0 here, while
				// Unity's raycasts do not detect colliders that contain the origin.
				if (distance < 0f) distance = 0f;
				return -b + Math.Sqrt(disc) >= 0f;
			}
			Vector3 h = ((BoxCollider)this).HalfExtents;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i], lo = c[i] - h[i], hi = c[i] + h[i];
				if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) return false; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			if (tmax < Math.Max(tmin, 0f)) return false;
			// As with spheres, an origin inside the box gives a hit at distance 0 here, unlike
			// Unity.
			distance = Math.Max(tmin, 0f);
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The half extents follow lossyScale but stay aligned to the world axes, so the box
		/// ignores rotation, unlike Unity's box, which turns with its transform.
		/// </summary>
		internal Vector3 HalfExtents { get { return Vector3.Scale(size, transform.lossyScale) * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal float Radius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
	}

	/// <summary>
	/// A mesh collider is tested as a box of its size here, not against any mesh.
	/// </summary>
	public class MeshCollider : BoxCollider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public bool isKinematic;
		/// <summary>
		/// The force is added straight to velocity, while Unity's default force mode divides it by
		/// mass and applies it over the physics step.
		/// </summary>
		public void AddForce(Vector3 force) { if (!isKinematic) velocity += force; }
	}

	public static class Physics
	{
		static IEnumerable<Collider> Live(IEnumerable<GameObject> objects)
		{
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is Collider col && col.enabled && !col.destroyed) yield return col;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
		/// <summary>
		/// A mask of -1 tests every layer, while Unity's default mask skips the Ignore Raycast
		/// layer.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Live(EngineHost.SceneObjects().Where(g => g.activeInHierarchy).ToArray()))
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.Raycast(ray, out float d) && d <= maxDistance && (!found || d < hitInfo.distance))
				{
					found = true;
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
				}
			}
			return found;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
		}
		/// <summary>Every collider on the ray within maxDistance, in no particular order (as Unity).</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			Ray ray = new Ray(origin, direction);
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Live(EngineHost.SceneObjects().Where(g => g.activeInHierarchy).ToArray()))
				if (c.Raycast(ray, out float d) && d <= maxDistance) hits.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) });
			return hits.ToArray();
		}

		// Moves rigidbodies by their velocity, the agents along their paths, and sends
		// OnTriggerEnter for the overlaps that begin (colliders of one rigidbody never meet each other).
		internal static void Step(GameObject[] active, HashSet<(Collider, Collider)> touching)
		{
			foreach (GameObject go in active)
				foreach (Component c in go.components.ToArray())
				{
					// Velocity alone moves a body here, and no gravity, drag or mass applies,
					// unlike Unity.
					if (c is Rigidbody rb && !rb.isKinematic && rb.velocity != Vector3.zero) go.transformField.position += rb.velocity * Time.deltaTime;
					else if (c is NavMeshAgent agent && agent.enabled) agent.Move();
				}
			Collider[] all = Live(active).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all)
			{
				if (a.attachedRigidbody is null) continue;
				foreach (Collider b in all)
				{
					// Any overlap of two spheres counts here, with no isTrigger flag involved, and
					// only OnTriggerEnter is sent, never OnTriggerStay or OnTriggerExit.
					if (a == b || ReferenceEquals(a.attachedRigidbody, b.attachedRigidbody) || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
					{
						a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}
	}

	public class NavMeshPath
	{
		public Vector3[] corners = new Vector3[0];
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;
		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.corners = new[] { sourcePosition, targetPosition };
			return true;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, angularSpeed = 120f;
		Vector3 destinationField;
		bool moving;
		public NavMeshPath path = new NavMeshPath();
		public Vector3 destination { get { return destinationField; } set { SetDestination(value); } }
		public float remainingDistance { get { return moving ? Vector3.Distance(transform.position, destinationField) : 0f; } }
		public bool SetDestination(Vector3 target)
		{
			destinationField = target;
			NavMesh.CalculatePath(transform.position, target, NavMesh.AllAreas, path);
			moving = true;
			return true;
		}
		public void Stop() { moving = false; }
		internal void Move()
		{
			if (!moving) return;
			Transform t = transform;
			Vector3 flat = new Vector3(destinationField.x, t.position.y, destinationField.z);
			// The agent turns at once with LookAt and moves at full speed, ignoring angularSpeed
			// and acceleration, unlike Unity's agent.
			if (flat != t.position) t.LookAt(flat);
			t.position = Vector3.MoveTowards(t.position, flat, speed * Time.deltaTime);
			if (Vector3.Distance(t.position, flat) <= 0.01f) moving = false;
		}
	}

	public class NavMeshObstacle : Behaviour
	{
		public bool carving;
	}

	public struct AnimatorStateInfo
	{
		public int fullPathHash;
	}

	public class Animator : Behaviour
	{
		/// <summary>Trigger name to the full path of the state it leads to (set by the host for the unit models).</summary>
		public static Dictionary<string, string> TriggerStates = new Dictionary<string, string>();
		public float speed = 1f;
		public string State = "Base Layer.Idle";
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (char ch in name) h = (h ^ ch) * 16777619;
				return h;
			}
		}
		public void SetTrigger(string name)
		{
			// A trigger listed in TriggerStates switches State at once and stores no parameter,
			// while Unity sets the trigger and leaves the switch to the state machine's
			// transitions.
			if (TriggerStates.TryGetValue(name, out string state)) State = state;
			else parameters[name] = true;
		}
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		/// <summary>
		/// The layerIndex argument is ignored here, so every layer reports the one State.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { fullPathHash = StringToHash(State) };
		}
	}
}
