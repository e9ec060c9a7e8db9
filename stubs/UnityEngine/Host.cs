// The host's part of the Unity stand-in. This is not Unity API: it plays what the Unity player does
// around the scripts (running frames, resetting, input from the device, filling references as a
// saved scene would), for the example, the tests and anyone trying the game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Seconds of one frame before Time.timeScale.
		/// </summary>
		public static float frameLength = 1f / 60f;
		public static int frame;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		static readonly List<KeyValuePair<double, Action>> timers = new List<KeyValuePair<double, Action>>();
		static KeyCode nextKey;

		/// <summary>
		/// Forgets every object, time, input and scene request, and reads PlayerPrefs from their
		/// file again, as a fresh start of the program.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			behaviours.Clear();
			timers.Clear();
			frame = 0;
			nextKey = KeyCode.None;
			Input.pressed = KeyCode.None;
			Input.touches = new Touch[0];
			Time.Reset();
			Application.loadedLevelName = "";
			Application.lastOpenedURL = null;
			PlayerPrefs.Reload();
		}

		/// <summary>
		/// Runs one frame: Start for new components, Update, coroutines, then delayed destroys.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Input.pressed = nextKey;
			nextKey = KeyCode.None;
			Time.scaledTime += Time.deltaTime;

			Behaviour[] all = behaviours.ToArray();
			foreach (Behaviour b in all)
			{
				if (!b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					b.Call("Start");
				}
			}
			foreach (Behaviour b in all)
			{
				if (b.isActiveAndEnabled)
				{
					if (!b.started) { b.started = true; b.Call("Start"); }
					b.Call("Update");
				}
			}
			foreach (Behaviour b in behaviours.ToArray())
			{
				MonoBehaviour m = b as MonoBehaviour;
				if (m == null || m.destroyed || m.routines.Count == 0) continue;
				foreach (Coroutine c in m.routines.ToArray())
				{
					if (m.routines.Contains(c) && c.Ready) c.Step();
				}
				m.routines.RemoveAll(c => c.done);
			}
			behaviours.RemoveAll(b => b.destroyed);
			foreach (KeyValuePair<double, Action> t in timers.ToArray())
			{
				if (Time.scaledTime + 1e-5 >= t.Key)
				{
					timers.Remove(t);
					t.Value();
				}
			}
			Input.pressed = KeyCode.None;
		}

		/// <summary>
		/// Runs frames for this many seconds of real (unscaled) time.
		/// </summary>
		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds / frameLength - 1e-4);
			for (int i = 0; i < n; i++) Frame();
		}

		/// <summary>
		/// The key is down during the next frame.
		/// </summary>
		public static void PressKey(KeyCode key) { nextKey = key; }

		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

		internal static void Later(float seconds, Action action)
		{
			timers.Add(new KeyValuePair<double, Action>(Time.scaledTime + seconds, action));
		}

		/// <summary>
		/// An object outside the scene, as a prefab asset is: it never updates, and
		/// Object.Instantiate puts active copies of it into the scene.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.isPrefab = true;
			return go;
		}

		/// <summary>
		/// Fills the component's unassigned references as a saved scene would: each null public
		/// field or null array slot whose type is a GameObject, a Component or an asset gets a new one
		/// named after its field, under the component's object; a null array first gets ten slots.
		/// Returns the component.
		/// </summary>
		public static T Fill<T>(T component) where T : Component
		{
			foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type type = f.FieldType;
				if (type.IsArray && Fillable(type.GetElementType()))
				{
					Array array = (Array)f.GetValue(component);
					if (array == null)
					{
						array = Array.CreateInstance(type.GetElementType(), 10);
						f.SetValue(component, array);
					}
					for (int i = 0; i < array.Length; i++)
					{
						if (array.GetValue(i) == null) array.SetValue(Make(type.GetElementType(), f.Name + i, component), i);
					}
				}
				else if (Fillable(type) && (Object)f.GetValue(component) == null)
				{
					f.SetValue(component, Make(type, f.Name, component));
				}
			}
			return component;
		}

		static bool Fillable(Type type)
		{
			return type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)
				|| type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(AnimationClip);
		}

		static Object Make(Type type, string name, Component owner)
		{
			if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
			{
				Object asset = (Object)Activator.CreateInstance(type);
				asset.name = name;
				return asset;
			}
			GameObject go = new GameObject(name);
			go.transform.parent = owner.transform;
			if (type == typeof(GameObject)) return go;
			return go.AddComponent(type == typeof(Component) || type == typeof(Behaviour) ? typeof(MonoBehaviour) : type);
		}
	}
}
