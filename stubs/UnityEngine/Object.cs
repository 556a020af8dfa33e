// Stand-in for the Unity engine: objects, components and the scene they live in. Not Unity's code;
// it keeps only the behaviour the game's scripts rely on (no rendering, physics or maths).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Only the bool conversion reads this, so == null stays false for a destroyed object,
		/// unlike Unity, whose == treats it as null.
		/// </summary>
		internal bool destroyed;
		/// <summary>
		/// A component has its own name here, null unless set, unlike Unity, where a component's
		/// name is its GameObject's.
		/// </summary>
		public string name { get; set; }

		/// <summary>False once destroyed, as Unity's null check.</summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and the copy keeps its name; Unity also takes
			// components and adds (Clone) to the name.
			GameObject copy = ((GameObject)original).Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (GameObject g in copy.Tree())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>())
					b.Join();
			return copy;
		}

		public static T FindObjectOfType<T>() where T : class
		{
			return GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			foreach (GameObject g in ((GameObject)target).Tree())
				g.kept = true;
		}

		/// <summary>
		/// Removal is immediate and a component argument throws, unlike Unity, which destroys after
		/// the frame's Update and removes just that component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			((GameObject)obj).Remove();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> All = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			All.Add(this);
		}

		public bool CompareTag(string t) { return tag == t; }

		/// <summary>
		/// Matches the name only; Unity also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) { return All.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }

		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return All.Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			(c as MonoBehaviour)?.Join();
			return c;
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T GetComponentInParent<T>() where T : class
		{
			return GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();
		}

		/// <summary>Deactivating stops the coroutines of its behaviours; OnEnable/OnDisable run where the state changes.</summary>
		public void SetActive(bool value)
		{
			List<GameObject> was = Tree().Where(g => g.activeInHierarchy).ToList();
			activeSelf = value;
			foreach (GameObject g in Tree().Where(g => g.activeInHierarchy != was.Contains(g)).ToList())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				{
					if (!value)
						b.routines.Clear();
					if (b.enabled)
						b.Send(value ? "OnEnable" : "OnDisable");
				}
		}

		/// <summary>Calls the method on every behaviour of this object, as the engine delivers OnTriggerEnter.</summary>
		public void SendMessage(string method, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				b.Send(method, value);
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Tree()));
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = (GameObject)MemberwiseClone();
			copy.components = components.Select(c => c.Copy(copy)).ToList();
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.parent = parent;
			copy.transform.children = transform.children.Select(c => c.gameObject.Clone(copy.transform).transform).ToList();
			All.Add(copy);
			return copy;
		}

		internal void Remove()
		{
			transform.parent?.children.Remove(transform);
			foreach (GameObject g in Tree().ToList())
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				All.Remove(g);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }

		internal virtual Component Copy(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	/// <summary>Positions only add up along the parents: no rotation or scale maths.</summary>
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation;
		public Transform parent { get; internal set; }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			if (worldPositionStays)
				position = world;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (gameObject.activeInHierarchy)
					(this as MonoBehaviour)?.Send(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal class Routine { public IEnumerator it; public float due; public int frame; }

		internal bool started;
		internal List<Routine> routines = new List<Routine>();
		List<(string method, float due)> invokes = new List<(string, float)>();

		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { it = routine };
			routines.Add(r);
			Step(r);
		}

		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Send(methodName)); }

		public void Invoke(string methodName, float time) { invokes.Add((methodName, Time.time + time)); }

		internal object Send(string method, object arg = null)
		{
			for (Type t = GetType(); t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == method)
						return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			return null;
		}

		internal void Join()
		{
			// Awake runs even on an inactive object here; Unity waits until the object is first
			// activated.
			Send("Awake");
			if (enabled && gameObject.activeInHierarchy)
				Send("OnEnable");
		}

		/// <summary>Runs the due Invoke calls and resumes the due coroutines; a WWW is waited for.</summary>
		internal void Tick()
		{
			foreach (var call in invokes.Where(i => i.due <= Time.time + 1e-4f).ToList())
			{
				invokes.Remove(call);
				Send(call.method);
			}
			foreach (Routine r in routines.ToList())
				if (this && routines.Contains(r) && EngineHost.frame > r.frame && Time.time + 1e-4f >= r.due)
				{
					(r.it.Current as WWW)?.Wait();
					Step(r);
				}
		}

		void Step(Routine r)
		{
			if (!r.it.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = EngineHost.frame;
			r.due = Time.time + ((r.it.Current as WaitForSeconds)?.seconds ?? 0);
		}

		internal override Component Copy(GameObject owner)
		{
			MonoBehaviour b = (MonoBehaviour)base.Copy(owner);
			b.started = false;
			b.routines = new List<Routine>();
			b.invokes = new List<(string, float)>();
			return b;
		}
	}
}
