// Stand-in for the Unity engine (not rebuilt): objects, components and the one scene of live objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// The scene: every GameObject made or instantiated, until it is destroyed. Bundle assets
		// are kept out of it.
		internal static List<GameObject> s_Live = new List<GameObject>();

		public virtual string name { get; set; }

		/// <summary>
		/// Copies a GameObject with its children and the public fields of its components; a field
		/// that points into the copied tree points into the copy.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Dictionary<object, object> copies = new Dictionary<object, object>();
			GameObject copy = Copy((GameObject)original, null, copies);
			foreach (KeyValuePair<object, object> pair in copies)
			{
				if (!(pair.Key is Component))
					continue;
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					object value = field.GetValue(pair.Key);
					if (value != null && copies.ContainsKey(value))
						value = copies[value];
					field.SetValue(pair.Value, value);
				}
			}
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.layer = original.layer;
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.parent = parent;
			copies[original] = copy;
			foreach (Component c in original.components)
			{
				copies[c] = c is Transform ? copy.transform : copy.Attach((Component)Activator.CreateInstance(c.GetType()));
			}
			for (int i = 0; i < original.transform.GetChildCount(); ++i)
				Copy(original.transform.GetChild(i).gameObject, copy.transform, copies);
			return copy;
		}

		public static void DestroyImmediate(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null)
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			go.transform.parent = null;
			Unlist(go);
		}

		internal static void Unlist(GameObject go)
		{
			s_Live.Remove(go);
			foreach (Transform child in go.transform.children)
				Unlist(child.gameObject);
		}

		// There is one scene and it is never unloaded.
		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>
		/// The active live GameObjects and components of the type.
		/// </summary>
		public static Object[] FindSceneObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in s_Live)
			{
				if (!go.active)
					continue;
				if (type.IsInstanceOfType(go))
					found.Add(go);
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c))
						found.Add(c);
				}
			}
			return found.ToArray();
		}

		// Finds a class by its full name in the loaded assemblies.
		internal static Type FindType(string fullName)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(fullName);
				if (type != null)
					return type;
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public int layer;
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			s_Live.Add(this);
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type));
			c.Added();
			return c;
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)(object)c;
			}
			return default(T);
		}

		/// <summary>
		/// Its own components first, then those of its children, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T)
					found.Add((T)(object)c);
			}
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		// Called when AddComponent puts it on a GameObject.
		internal virtual void Added()
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started = false;

		/// <summary>
		/// Runs the routine to its first yield now, then one step each frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			EngineLoop.StartCoroutine(this, routine);
		}
	}

	/// <summary>
	/// Position only: rotation and scale are kept but do not move children.
	/// </summary>
	public class Transform : Component
	{
		private Transform parent_ = null;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parent_; }
			set
			{
				if (parent_ != null)
					parent_.children.Remove(this);
				parent_ = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position { get { return parent_ == null ? localPosition : parent_.position + localPosition; } }

		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int index) { return children[index]; }
	}

	/// <summary>
	/// Nothing is drawn; bounds are in world space and set by whoever makes the mesh.
	/// </summary>
	public class Renderer : Component
	{
		public Bounds bounds;
	}

	public class BoxCollider : Component
	{
		public Vector3 size;
		public Vector3 center;

		// As in the engine, a new collider fits its object's renderer, in local space.
		internal override void Added()
		{
			Renderer renderer = GetComponent<Renderer>();
			if (renderer == null)
				return;
			size = renderer.bounds.size;
			center = renderer.bounds.center - transform.position;
		}
	}

	public class Camera : Behaviour
	{
	}
}
