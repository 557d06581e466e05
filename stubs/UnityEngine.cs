// A plain stand-in for the Unity engine, which can't be had here: only the members that src/ and the
// start in player/ call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute
	{
	}

	public class CreateAssetMenuAttribute : Attribute
	{
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Clones the object's hierarchy, copying public and [SerializeField] fields; references into it
		/// point at the clones.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
			GameObject clone = original.CloneHierarchy(clones);

			foreach (KeyValuePair<Object, Object> pair in clones)
			{
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(field => field.IsPublic || field.IsDefined(typeof(SerializeField))))
				{
					object value = field.GetValue(pair.Key);
					field.SetValue(pair.Value, value is Object reference && clones.TryGetValue(reference, out Object cloned) ? cloned : value);
				}
			}

			clone.transform.SetParent(parent);
			clone.WakeIfActive();
			return clone;
		}

		public static T[] FindObjectsOfType<T>()
		{
			return GameObject.sceneObjects.Where(sceneObject => sceneObject.activeInHierarchy).SelectMany(sceneObject => sceneObject.components).OfType<T>().ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake;
		internal bool started;

		internal void Call(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class ScriptableObject : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			sceneObjects.Add(this);
		}

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Components added while a scene is built wake once it has loaded.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			// Unlike Unity, which calls Awake as soon as a script is added to an active object,
			// this stub calls nothing here. Awake waits until a scene load, SetActive or
			// Instantiate reaches the object.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			WakeIfActive();
		}

		internal void WakeIfActive()
		{
			if (!activeInHierarchy)
			{
				return;
			}

			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(behaviour => !behaviour.awake).ToArray())
			{
				behaviour.awake = true;
				behaviour.Call("Awake");
			}

			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.WakeIfActive();
			}
		}

		internal GameObject CloneHierarchy(Dictionary<Object, Object> clones)
		{
			GameObject clone = new GameObject(name) { activeSelf = activeSelf };
			clones[this] = clone;
			clones[transform] = clone.transform;

			foreach (Component component in components)
			{
				Component copy = (Component)Activator.CreateInstance(component.GetType());
				copy.gameObject = clone;
				clone.components.Add(copy);
				clones[component] = copy;
			}

			foreach (Transform child in transform.children)
			{
				child.gameObject.CloneHierarchy(clones).transform.SetParent(clone.transform);
			}

			return clone;
		}
	}

	/// <summary>
	/// A frame: a pending scene load, Start on scripts not yet started, then Update.
	/// </summary>
	public static class PlayerLoop
	{
		public static void RunFrame()
		{
			SceneManagement.SceneManager.LoadPendingScene();

			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(behaviour => !behaviour.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}

			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(behaviour => behaviour.started))
			{
				behaviour.Call("Update");
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>
	/// Ints kept by key, read from and saved to a file of key=value lines.
	/// </summary>
	public static class PlayerPrefs
	{
		private static string filePath;
		private static Dictionary<string, int> values;

		static PlayerPrefs()
		{
			// Unlike Unity, prefs live in this text file rather than in Unity's per-platform
			// store. They reach disk only through Save, whereas Unity also writes them when the
			// application quits.
			Load("PlayerPrefs.txt");
		}

		public static void Load(string path)
		{
			filePath = path;
			values = File.Exists(path) ? File.ReadAllLines(path).ToDictionary(line => line.Substring(0, line.LastIndexOf('=')), line => int.Parse(line.Substring(line.LastIndexOf('=') + 1))) : new Dictionary<string, int>();
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static int GetInt(string key)
		{
			values.TryGetValue(key, out int value);
			return value;
		}

		public static void Save()
		{
			File.WriteAllLines(filePath, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool fullScreen = true;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The size changes at once here, whereas Unity applies a resolution change only when
			// the current frame ends.
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		/// <summary>
		/// The scenes in build order, each with the code that makes its objects.
		/// </summary>
		public static readonly List<(string name, Action build)> scenesInBuildSettings = new List<(string name, Action build)>();
		private static Scene activeScene;
		private static int pendingBuildIndex = -1;

		public static bool isLoadPending => pendingBuildIndex >= 0;

		public static Scene GetActiveScene()
		{
			return activeScene;
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			pendingBuildIndex = sceneBuildIndex;
		}

		public static void LoadScene(string sceneName)
		{
			// A name that is not in the list gives -1, so nothing loads and nothing is logged.
			// Unity logs an error for a scene that is not in the build settings.
			pendingBuildIndex = scenesInBuildSettings.FindIndex(scene => scene.name == sceneName);
		}

		internal static void LoadPendingScene()
		{
			if (pendingBuildIndex < 0)
			{
				return;
			}

			activeScene = new Scene { name = scenesInBuildSettings[pendingBuildIndex].name, buildIndex = pendingBuildIndex };
			pendingBuildIndex = -1;
			// The old scene's objects are only dropped from the list. Unlike Unity, no OnDestroy
			// is called on their scripts.
			GameObject.sceneObjects.Clear();
			scenesInBuildSettings[activeScene.buildIndex].build();

			foreach (GameObject sceneObject in GameObject.sceneObjects.Where(sceneObject => sceneObject.transform.parent == null).ToArray())
			{
				sceneObject.WakeIfActive();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			private Action listeners;

			public void AddListener(Action call)
			{
				listeners += call;
			}

			public void Invoke()
			{
				listeners?.Invoke();
			}
		}
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.EventSystems
{
}

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.Component
	{
		public string text;
	}
}
