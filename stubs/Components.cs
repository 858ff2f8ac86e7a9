// Stand-in for the Unity engine's built-in components, assets and immediate-mode GUI, written from the
// game's calls: nothing is rendered or heard, and every collider is a sphere. Not the engine's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get { return Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.camera).FirstOrDefault(c => c != null); }
		}

		float Focal { get { return Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.rotation.Inverse() * (position - transform.position);
			return new Vector3(Screen.width / 2f + p.x * Focal / p.z, Screen.height / 2f + p.y * Focal / p.z, p.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			var p = new Vector3((position.x - Screen.width / 2f) / Focal, (position.y - Screen.height / 2f) / Focal, 1);
			return new Ray(transform.position, transform.rotation * p);
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Engine.Live<Collider>())
			{
				// Each collider is tested as a sphere of its radius around its position, unlike
				// Unity, which tests the collider's own shape.
				Vector3 oc = ray.origin - c.transform.position;
				float b = Vector3.Dot(oc, ray.direction), disc = b * b - Vector3.Dot(oc, oc) + c.radius * c.radius;
				if (disc < 0)
					continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0)
					t = -b + (float)Math.Sqrt(disc);
				if (t >= 0 && t < hitInfo.distance)
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * t, distance = t, collider = c };
			}
			return hitInfo.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool freezeRotation;

		public void AddRelativeForce(float x, float y, float z) { velocity = velocity + transform.rotation * new Vector3(x, y, z) * Time.deltaTime; }
	}

	public class Renderer : Component
	{
		public bool isVisible
		{
			get
			{
				Camera cam = Camera.main;
				if (cam == null)
					return false;
				// Only the object's position is tested, and only against the main camera's screen.
				// Unity counts the renderer's bounds as seen by any camera.
				Vector3 p = cam.WorldToScreenPoint(transform.position);
				return p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Pause is called, because no clip ever ends here. In Unity it
		/// turns false when a non-looping clip finishes.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text) { this.text = text; }
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color backgroundColor;
		// The controls drawn in this frame's OnGUI pass.
		public static List<(Rect rect, string text)> controls = new List<(Rect rect, string text)>();
		static List<string> clicks = new List<string>();

		public static void Box(Rect position, string text) { controls.Add((position, text)); }
		public static void Box(Rect position, Texture image) { Box(position, (object)image == null ? "" : image.name); }
		public static void Box(Rect position, GUIContent content) { Box(position, content.text); }
		public static void Label(Rect position, string text) { Box(position, text); }

		public static bool Toggle(Rect position, bool value, GUIContent content)
		{
			Box(position, content.text);
			return clicks.Remove(content.text) ? !value : value;
		}

		public static void Click(string text) { clicks.Add(text); }
	}
}
