// Stand-in for the Unity engine: the members the plug-in uses, and the host's messages, frames and touches.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Empty here because this stub has no scenes, while Unity keeps the target alive across
		/// scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class GameObject : Object
	{
		private static readonly List<GameObject> all = new List<GameObject>();
		private readonly List<Component> components = new List<Component>();

		public GameObject()
		{
			all.Add(this);
			AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			component.Call("Awake");
			return component;
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Returns only this object's own components, unlike Unity, which also searches its child
		/// objects.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			return GetComponents<T>();
		}

		public static GameObject Find(string name)
		{
			return all.Find(go => go.name == name);
		}

		/// <summary>
		/// A message that no component handles is silently ignored, unlike Unity, whose default
		/// options log an error for a missing receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				component.Call(methodName, value);
			}
		}

		public static void RunFrame()
		{
			Component[] running = all.SelectMany(go => go.components).ToArray();
			foreach (MonoBehaviour behaviour in running.OfType<MonoBehaviour>())
			{
				behaviour.StepCoroutines();
			}
			foreach (Component component in running)
			{
				component.Call("LateUpdate");
			}
			Input.Hold();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } }

		internal object Call(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(this, args);
		}
	}

	public class Transform : Component
	{
	}

	public class MonoBehaviour : Component
	{
		private readonly List<KeyValuePair<string, IEnumerator>> coroutines = new List<KeyValuePair<string, IEnumerator>>();

		public void StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = (IEnumerator)Call(methodName, value);
			if (routine.MoveNext())
			{
				coroutines.Add(new KeyValuePair<string, IEnumerator>(methodName, routine));
			}
		}

		public void StopCoroutine(string methodName)
		{
			coroutines.RemoveAll(routine => routine.Key == methodName);
		}

		internal void StepCoroutines()
		{
			foreach (KeyValuePair<string, IEnumerator> routine in coroutines.ToArray())
			{
				if (!routine.Value.MoveNext())
				{
					coroutines.Remove(routine);
				}
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Time
	{
		private static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}

	public static class Input
	{
		private static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static void Hold(params Touch[] held)
		{
			touches = held;
		}
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase
	{
		Began,
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}
}
