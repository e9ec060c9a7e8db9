// Stand-in for Unity: time, saved preferences, scene loading, logging, input, screen, cameras and a
// plain physics query. Not Unity's own code; scenes are built by the host (Host.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1;

		/// <summary>
		/// The frame's length times timeScale; it is not 0 before the first frame.
		/// </summary>
		public static float deltaTime { get { return Host.frameLength * scale; } }
		public static float timeScale { get { return scale; } set { scale = value; } }

		/// <summary>
		/// Scaled seconds since the host's last reset, which WaitForSeconds counts in.
		/// </summary>
		internal static double scaledTime;

		internal static void Reset() { scale = 1; scaledTime = 0; }
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working directory, one "type key value" line a key, so values
	/// survive a restart of the program.
	/// </summary>
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null) Load();
				return values;
			}
		}

		static void Load()
		{
			values = new Dictionary<string, object>();
			if (!System.IO.File.Exists(File)) return;
			foreach (string line in System.IO.File.ReadAllLines(File))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				if (p[0] == "i") values[p[1]] = int.Parse(p[2], CultureInfo.InvariantCulture);
				else if (p[0] == "f") values[p[1]] = float.Parse(p[2], CultureInfo.InvariantCulture);
				else values[p[1]] = p[2];
			}
		}

		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				lines.Add(type + "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			}
			System.IO.File.WriteAllLines(File, lines);
		}

		static void Set(string key, object value) { Values[key] = value; Save(); }
		static T Get<T>(string key, T missing)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : missing;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }

		public static void DeleteAll()
		{
			values = new Dictionary<string, object>();
			if (System.IO.File.Exists(File)) System.IO.File.Delete(File);
		}

		/// <summary>
		/// Reads the file again, as a restarted program would.
		/// </summary>
		internal static void Reload() { values = null; }
	}

	/// <summary>
	/// LoadLevel only records the scene asked for: scenes are the host's to build.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName = "";
		public static string lastOpenedURL;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}

		public static void OpenURL(string url)
		{
			lastOpenedURL = url;
			Debug.Log("OpenURL " + url);
		}
	}

	/// <summary>
	/// Writes to standard error, so a program's standard output stays readable.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
			Console.Error.WriteLine("ray " + start + " " + dir);
		}
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static KeyCode pressed;
		internal static Touch[] touches = new Touch[0];

		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == pressed; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>
		/// The first active camera tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && go.tag == "MainCamera" && c.isActiveAndEnabled) return c;
				}
				return null;
			}
		}

		/// <summary>
		/// A ray from the camera through the screen point, on a plain perspective projection.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 point)
		{
			float h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float nx = (point.x / Screen.width * 2 - 1) * h * Screen.width / Screen.height;
			float ny = (point.y / Screen.height * 2 - 1) * h;
			return new Ray(transform.position, transform.rotation * new Vector3(nx, ny, 1));
		}
	}

	public class Collider : Behaviour
	{
		/// <summary>
		/// Without a physics engine every collider is a sphere of this radius around its object.
		/// </summary>
		internal const float Radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
	}

	/// <summary>
	/// What OnCollisionEnter receives: the collider that was hit and, as in Unity, the object of the
	/// rigidbody it belongs to (its own or a parent's), else the collider's object.
	/// </summary>
	public class Collision
	{
		public Collision(Collider collider)
		{
			this.collider = collider;
		}

		public Collider collider { get; private set; }

		public GameObject gameObject
		{
			get
			{
				Rigidbody body = collider.GetComponentInParent<Rigidbody>();
				return body != null ? body.gameObject : collider.gameObject;
			}
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Sweeps a sphere along direction and returns the nearest active collider it touches within
		/// maxDistance; colliders that the sweep starts inside are skipped.
		/// </summary>
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir.magnitude == 0) return false;
			float best = float.MaxValue;
			foreach (GameObject go in Host.objects.ToArray())
			{
				Collider c = go.GetComponent<Collider>();
				if (c == null || !c.isActiveAndEnabled) continue;
				float r = radius + Collider.Radius;
				Vector3 toCentre = go.transform.position - origin;
				if (toCentre.magnitude < r) continue;
				float along = Vector3.Dot(toCentre, dir);
				float miss2 = toCentre.magnitude * toCentre.magnitude - along * along;
				if (along < 0 || miss2 > r * r) continue;
				float d = along - (float)Math.Sqrt(r * r - miss2);
				if (d > maxDistance || d >= best) continue;
				best = d;
				hitInfo = new RaycastHit { collider = c, distance = d, point = origin + dir * (d + radius) };
			}
			return best != float.MaxValue;
		}
	}
}
