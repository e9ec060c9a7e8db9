// Stand-in for Unity: objects, components and their life cycle (Awake, OnEnable, Start, Update,
// OnDisable, OnDestroy, called by name as Unity does). Not Unity's own code; the host's part is in
// Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject;
			// Unity also accepts a Component here, clones its GameObject and returns the copy's
			// component; this stub accepts only GameObjects and throws for anything else.
			if (go == null) throw new ArgumentException("only GameObjects are instantiated here");
			GameObject copy = go.Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Activate(true);
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		/// <summary>
		/// Destroys at once, or after t seconds of scaled time.
		/// </summary>
		public static void Destroy(Object obj, float t)
		{
			if (!obj) return;
			if (t > 0) { Host.Later(t, delegate { Destroy(obj); }); return; }
			// Unity delays the actual destruction until after the current Update loop. With no
			// delay, this stub destroys at once and runs OnDisable and OnDestroy before Destroy
			// returns.
			GameObject go = obj as GameObject;
			if (go != null) { go.DestroyObject(); return; }
			Component c = obj as Component;
			if (c != null && c.gameObject != null) c.gameObject.RemoveComponent(c);
			else obj.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefab;
		bool active = true;
		readonly RectTransform rect;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			rect = new RectTransform();
			rect.Attach(this);
			components.Add(rect);
			Host.objects.Add(this);
		}

		public Transform transform { get { return rect; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && !isPrefab && active && (rect.parent == null || rect.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool before = activeInHierarchy;
			active = value;
			if (before != activeInHierarchy) Activate(value);
		}

		/// <summary>
		/// Runs Awake and OnEnable, or OnDisable, through the objects whose activity just changed.
		/// </summary>
		internal void Activate(bool value)
		{
			if (value && !activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				if (value) c.Wake();
				else c.Sleep();
			}
			foreach (Transform child in rect.children.ToArray())
			{
				if (child.gameObject.activeSelf) child.gameObject.Activate(value);
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return rect;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			if (activeInHierarchy) c.Wake();
			return c;
		}

		internal void RemoveComponent(Component c)
		{
			if (activeInHierarchy) c.Sleep();
			components.Remove(c);
			c.Call("OnDestroy");
			c.destroyed = true;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				if (c is T) return c as T;
			}
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = rect; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return null;
		}

		/// <summary>
		/// Unity's GetComponentsInChildren(Type) skips inactive objects by default; this stub
		/// collects from every child, whether active or not.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(type, found);
			return found.ToArray();
		}

		void Collect(Type type, List<Component> found)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c)) found.Add(c);
			}
			foreach (Transform child in rect.children) child.gameObject.Collect(type, found);
		}

		/// <summary>
		/// Calls the named method on every component of this object that has one. As in Unity, an
		/// exception in one receiver is logged and the others still get the message.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			// A missing receiver is silently ignored here, whereas Unity's default RequireReceiver
			// option logs an error when no component has the method.
			foreach (Component c in components.ToArray())
			{
				try
				{
					c.Call(methodName, value);
				}
				catch (Exception e)
				{
					Debug.Log(e);
				}
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects)
			{
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		internal GameObject Clone(Transform parent)
		{
			// Unity appends (Clone) even to a name that already ends with it; this stub adds it
			// only once, and never to copied children.
			GameObject copy = new GameObject(name.EndsWith("(Clone)") || parent != null ? name : name + "(Clone)");
			copy.tag = tag;
			copy.layer = layer;
			copy.active = active;
			copy.rect.parent = parent;
			copy.rect.localPosition = rect.localPosition;
			copy.rect.localRotation = rect.localRotation;
			copy.rect.localScale = rect.localScale;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component cc = c.Copy();
				cc.Attach(copy);
				copy.components.Add(cc);
			}
			foreach (Transform child in rect.children) child.gameObject.Clone(copy.rect);
			return copy;
		}

		internal void DestroyObject()
		{
			if (destroyed) return;
			foreach (Transform child in rect.children.ToArray()) child.gameObject.DestroyObject();
			if (activeInHierarchy)
			{
				foreach (Component c in components.ToArray()) c.Sleep();
			}
			foreach (Component c in components.ToArray())
			{
				c.Call("OnDestroy");
				c.destroyed = true;
			}
			rect.parent = null;
			destroyed = true;
			Host.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		GameObject owner;
		internal bool awake;

		internal void Attach(GameObject go) { owner = go; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner == null ? null : owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner == null ? base.name : owner.name; } set { if (owner == null) base.name = value; else owner.name = value; } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public T GetComponentInParent<T>() where T : class { return owner.GetComponentInParent<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		internal virtual void Wake() { }
		internal virtual void Sleep() { }

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.awake = false;
			c.Reset();
			return c;
		}

		internal virtual void Reset() { }

		/// <summary>
		/// Calls a method of this component by name, private ones too, as Unity calls its messages.
		/// </summary>
		internal object Call(string method, params object[] args)
		{
			foreach (MethodInfo m in Methods(GetType(), method))
			{
				int n = m.GetParameters().Length;
				if (n != 0 && n != args.Length) continue;
				try
				{
					return m.Invoke(this, n == 0 ? null : args);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
			return null;
		}

		static readonly Dictionary<string, List<MethodInfo>> methods = new Dictionary<string, List<MethodInfo>>();

		static List<MethodInfo> Methods(Type type, string method)
		{
			string key = type.FullName + "." + method;
			List<MethodInfo> found;
			if (methods.TryGetValue(key, out found)) return found;
			found = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == method) found.Add(m);
				}
			}
			methods[key] = found;
			return found;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awake && gameObject.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && !destroyed && gameObject != null && gameObject.activeInHierarchy; } }

		internal override void Wake()
		{
			if (!awake)
			{
				awake = true;
				Host.behaviours.Add(this);
				Call("Awake");
			}
			if (isEnabled) Call("OnEnable");
		}

		internal override void Sleep()
		{
			if (awake && isEnabled) Call("OnDisable");
		}

		internal override void Reset() { started = false; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> routines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine);
			routines.Add(c);
			c.Step();
			return c;
		}

		public void StopAllCoroutines() { routines.Clear(); }

		internal override void Sleep()
		{
			base.Sleep();
			StopAllCoroutines();
		}

		internal override void Reset()
		{
			base.Reset();
			routines = new List<Coroutine>();
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// A running routine: it resumes each frame after Update, once its wait in scaled time is over.
	/// </summary>
	public class Coroutine : YieldInstruction
	{
		readonly IEnumerator routine;
		double resumeAt;
		internal bool done;

		internal Coroutine(IEnumerator routine) { this.routine = routine; }

		int resumeFrame;

		internal bool Ready { get { return Host.frame >= resumeFrame && Time.scaledTime + 1e-5 >= resumeAt; } }

		internal void Step()
		{
			if (!routine.MoveNext()) { done = true; return; }
			// Only WaitForSeconds delays by time here. Any other yielded value, including a
			// Coroutine that Unity would wait on until it finishes, resumes on the next frame.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = wait != null ? Time.scaledTime + wait.seconds : Time.scaledTime;
			resumeFrame = Host.frame + 1;
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute() { }
		public SpaceAttribute(float height) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
