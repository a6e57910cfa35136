// Stand-in for the Unity engine, not Unity itself: the scene objects, components and the smallest
// frame loop that the scripts in src/ call, written for this project so that they run without it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj) { Engine.destroyed.Add((GameObject)obj); }

		public override string ToString() { return name; }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour { }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				Engine.Call(component, methodName, value);
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray(); }
	}

	public class Transform : Component
	{
		private Transform _parent;
		private readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return _parent; }
			set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
		}

		public Transform FindChild(string name) { return children.FirstOrDefault(t => t.gameObject.name == name); }
		public Transform GetChild(int index) { return children[index]; }
	}

	/// <summary>
	/// The engine's loop: a frame wakes and starts new components, then calls Update and FixedUpdate on
	/// every enabled one of every active object, found by name as Unity does, and removes destroyed objects.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.NextFrame();
			List<Behaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Behaviour>().ToList();
			foreach (Behaviour b in live.Where(b => !b.awoken))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (Behaviour b in live.Where(b => b.enabled && !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (string message in new[] { "Update", "FixedUpdate" })
				foreach (Behaviour b in live)
					if (b.enabled && b.started && b.gameObject.activeInHierarchy)
						Call(b, message);
			Remove(o => destroyed.Any(d => IsUnder(o.transform, d.transform)));
			destroyed.Clear();
		}

		/// <summary>Unloads the scene, as a level load does.</summary>
		public static void Clear() { Remove(o => true); }

		private static void Remove(Func<GameObject, bool> which)
		{
			foreach (GameObject o in objects.Where(which).ToList())
			{
				objects.Remove(o);
				o.SendMessage("OnDestroy");
			}
		}

		private static bool IsUnder(Transform t, Transform root)
		{
			for (; t != null; t = t.parent)
				if (t == root) return true;
			return false;
		}

		/// <summary>Calls the named method, public or not, if the object has it; an exception in it is
		/// printed and the frame goes on, as in Unity's console.</summary>
		public static bool Call(object target, string method, params object[] args)
		{
			(Type, string) key = (target.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Console.WriteLine($"{e.InnerException.GetType().Name} in {key.Item1.Name}.{method}: {e.InnerException.Message}"); }
			return true;
		}
	}
}
