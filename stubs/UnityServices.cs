// Stand-in for the Unity engine's services and components (UnityEngine: Time, PlayerPrefs, Debug, Input,
// Screen, Application, Resources, WWW, Physics with colliders as boxes, Camera, Graphics, textures,
// audio, animation), written from what the game's scripts call. Not Unity's code. Nothing is rendered
// or played: Graphics.DrawTexture, AudioSource and Animation record what was asked of them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	/// <summary>Kept in memory for the run; DeleteAll gives a fresh start.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>The host sets the pointer with SetMouse between frames.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool held;
		static int downFrame = -1;
		public static void SetMouse(Vector3 position, bool pressed)
		{
			mousePosition = position;
			if (pressed && !held) downFrame = EngineHost.frameCount + 1;
			held = pressed;
		}
		internal static void Release() { held = false; downFrame = -1; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && downFrame == EngineHost.frameCount; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	/// <summary>
	/// LoadLevel takes effect at the end of the frame: the scene is cleared (but for DontDestroyOnLoad
	/// objects) and the host's builder for that level, where it registered one, builds it.
	/// </summary>
	public static class Application
	{
		public static string[] levelNames = new string[0];
		public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
		public static readonly List<string> OpenedURLs = new List<string>();
		public static string loadedLevelName = "";
		static string pending;

		public static void LoadLevel(int index) { LoadLevel(index < levelNames.Length ? levelNames[index] : "level " + index); }
		public static void LoadLevel(string name) { pending = name; Debug.Log("Loading level " + name); }

		internal static void FinishLoad()
		{
			if (pending == null) return;
			loadedLevelName = pending;
			pending = null;
			foreach (GameObject g in GameObject.scene.Where(g => !g.keep && g.transform.parent == null).ToList()) g.DestroyTree();
			Action build;
			if (Builders.TryGetValue(loadedLevelName, out build)) build();
		}

		public static void OpenURL(string url) { OpenedURLs.Add(url); Debug.Log("Open URL: " + url); }
	}

	public static class Resources
	{
		public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		public static Object Load(string path, Type type) { Object o; return Assets.TryGetValue(path, out o) ? o : null; }
	}

	/// <summary>HTTP GET over HttpClient; Proxy, where the host sets it, is the proxy every request goes through.</summary>
	public class WWW
	{
		public static string Proxy;
		Task<byte[]> request;

		public WWW(string url)
		{
			HttpClientHandler handler = new HttpClientHandler { UseProxy = Proxy != null, Proxy = Proxy == null ? null : new WebProxy(Proxy) };
			request = new HttpClient(handler).GetByteArrayAsync(url);
		}
		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { return request.IsFaulted ? request.Exception.InnerException.Message : null; } }
		public byte[] bytes { get { request.Wait(); return request.Result; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public void LoadImageIntoTexture(Texture2D texture) { texture.LoadImage(bytes); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { RGB24, ARGB32 }

	public class Texture2D : Texture
	{
		public byte[] data;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }

		/// <summary>Keeps the bytes; a PNG's size is read from its header.</summary>
		public bool LoadImage(byte[] bytes)
		{
			data = bytes;
			if (bytes.Length < 24 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G') return false;
			width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
			height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
			return true;
		}
	}

	public class Shader : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public static class Graphics
	{
		public struct Drawing { public Rect rect; public Texture texture; }
		/// <summary>What was drawn in this frame's OnGUI.</summary>
		public static readonly List<Drawing> Drawn = new List<Drawing>();
		public static void DrawTexture(Rect rect, Texture texture) { Drawn.Add(new Drawing { rect = rect, texture = texture }); }
		public static void DrawTexture(Rect rect, Texture texture, Material material) { DrawTexture(rect, texture); }
	}

	public enum EventType { Repaint, Layout }

	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> Played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) { Played.Add(clip); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public enum WrapMode { Once, Loop }

	public class Animation : Behaviour
	{
		string playing;
		public WrapMode wrapMode;
		public void Play(string clip) { playing = clip; }
		public bool IsPlaying(string clip) { return playing == clip; }
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezeRotation = 112, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
	}

	/// <summary>An axis-aligned box of size around the object's position plus center.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal Vector3 min { get { return transform.position + center - size / 2; } }
		internal Vector3 max { get { return transform.position + center + size / 2; } }
	}

	public class BoxCollider : Collider { }

	/// <summary>Moves its object on a ground plane at y = 0.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded;
		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	/// <summary>
	/// Plain physics: trigger boxes send OnTriggerEnter and OnTriggerExit to both sides when they start
	/// or stop overlapping an object with a CharacterController or Rigidbody; Raycast hits the boxes.
	/// </summary>
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static IEnumerable<Collider> Colliders() { return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList(); }
		static bool Overlap(Collider a, Collider b)
		{
			return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;
		}

		internal static void Step()
		{
			List<Collider> all = Colliders().ToList();
			var bodies = all.Where(c => !c.isTrigger && (c is CharacterController || c.GetComponent<Rigidbody>() != null));
			var now = new HashSet<Tuple<Collider, Collider>>();
			foreach (Collider trigger in all.Where(c => c.isTrigger))
				foreach (Collider body in bodies)
					if (body.gameObject != trigger.gameObject && Overlap(trigger, body)) now.Add(Tuple.Create(trigger, body));
			foreach (var pair in now.Except(touching).ToList()) Notify(pair, "OnTriggerEnter");
			foreach (var pair in touching.Except(now).ToList())
				if (pair.Item1 && pair.Item2 && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy) Notify(pair, "OnTriggerExit");
			touching = now;
		}

		static void Notify(Tuple<Collider, Collider> pair, string message)
		{
			if (!pair.Item1 || !pair.Item2) return;
			EngineHost.Send(pair.Item2.gameObject, message, pair.Item1);
			EngineHost.Send(pair.Item1.gameObject, message, pair.Item2);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Colliders())
			{
				float near = 0, far = float.MaxValue;
				Vector3 min = c.min, max = c.max;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-6f) { if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1; continue; }
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance) hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}
	}

	/// <summary>A perspective camera over the whole screen.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		float TanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		/// <summary>x and y from 0 to 1 across the view, z the depth; a point behind the camera comes out mirrored.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float aspect = (float)pixelWidth / pixelHeight;
			return new Vector3(0.5f + p.x / (p.z * TanHalf * aspect) / 2, 0.5f + p.y / (p.z * TanHalf) / 2, p.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float aspect = (float)pixelWidth / pixelHeight;
			Vector3 d = new Vector3((position.x / pixelWidth * 2 - 1) * TanHalf * aspect, (position.y / pixelHeight * 2 - 1) * TanHalf, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
