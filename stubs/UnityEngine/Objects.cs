// Stand-in for the game engine's object model (UnityEngine, 3.x-era API): objects, components and
// transforms, with messages called by reflection as the engine calls them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, which follows the name with the type in brackets, ToString here gives the bare
	/// name.
	/// </summary>
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal Object MemberwiseCopy()
		{
			return (Object)MemberwiseClone();
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Engine.Copy(source, null, copies);
			Engine.Remap(copies);
			Engine.AddTree(copy);
			return original is GameObject ? copy : copies[original];
		}

		public static void DestroyObject(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		internal bool destroyed;
		Transform ownTransform;
		bool isActive = true;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool addToScene)
		{
			this.name = name;
			ownTransform = AddComponent<Transform>();
			if (addToScene)
			{
				Engine.AddTree(this);
			}
		}

		public Transform transform { get { return ownTransform; } }

		public GameObject gameObject { get { return this; } }

		public bool active
		{
			get { return isActive; }
			set
			{
				if (isActive == value)
				{
					return;
				}
				isActive = value;
				if (Engine.loaded && inScene)
				{
					Engine.Send(this, value ? "OnEnable" : "OnDisable", null);
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (Engine.loaded && inScene && isActive)
			{
				Engine.Call(component, "OnEnable", null);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		/// <summary>
		/// Only a plain name is matched against active objects; a path with slashes, which Unity
		/// resolves through the hierarchy, finds nothing here.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.isActive && o.name == name);
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Send(this, methodName, value))
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}

		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string name)
		{
			return children.Find(c => c.name == name);
		}

		/// <summary>
		/// Only direct children are searched by exact name; Unity also resolves paths such as "a/b"
		/// through grandchildren.
		/// </summary>
		public Transform Find(string name)
		{
			return FindChild(name);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}
	}
}
