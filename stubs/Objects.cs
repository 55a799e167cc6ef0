// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and behaviours, with
// only the members that the game's scripts call. Written for this project; not Unity's code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		// A GameObject goes at the end of the frame, as the engine does; anything else at once.
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				Engine.doomed.Add(gameObject);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only GameObjects can be copied here; Unity also instantiates a component by copying
			// its GameObject.
			return Copy(original as GameObject) as T;
		}

		static GameObject Copy(GameObject original)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			copy.SetActive(original.activeSelf);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			// The first component is the Transform, copied above.
			foreach (Component c in original.components.Skip(1))
			{
				copy.Attach(c.Clone());
			}
			foreach (Transform child in original.transform)
			{
				Copy(child.gameObject).transform.Reparent(copy.transform);
			}
			return copy;
		}

		public static List<T> FindObjectsOfType<T>() where T : Component
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}
	}

	public sealed class GameObject : Object
	{
		static int made;
		internal readonly int id = ++made;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;

		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake is sent even on an inactive object, whereas Unity waits until the object is
			// activated.
			return (T)Attach(new T());
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			Engine.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			// The whole name is compared here, whereas Unity also accepts a path with slashes.
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.started = false;
			return copy;
		}
	}

	/// <summary>
	/// position is the world position: the parent's position plus the parent's world scale times
	/// localPosition. Rotation only turns <see cref="right"/>; a parent's rotation is left out.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		internal Transform parent { get; private set; }

		internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set { localPosition = parent == null ? value : Vector3.Divide(value - parent.position, parent.lossyScale); }
		}

		public Vector3 right
		{
			get
			{
				double angle = eulerAngles.y * System.Math.PI / 180;
				return new Vector3((float)System.Math.Cos(angle), 0, -(float)System.Math.Sin(angle));
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public int GetSiblingIndex()
		{
			return parent == null ? Engine.objects.FindAll(o => o.transform.parent == null).IndexOf(gameObject) : parent.children.IndexOf(this);
		}

		// Keeps the world position.
		public void SetParent(Transform newParent)
		{
			// Unlike Unity, this leaves localScale and eulerAngles as they are, so the world scale
			// changes under a scaled parent.
			Vector3 world = position;
			Reparent(newParent);
			position = world;
		}

		// Keeps the local position.
		internal void Reparent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}
}
