// Stand-in for the Unity engine's running part (part of the UnityEngine stand-in): scenes, frames,
// messages, coroutines, input, time, the log and the player's saved settings. Engine holds what the
// host (example/) needs to play the engine's part; the rest is what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();

		private static readonly Dictionary<string, (int index, Action make)> scenes = new Dictionary<string, (int, Action)>();

		private static readonly List<string> log = new List<string>();

		private static readonly List<Routine> routines = new List<Routine>();

		internal static string pendingScene;

		private static int frame;

		/// <summary>
		/// The name of the loaded scene.
		/// </summary>
		public static string scene;

		public static bool quit;

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float until;
		}

		/// <summary>
		/// Forgets every object, scene, coroutine, input and log line, and rereads the saved settings.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			scenes.Clear();
			log.Clear();
			routines.Clear();
			pendingScene = null;
			scene = null;
			quit = false;
			frame = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Screen.showCursor = true;
			Input.down.Clear();
			Input.axes.Clear();
			Input.inputString = "";
			PlayerPrefs.prefs = null;
		}

		public static void Register(string name, int index, Action make)
		{
			scenes[name] = (index, make);
		}

		internal static bool HasScene(string name)
		{
			return scenes.ContainsKey(name);
		}

		/// <summary>
		/// The live objects, in the order they were made.
		/// </summary>
		public static IReadOnlyList<GameObject> Objects
		{
			get { return objects; }
		}

		public static void Log(string line)
		{
			log.Add(line);
		}

		/// <summary>
		/// The log lines written since the last call.
		/// </summary>
		public static List<string> TakeLog()
		{
			var lines = new List<string>(log);
			log.Clear();
			return lines;
		}

		/// <summary>
		/// A key or button that goes down in the next frame.
		/// </summary>
		public static void Press(string key)
		{
			Input.down.Add(key);
		}

		public static void Type(string text)
		{
			Input.inputString += text;
		}

		public static void SetAxis(string axis, float value)
		{
			Input.axes[axis] = value;
		}

		/// <summary>
		/// Hands an event such as OnMouseDown or OnCollisionEnter to every script of the object.
		/// </summary>
		public static void Call(GameObject target, string methodName, params object[] args)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToArray())
			{
				Invoke(script, methodName, args);
			}
		}

		internal static void Send(GameObject target, string methodName, object[] args)
		{
			if (!target.active)
			{
				return;
			}
			bool received = false;
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToArray())
			{
				received |= Invoke(script, methodName, args);
			}
			if (!received)
			{
				Log("error: SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Calls the script's method of that name, public or not, with the value where it takes one;
		/// an IEnumerator it returns runs as a coroutine, and what it throws goes to the log.
		/// </summary>
		private static bool Invoke(MonoBehaviour script, string methodName, object[] args)
		{
			MethodInfo method = script.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.Where(m => m.Name == methodName && m.GetParameters().Length <= args.Length)
				.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
			if (method == null)
			{
				return false;
			}
			try
			{
				ParameterInfo[] parameters = method.GetParameters();
				object[] values = new object[parameters.Length];
				for (int i = 0; i < values.Length; i++)
				{
					Type type = parameters[i].ParameterType;
					values[i] = args[i] == null || type.IsInstanceOfType(args[i]) ? args[i] : Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
				}
				if (method.Invoke(script, values) is IEnumerator steps)
				{
					StartCoroutine(script, steps);
				}
			}
			catch (Exception e)
			{
				LogError(e is TargetInvocationException ? e.InnerException : e);
			}
			return true;
		}

		private static void LogError(Exception e)
		{
			Log("error: " + e.GetType().Name + ": " + e.Message);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		/// <summary>
		/// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds until Time.time has
		/// moved on by its seconds.
		/// </summary>
		private static void Step(Routine routine)
		{
			bool more;
			try
			{
				more = routine.steps.MoveNext();
			}
			catch (Exception e)
			{
				LogError(e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(routine);
				return;
			}
			routine.frame = frame;
			routine.until = routine.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}

		private static MonoBehaviour[] Scripts()
		{
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		}

		private static void Each(MonoBehaviour[] scripts, string methodName, params object[] args)
		{
			foreach (MonoBehaviour script in scripts)
			{
				if (script && script.gameObject.active)
				{
					Invoke(script, methodName, args);
				}
			}
		}

		/// <summary>
		/// One frame of 1/64 s: Update on every active script, then the coroutines that are due, then
		/// LateUpdate; the frame's input is then cleared and a scene asked for is loaded.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Time.time = frame / 64f;
			Each(Scripts(), "Update");
			foreach (Routine routine in routines.ToArray())
			{
				if (!routine.owner)
				{
					routines.Remove(routine);
				}
				else if (routine.frame < frame && routine.until <= Time.time)
				{
					Step(routine);
				}
			}
			Each(Scripts(), "LateUpdate");
			Input.down.Clear();
			Input.inputString = "";
			for (int loads = 0; pendingScene != null && loads < 10; loads++)
			{
				Load();
			}
		}

		/// <summary>
		/// Destroys every object not kept, makes the scene, wakes its scripts (Awake, then Main, then
		/// Start, active or not) and tells every script the scene's index.
		/// </summary>
		private static void Load()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (!Kept(gameObject))
				{
					objects.Remove(gameObject);
					gameObject.destroyed = true;
					gameObject.components.ForEach(c => c.destroyed = true);
				}
			}
			int before = objects.Count;
			scene = name;
			scenes[name].make();
			MonoBehaviour[] made = objects.Skip(before).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach (string wake in new[] { "Awake", "Main", "Start" })
			{
				foreach (MonoBehaviour script in made)
				{
					Invoke(script, wake, new object[0]);
				}
			}
			foreach (MonoBehaviour script in Scripts())
			{
				Invoke(script, "OnLevelWasLoaded", new object[] { scenes[name].index });
			}
		}

		private static bool Kept(GameObject gameObject)
		{
			Transform parent = gameObject.transform.parent;
			return gameObject.keep || (parent && Kept(parent.gameObject));
		}
	}

	public static class Time
	{
		public static float time;

		public static float deltaTime = 1 / 64f;

		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static readonly HashSet<string> down = new HashSet<string>();

		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static string inputString = "";

		public static bool anyKeyDown
		{
			get { return down.Count > 0 || inputString != ""; }
		}

		public static bool GetKeyDown(string name)
		{
			return down.Contains(name);
		}

		public static bool GetButtonDown(string name)
		{
			return down.Contains(name);
		}

		public static float GetAxis(string name)
		{
			return axes.TryGetValue(name, out float value) ? value : 0;
		}
	}

	public static class Application
	{
		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			if (Engine.HasScene(name))
			{
				Engine.pendingScene = name;
			}
			else
			{
				Engine.Log("error: Level '" + name + "' could not be loaded");
			}
		}

		public static void OpenURL(string url)
		{
			Engine.Log("open URL: " + url);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Screen
	{
		public static bool showCursor = true;
	}

	/// <summary>
	/// Kept in a file, a line a key: PLAYERPREFS names it, else playerprefs.txt in the working folder.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs;

		private static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") is string path && path != "" ? path : "playerprefs.txt"; }
		}

		private static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					foreach (string line in File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0])
					{
						string[] parts = line.Split('\t', 3);
						prefs[parts[1]] = parts[0] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : parts[0] == "i" ? int.Parse(parts[2]) : parts[2];
					}
				}
				return prefs;
			}
		}

		private static void Set(string key, object value)
		{
			Prefs[key] = value;
			File.WriteAllLines(FilePath, prefs.Select(p => (p.Value is float ? "f" : p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		public static float GetFloat(string key)
		{
			return Prefs.TryGetValue(key, out object value) && value is float number ? number : 0;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Prefs.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		}

		public static string GetString(string key)
		{
			return Prefs.TryGetValue(key, out object value) && value is string text ? text : "";
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value);
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}
	}
}
