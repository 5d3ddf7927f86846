// Stand-in for the Unity engine's object model (UnityEngine): game objects, components and the
// messages the engine sends them. Not Unity: a plain replacement written from the calls in src/, so
// the scripts can run without the engine. Nothing is drawn; there is no world space (a transform
// keeps only its local values). The frame loop is in EngineHost.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			EngineHost.destroyQueue.Add(obj);
		}

		/// <summary>A new, active copy of a game object, references inside it pointing at the copy.</summary>
		public static Object Instantiate(Object original)
		{
			// Only a game object can be copied here: a component passed in fails the cast and
			// throws, whereas Unity clones that component's game object and returns the matching
			// component of the copy.
			return EngineHost.Clone((GameObject)original);
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		/// <summary>A registered prefab or resource: kept outside the scene.</summary>
		internal bool asset;

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			Attach(transform);
			EngineHost.roots.Add(transform);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		internal bool activeInHierarchy
		{
			get
			{
				if (destroyed || !activeSelf)
				{
					return false;
				}
				return transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
			{
				return;
			}
			// Turning the object off only clears the flag and sends no OnDisable, unlike Unity,
			// which calls OnDisable on the enabled behaviours that stop running.
			activeSelf = value;
			if (value && activeInHierarchy)
			{
				EngineHost.Activate(this);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null)
				{
					AddComponent(required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			Attach(component);
			if (activeInHierarchy)
			{
				EngineHost.Wake(component);
			}
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		internal Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		/// <summary>This object's first, then its active children's, depth first.</summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>This object's own and those of its active children, depth first.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		private static void Collect<T>(GameObject obj, List<T> found) where T : Component
		{
			foreach (Component component in obj.components)
			{
				if (component is T)
				{
					found.Add((T)component);
				}
			}
			foreach (Transform child in obj.transform.children)
			{
				if (child.gameObject.activeSelf)
				{
					Collect(child.gameObject, found);
				}
			}
		}

		public void SendMessage(string methodName)
		{
			Send(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			Send(methodName, new object[] { value }, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Send(methodName, new object[] { value }, options);
		}

		private void Send(string methodName, object[] args, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				received |= EngineHost.Call(component, methodName, args);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>The first active object of that name in the scene.</summary>
		public static GameObject Find(string name)
		{
			foreach (Transform root in EngineHost.roots.ToArray())
			{
				Transform found = Find(root, name);
				if (found != null)
				{
					return found.gameObject;
				}
			}
			return null;
		}

		private static Transform Find(Transform transform, string name)
		{
			if (!transform.gameObject.activeInHierarchy)
			{
				return null;
			}
			if (transform.name == name)
			{
				return transform;
			}
			foreach (Transform child in transform.children)
			{
				Transform found = Find(child, name);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
		public Vector3 localEulerAngles { get; set; }

		/// <summary>With no world space, the same as the local rotation.</summary>
		public Quaternion rotation
		{
			get { return Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			// The new parent keeps the child's local position, scale and angles as they were,
			// unlike Unity, which by default changes them so that the world placement stays the
			// same.
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				else
				{
					EngineHost.roots.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				else if (!gameObject.asset)
				{
					EngineHost.roots.Add(this);
				}
			}
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		/// <summary>Turning it on again runs OnEnable again.</summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool wasEnabled = isEnabled;
				// Switching a behaviour off calls no OnDisable here, unlike Unity, which calls it
				// when an active, enabled behaviour is disabled.
				isEnabled = value;
				MonoBehaviour behaviour = this as MonoBehaviour;
				if (value && !wasEnabled && behaviour != null && behaviour.awoken && gameObject.activeInHierarchy)
				{
					EngineHost.Call(this, "OnEnable", null);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>Calls the named method of this component after the delay, in seconds.</summary>
		public void Invoke(string methodName, float time)
		{
			EngineHost.invokes.Add(new EngineHost.Invocation(this, methodName, Time.time + time));
		}
	}

	public class Collider : Behaviour
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
