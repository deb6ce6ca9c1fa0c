// Stand-in for the game engine's player loop: the scene, frames, messages, coroutines, time and
// input. Engine is the stand-in's own entry for the start and the tests; the rest is the engine's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static List<GameObject> objects = new List<GameObject>();
		public static bool loaded;
		public static bool quit;
		static List<Coroutine> coroutines = new List<Coroutine>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int frame;

		// Like loading another scene: the old scene's objects are destroyed, then time and input start over.
		public static void NewScene()
		{
			foreach (GameObject obj in objects.ToArray())
			{
				Destroy(obj);
			}
			coroutines.Clear();
			loaded = false;
			quit = false;
			frame = 0;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Input.mousePosition = Vector3.zero;
			Input.mouseDown = Input.mouseUp = false;
			Input.keyUp = KeyCode.None;
			AudioListener.volume = 1f;
			Random.random = new System.Random(0);
			Social.Reset();
		}

		public static void MakePrefab(GameObject prefab)
		{
			RemoveTree(prefab);
		}

		public static void Loaded()
		{
			loaded = true;
			foreach (GameObject obj in objects.ToArray())
			{
				if (obj.active && obj.inScene)
				{
					Send(obj, "OnEnable", null);
				}
			}
		}

		public static void Frame()
		{
			frame++;
			// deltaTime is a fixed 0.02 scaled by timeScale on every frame, unlike Unity, which
			// measures the real time since the last frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Running())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			}
			if (Time.timeScale > 0f)
			{
				foreach (MonoBehaviour behaviour in Running())
				{
					if (behaviour.started)
					{
						// FixedUpdate runs exactly once per frame here, unlike Unity, which may
						// run it zero or several times per frame to keep a fixed step.
						Call(behaviour, "FixedUpdate", null);
					}
				}
				Physics.Step(Time.deltaTime);
			}
			foreach (MonoBehaviour behaviour in Running())
			{
				if (behaviour.started)
				{
					Call(behaviour, "Update", null);
				}
			}
			foreach (Coroutine routine in coroutines.ToArray())
			{
				if (routine.owner.gameObject.destroyed)
				{
					coroutines.Remove(routine);
				}
				else if (routine.frame < frame && routine.Ready())
				{
					Step(routine);
				}
			}
			Input.mouseDown = Input.mouseUp = false;
			Input.keyUp = KeyCode.None;
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject obj in objects.ToArray())
			{
				foreach (Component component in obj.components.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && behaviour.enabled && obj.active && obj.inScene)
					{
						running.Add(behaviour);
					}
				}
			}
			return running;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine();
			coroutine.owner = owner;
			coroutine.routine = routine;
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine)
		{
			coroutine.frame = frame;
			bool running = false;
			try
			{
				running = coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
			if (!running)
			{
				coroutines.Remove(coroutine);
				return;
			}
			coroutine.waitFor = coroutine.routine.Current;
			WaitForSeconds wait = coroutine.waitFor as WaitForSeconds;
			if (wait != null)
			{
				coroutine.until = Time.time + wait.seconds;
			}
		}

		// Calls a message on every behaviour of the object; true when one of them has it.
		internal static bool Send(GameObject obj, string message, object value)
		{
			bool received = false;
			foreach (Component component in obj.components.ToArray())
			{
				if (component is MonoBehaviour && Call(component, message, value))
				{
					received = true;
				}
			}
			return received;
		}

		internal static bool Call(Component component, string message, object value)
		{
			MethodInfo method = Find(component.GetType(), message);
			if (method == null)
			{
				return false;
			}
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = new object[parameters.Length];
			if (parameters.Length == 1 && value != null)
			{
				Type type = parameters[0].ParameterType;
				args[0] = type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
			}
			try
			{
				method.Invoke(component, args);
			}
			catch (TargetInvocationException e)
			{
				// As in the engine, a script's exception is logged and the frame goes on.
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		static MethodInfo Find(Type type, string message)
		{
			string key = type.FullName + "." + message;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (method.Name == message && method.GetParameters().Length <= 1)
						{
							found = method;
							break;
						}
					}
				}
				methods[key] = found;
			}
			return found;
		}

		internal static void AddTree(GameObject obj)
		{
			obj.inScene = true;
			objects.Add(obj);
			foreach (Transform child in obj.transform.children)
			{
				AddTree(child.gameObject);
			}
			if (loaded && obj.active)
			{
				Send(obj, "OnEnable", null);
			}
		}

		static void RemoveTree(GameObject obj)
		{
			obj.inScene = false;
			objects.Remove(obj);
			foreach (Transform child in obj.transform.children)
			{
				RemoveTree(child.gameObject);
			}
		}

		internal static void Destroy(Object target)
		{
			Component component = target as Component;
			if (component != null)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject obj = (GameObject)target;
			if (obj == null || obj.destroyed)
			{
				return;
			}
			foreach (Transform child in obj.transform.children.ToArray())
			{
				Destroy(child.gameObject);
			}
			if (loaded && obj.inScene && obj.active)
			{
				Send(obj, "OnDisable", null);
			}
			// The object is destroyed at once, unlike Unity, which delays destroying it until
			// after the current Update loop.
			obj.destroyed = true;
			obj.transform.parent = null;
			RemoveTree(obj);
		}

		// Copies an object, its components and its children; copies records each original's copy.
		internal static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name, false);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.active = original.active;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components)
			{
				if (component is Transform)
				{
					continue;
				}
				Component clone = (Component)component.MemberwiseCopy();
				clone.gameObject = copy;
				MonoBehaviour behaviour = clone as MonoBehaviour;
				if (behaviour != null)
				{
					behaviour.started = false;
				}
				copy.components.Add(clone);
				copies[component] = clone;
			}
			if (parent != null)
			{
				copy.transform.parent = parent;
				copy.transform.localPosition = original.transform.localPosition;
				copy.transform.localRotation = original.transform.localRotation;
			}
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		// Points the copies' references to objects of the copied tree at their copies.
		internal static void Remap(Dictionary<Object, Object> copies)
		{
			foreach (Object copy in new List<Object>(copies.Values))
			{
				if (!(copy is Component) || copy is Transform)
				{
					continue;
				}
				for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = field.GetValue(copy) as Object;
						if (value != null && copies.ContainsKey(value))
						{
							field.SetValue(copy, copies[value]);
						}
					}
				}
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal float until;
		internal int frame;

		internal bool Ready()
		{
			if (waitFor is WaitForSeconds)
			{
				return Time.time >= until;
			}
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// A real HTTP GET; it completes before the coroutine that yields it goes on.
	public class WWW
	{
		static HttpClient client = new HttpClient() { Timeout = TimeSpan.FromSeconds(10) };

		public string text;
		public string error;

		public WWW(string url)
		{
			try
			{
				// The constructor blocks until the response or the 10 second timeout, unlike
				// Unity's WWW, which downloads in the background.
				HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
				text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode)
				{
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		None,
		Backspace,
		Return,
		Escape,
		Space,
		Menu
	}

	// The start sets these before a frame; Engine.Frame clears the one-frame ones after it.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static bool mouseUp;
		public static KeyCode keyUp;

		public static bool GetMouseButtonDown(int button)
		{
			// Only button 0 is ever reported, unlike Unity, which also reports the other mouse
			// buttons.
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return key != KeyCode.None && keyUp == key;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 800 by 480, unlike Unity, where Screen gives the actual display's
		/// size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}
}
