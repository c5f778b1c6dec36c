// Stand-in for Unity's components and services that the scripts call: camera projections, sphere
// colliders and raycasts, wheels, renderers, audio (no sound is made), GUI text, input, time,
// screen, log, scene loading and resources. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		float HalfHeight(float depth) => depth * (float)Math.Tan(this.fieldOfView * Math.PI / 360.0);
		float Aspect => (float)Screen.width / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = this.HalfHeight(p.z);
			return this.transform.TransformPoint((2f * p.x / Screen.width - 1f) * h * this.Aspect, (2f * p.y / Screen.height - 1f) * h, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(this.transform.rotation) * (p - this.transform.position);
			float h = this.HalfHeight(l.z);
			return new Vector3((l.x / (h * this.Aspect) + 1f) * Screen.width / 2f, (l.y / h + 1f) * Screen.height / 2f, l.z);
		}
	}

	/// <summary>A sphere of radius about its transform.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class WheelCollider : Component
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
	}

	public class Material
	{
		public Texture2D mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, isPlaying;
		public void Play() => this.isPlaying = this.clip;
		public void Stop() => this.isPlaying = false;
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction * (1f / direction.magnitude); }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>The nearest collider on a layer in layerMask that the ray enters within distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			float nearest = distance;
			foreach (GameObject go in Engine.objects.FindAll(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0))
				foreach (Collider c in go.components.FindAll(c => c is Collider))
				{
					Vector3 to = c.transform.position - ray.origin;
					float along = Vector3.Dot(to, ray.direction), inside = c.radius * c.radius - (Vector3.Dot(to, to) - along * along);
					float t = along - (float)Math.Sqrt(Math.Max(inside, 0f));
					if (inside >= 0f && t >= 0f && t <= nearest)
					{
						nearest = t;
						hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * t };
					}
				}
			return hitInfo.collider != null;
		}
	}

	public static class Input
	{
		public static readonly Dictionary<string, float> values = new Dictionary<string, float>();
		public static float GetAxis(string axisName) => values.GetValueOrDefault(axisName);
		public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0f;
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
	}

	public static class Resources
	{
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) => assets.GetValueOrDefault(path);
		public static void UnloadUnusedAssets() { }
	}

	public class NotRenamedAttribute : Attribute
	{
	}

	public class NotConvertedAttribute : Attribute
	{
	}
}
