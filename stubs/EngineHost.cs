// The engine stand-in's own host API (not Unity's): what the start (example/) and the tests use to
// play the engine's part. It holds the scene, steps frames the way the engine runs them (Awake and
// OnEnable on activation, Start before a component's first Update, Update while enabled and active,
// then due Invokes, then Destroy and LoadLevel at the end of the frame), sends the application's
// pause and quit, keeps registered prefabs and resources, seeds Random and clears all of it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class Invocation
		{
			internal readonly MonoBehaviour target;
			internal readonly string methodName;
			internal readonly float time;

			internal Invocation(MonoBehaviour target, string methodName, float time)
			{
				this.target = target;
				this.methodName = methodName;
				this.time = time;
			}
		}

		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static string pendingLevel;

		/// <summary>What Debug.isDebugBuild answers.</summary>
		public static bool debugBuild;
		/// <summary>Every engine log line ("Log: ...", "Error: ...", "Warning: ...", "DrawLine: ...").</summary>
		public static readonly List<string> log = new List<string>();
		/// <summary>Where log lines are echoed as well, if set.</summary>
		public static TextWriter logWriter;

		/// <summary>An empty scene at time 0, with no resources, saved settings or notifications.</summary>
		public static void Reset(int seed)
		{
			roots.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			resources.Clear();
			pendingLevel = null;
			debugBuild = false;
			log.Clear();
			PlayerPrefs.values.Clear();
			NotificationServices.scheduled.Clear();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Random.generator = new System.Random(seed);
			Application.loadedLevelName = "";
		}

		/// <summary>Keeps a prefab (built inactive) or another asset for Resources.Load and Instantiate.</summary>
		public static void Register(string path, Object asset)
		{
			GameObject obj = asset as GameObject;
			if (obj != null)
			{
				obj.asset = true;
				roots.Remove(obj.transform);
			}
			resources[path] = asset;
		}

		/// <summary>The scene's top objects, in order.</summary>
		public static GameObject[] Roots()
		{
			return roots.ConvertAll(t => t.gameObject).ToArray();
		}

		public static Transform[] Children(Transform transform)
		{
			return transform.children.ToArray();
		}

		/// <summary>One frame of the given length, in seconds.</summary>
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour behaviour in live)
			{
				if (!behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in live)
			{
				if (behaviour.started && Runs(behaviour))
				{
					Call(behaviour, "Update", null);
				}
			}
			List<Invocation> due = invokes.FindAll(i => i.time <= Time.time);
			due.Sort((a, b) => a.time.CompareTo(b.time));
			foreach (Invocation invocation in due)
			{
				invokes.Remove(invocation);
				if (!invocation.target.destroyed)
				{
					Call(invocation.target, invocation.methodName, null);
				}
			}
			foreach (Object obj in destroyQueue.ToArray())
			{
				Remove(obj);
			}
			destroyQueue.Clear();
			if (pendingLevel != null)
			{
				foreach (Transform root in roots.ToArray())
				{
					Remove(root.gameObject);
				}
				invokes.Clear();
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
			}
		}

		/// <summary>OnApplicationPause(isPause) to every active component.</summary>
		public static void Pause(bool isPause)
		{
			foreach (MonoBehaviour behaviour in Live())
			{
				Call(behaviour, "OnApplicationPause", new object[] { isPause });
			}
		}

		/// <summary>OnApplicationQuit to every active component.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Live())
			{
				Call(behaviour, "OnApplicationQuit", null);
			}
		}

		internal static void Write(string kind, object message)
		{
			string line = kind + ": " + message;
			log.Add(line);
			if (logWriter != null)
			{
				logWriter.WriteLine(line);
			}
		}

		private static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour.isEnabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
		}

		private static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (Transform root in roots.ToArray())
			{
				if (root.gameObject.activeInHierarchy)
				{
					live.AddRange(root.gameObject.GetComponentsInChildren<MonoBehaviour>());
				}
			}
			return live;
		}

		/// <summary>Awake once, then OnEnable if enabled.</summary>
		internal static void Wake(Component component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour == null)
			{
				return;
			}
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake", null);
			}
			if (behaviour.isEnabled)
			{
				Call(behaviour, "OnEnable", null);
			}
		}

		internal static void Activate(GameObject obj)
		{
			foreach (Component component in obj.components.ToArray())
			{
				Wake(component);
			}
			foreach (Transform child in obj.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					Activate(child.gameObject);
				}
			}
		}

		/// <summary>Calls the named method, public or not, with no argument or the one given; false if there is none.</summary>
		internal static bool Call(Component target, string methodName, object[] args)
		{
			if (!(target is MonoBehaviour))
			{
				return false;
			}
			int argCount = args == null ? 0 : args.Length;
			MethodInfo fallback = null;
			for (Type type = target.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name != methodName)
					{
						continue;
					}
					int count = method.GetParameters().Length;
					if (count == argCount)
					{
						method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
						return true;
					}
					if (count == 0)
					{
						fallback = method;
					}
				}
			}
			if (fallback != null)
			{
				// A value sent to a method without parameters is dropped.
				fallback.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
				return true;
			}
			return false;
		}

		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, copies);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields((Component)pair.Key, (Component)pair.Value, copies);
				}
			}
			copy.SetActive(true);
			return copy;
		}

		private static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.SetActive(false);
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			foreach (Component component in original.components)
			{
				if (component is Transform)
				{
					continue;
				}
				Component componentCopy = (Component)Activator.CreateInstance(component.GetType(), true);
				if (component is Behaviour)
				{
					((Behaviour)componentCopy).isEnabled = ((Behaviour)component).isEnabled;
				}
				copy.Attach(componentCopy);
				copies[component] = componentCopy;
			}
			foreach (Transform child in original.transform.children)
			{
				GameObject childCopy = Copy(child.gameObject, copies);
				childCopy.transform.parent = copy.transform;
				childCopy.SetActive(child.gameObject.activeSelf);
			}
			return copy;
		}

		/// <summary>Every field the component's own classes declare; references into the original point at the copy.</summary>
		private static void CopyFields(Component original, Component copy, Dictionary<Object, Object> copies)
		{
			for (Type type = original.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					field.SetValue(copy, Remap(field.GetValue(original), copies));
				}
			}
		}

		private static object Remap(object value, Dictionary<Object, Object> copies)
		{
			Object obj = value as Object;
			Object copy;
			if (obj != null)
			{
				return copies.TryGetValue(obj, out copy) ? copy : obj;
			}
			Array array = value as Array;
			if (array != null && array.Rank == 1)
			{
				array = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
				{
					array.SetValue(Remap(array.GetValue(i), copies), i);
				}
				return array;
			}
			return value;
		}

		private static void Remove(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			GameObject gameObject = obj as GameObject;
			if (gameObject == null)
			{
				Component component = (Component)obj;
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			Transform transform = gameObject.transform;
			if (transform.parent != null)
			{
				transform.parent.children.Remove(transform);
			}
			else
			{
				roots.Remove(transform);
			}
			MarkDestroyed(gameObject);
		}

		private static void MarkDestroyed(GameObject obj)
		{
			obj.destroyed = true;
			foreach (Component component in obj.components)
			{
				component.destroyed = true;
			}
			foreach (Transform child in obj.transform.children)
			{
				MarkDestroyed(child.gameObject);
			}
		}
	}
}
