// Stand-in for the Unity engine: objects, the scene's game objects, components and transforms.
// Unity itself can't run here; this keeps only what the game's scripts and the host use.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal bool survivesLoad;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return o is not null && !o.destroyed;
		}

		/// <summary>
		/// Destroy takes effect at once here, while Unity defers it to the end of the current
		/// frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject go) {
				go.transform.parent = null;
				foreach (GameObject each in go.Family().ToList()) {
					each.destroyed = true;
					each.components.ForEach(c => c.destroyed = true);
					Engine.objects.Remove(each);
				}
			} else if (o is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		public static void DontDestroyOnLoad(Object o)
		{
			o.survivesLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// A component added here gets its Awake only on the next Engine.Tick, while Unity runs
		/// Awake inside AddComponent when the object is active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public bool CompareTag(string value)
		{
			return tag == value;
		}

		// Calls the method on every component of this object, private or not, as Unity does for
		// triggers, collisions and animation events.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToList()) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null)
					m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		internal IEnumerable<GameObject> Family()
		{
			return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Family()));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	// Positions and angles are kept as set, with no parent offsets: the scripts only move whole
	// objects. Euler angles are reported within 0..360, as Unity reports them.
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		private Vector3 angles;
		public Vector3 position;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Only a direct child with that exact name is found; Unity's Transform.Find also takes a
		/// slash-separated path.
		/// </summary>
		public Transform Find(string name)
		{
			return children.FirstOrDefault(t => t.name == name);
		}

		public Vector3 localEulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Vector3 eulerAngles
		{
			get { return localEulerAngles; }
			set { localEulerAngles = value; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(angles); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public void Rotate(Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler(eulers);
		}

		static float Wrap(float angle)
		{
			return (angle % 360f + 360f) % 360f;
		}
	}
}
