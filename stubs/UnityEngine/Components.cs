// Part of a plain stand-in for the Unity engine (not Unity's code), written only from what the
// game's scripts call: GUITexture, Camera, colliders and box physics, and plain-data components.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return GetScreenRect().Contains(screenPosition);
		}
	}

	// Screen and world map one to one in x and y; the camera looks along +z.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in EngineLoop.objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.camera && g.camera.enabled)
						return g.camera;
				return null;
			}
		}

		/// <summary>
		/// Every ray here runs straight along +z from the screen x, y at the camera's z, ignoring
		/// fieldOfView and the camera's rotation, unlike Unity's perspective rays, which spread out
		/// through the view.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x, position.y, position.z - transform.position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3(position.x, position.y, transform.position.z + position.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The box this collider stands for, or false when it takes no part in physics.
		internal bool Box(out Vector3 center, out Vector3 half)
		{
			// The box sits axis-aligned on the object's position with its scale as full size,
			// ignoring rotation, unlike Unity's BoxCollider, which turns with its transform.
			center = transform.position;
			Vector3 s = transform.lossyScale;
			half = new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)) / 2;
			return !destroyed && enabled && !(this is WheelCollider) && gameObject.activeInHierarchy;
		}
	}

	public class BoxCollider : Collider { }

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	public struct WheelHit { }

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm, radius = 0.5f, suspensionDistance = 0.1f;
		public Vector3 center;
		public bool isGrounded;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };

		/// <summary>
		/// Always false with an empty hit here; Unity answers true while the wheel touches ground.
		/// rpm and isGrounded change only when set by hand.
		/// </summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			return false;
		}
	}

	// Plain data: nothing moves a body but the host.
	public class Rigidbody : Component
	{
		public float drag, angularDrag = 0.05f;
		public bool isKinematic;
		public Vector3 velocity, centerOfMass;

		public void AddForce(Vector3 force) { }
		public void AddRelativeTorque(Vector3 torque) { }
	}

	public struct Ray
	{
		public Vector3 origin { get; }
		public Vector3 direction { get; }

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collision
	{
		public Collider collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }

		internal Collision(Collider other) { collider = other; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
		}

		// The nearest box the ray enters (a ray starting inside a box does not hit it, as in Unity).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (Collider col in EngineLoop.Colliders())
			{
				col.Box(out Vector3 c, out Vector3 h);
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = Get(origin, i) - Get(c, i), dir = Get(d, i), e = Get(h, i);
					if (dir == 0)
					{
						miss = o < -e || o > e;
						continue;
					}
					float t1 = (-e - o) / dir, t2 = (e - o) / dir;
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (miss || near > far || near < 0 || near > best)
					continue;
				best = near;
				found = true;
				hitInfo = new RaycastHit { point = origin + d * near, collider = col };
			}
			return found;
		}

		static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

		internal static bool Overlap(Collider a, Collider b)
		{
			a.Box(out Vector3 ca, out Vector3 ha);
			b.Box(out Vector3 cb, out Vector3 hb);
			for (int i = 0; i < 3; i++)
				if (System.Math.Abs(Get(ca, i) - Get(cb, i)) > Get(ha, i) + Get(hb, i))
					return false;
			return true;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material((Shader)null) };

		public Material material { get { return materials[0]; } }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public enum WrapMode { Loop = 2 }

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			get { return states.TryGetValue(name, out AnimationState s) ? s : null; }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState();
		}

		/// <summary>
		/// Plays nothing and always returns true; Unity returns false when there is no default
		/// clip.
		/// </summary>
		public bool Play()
		{
			return true;
		}
	}

	public class AudioSource : Behaviour
	{
		public void Play() { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1;
	}
}
