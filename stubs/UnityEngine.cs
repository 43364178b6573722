// Stand-in for the Unity engine, the host that the scripts run in. It is not the engine: it holds only
// the members that the scripts, the example host and the tests call, written from those calls. Host,
// its own part, runs the frames and records what they drew and what the scripts did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		Escape
	}

	[Serializable]
	public class Object
	{
		public string name;

		/// <summary>
		/// As in the engine, the object goes only at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Host.destroyed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		public virtual T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public virtual T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public virtual T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Collider : Component
	{
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// The method is found by its name when it is due: first after time seconds, then every
		/// repeatRate seconds.
		/// </summary>
		public virtual void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.repeats.Add(new Host.Repeat { behaviour = this, method = methodName, due = Host.time + time, rate = repeatRate });
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool loop;

		public AudioClip clip;

		public virtual void Play()
		{
			Host.events.Add("play " + clip.name + (loop ? ", looped" : string.Empty));
		}

		public virtual void Stop()
		{
			Host.events.Add("stop " + clip.name);
		}

		public virtual void PlayOneShot(AudioClip clip)
		{
			Host.events.Add("one shot " + clip.name);
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUIStyle
	{
		public string name;
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, width, height);
		}
	}

	/// <summary>
	/// Each call draws into this frame's record; a button is pressed when this frame's click lies
	/// inside it, and a field takes this frame's typed text.
	/// </summary>
	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image)
		{
			Host.Draw("texture", image.name, position, null);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Host.Draw("button", style.name, position, null);
			return Host.click && Host.clickX >= position.x && Host.clickX < position.x + position.width && Host.clickY >= position.y && Host.clickY < position.y + position.height;
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			text += Host.typed;
			Host.typed = string.Empty;
			Host.Draw("field", style.name, position, text);
			return text;
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Host.Draw("label", style.name, position, text);
		}
	}

	public static class Screen
	{
		public static int width = 1280;

		public static int height = 800;
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime
		{
			get
			{
				return Host.frameSeconds * timeScale;
			}
		}
	}

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key)
		{
			return Host.keyUp == key;
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static int Range(int minInclusive, int maxExclusive)
		{
			return random.Next(minInclusive, maxExclusive);
		}
	}

	/// <summary>
	/// Keeps the settings as key=value lines in a small file, read and written on each call, so that
	/// they last from one run to the next. path can be pointed at another file, as the tests do.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");

		public static int GetInt(string key)
		{
			int value;
			return int.TryParse(GetString(key, string.Empty), out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}

		private static Dictionary<string, string> Read()
		{
			return File.Exists(path) ? File.ReadLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
		}
	}

	public static class Application
	{
		/// <summary>
		/// The level is loaded at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Host.events.Add("load " + name);
			Host.level = name;
		}

		public static void Quit()
		{
			Host.events.Add("quit");
			Host.quit = true;
		}

		public static void OpenURL(string url)
		{
			Host.events.Add("open " + url);
		}
	}

	/// <summary>
	/// The stand-in's own part, not an engine member: the scene, the next frame's input, the frames
	/// themselves, and the record of what the last frame drew and of what happened since Clear.
	/// </summary>
	public static class Host
	{
		public class Repeat
		{
			public MonoBehaviour behaviour;

			public string method;

			public double due;

			public float rate;
		}

		public class Drawn
		{
			public string kind;

			public string name;

			public Rect rect;

			public string text;

			public override string ToString()
			{
				return kind + " " + name + " " + rect + (text == null ? string.Empty : ": " + text);
			}
		}

		public const float frameSeconds = 0.02f;

		public static double time;

		public static List<GameObject> scene = new List<GameObject>();

		public static List<Drawn> drawn = new List<Drawn>();

		public static List<string> events = new List<string>();

		/// <summary>
		/// Builds the scene of the level that a script loaded.
		/// </summary>
		public static Action<string> loadLevel;

		public static string level;

		public static bool quit;

		public static bool click;

		public static float clickX;

		public static float clickY;

		public static string typed = string.Empty;

		public static KeyCode keyUp;

		internal static List<Object> destroyed = new List<Object>();

		internal static List<Repeat> repeats = new List<Repeat>();

		public static void Clear()
		{
			scene.Clear();
			repeats.Clear();
			destroyed.Clear();
			drawn.Clear();
			events.Clear();
			time = 0;
			level = null;
			quit = false;
		}

		/// <summary>
		/// One frame: each behaviour's Start once, then Update, the due InvokeRepeating calls and
		/// OnGUI; time advances, the input is used up and the frame ends.
		/// </summary>
		public static void Frame()
		{
			List<MonoBehaviour> behaviours = scene.SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			behaviours.ForEach(behaviour => Send(behaviour, "Update"));
			foreach (Repeat repeat in repeats.Where(repeat => repeat.due <= time).ToList())
			{
				repeat.due += repeat.rate;
				if (!Send(repeat.behaviour, repeat.method))
				{
					throw new MissingMethodException(repeat.behaviour.GetType().Name, repeat.method);
				}
			}
			drawn.Clear();
			behaviours.ForEach(behaviour => Send(behaviour, "OnGUI"));
			time += Time.deltaTime;
			click = false;
			typed = string.Empty;
			keyUp = KeyCode.None;
			EndFrame();
		}

		/// <summary>
		/// What the physics sends when other enters the trigger of target.
		/// </summary>
		public static void Trigger(GameObject target, Collider other)
		{
			target.components.OfType<MonoBehaviour>().ToList().ForEach(behaviour => Send(behaviour, "OnTriggerEnter", other));
		}

		/// <summary>
		/// Destroyed objects leave the scene, and a loaded level replaces it.
		/// </summary>
		public static void EndFrame()
		{
			foreach (Object obj in destroyed)
			{
				events.Add("destroy " + obj.name);
				scene.Remove(obj as GameObject);
			}
			destroyed.Clear();
			if (level != null)
			{
				string name = level;
				level = null;
				scene.Clear();
				repeats.Clear();
				loadLevel(name);
			}
		}

		internal static void Draw(string kind, string name, Rect rect, string text)
		{
			drawn.Add(new Drawn { kind = kind, name = name, rect = rect, text = text });
		}

		private static bool Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
			return method != null;
		}
	}
}
