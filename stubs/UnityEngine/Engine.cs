// Stand-in for the Unity engine (not Unity's code): time, input, scenes, logging, and Host, the part
// Unity's player plays around the scripts: the frame loop, message calls, input and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { Return = 13, Escape = 27, A = 97, D = 100, Q = 113, S = 115, W = 119 }

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; } = 0.02f;
		public static float fixedDeltaTime => 0.02f;
		public static float time => (float)Host.clock;
		public static float timeSinceLevelLoad => (float)Host.levelClock;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKey(KeyCode key) => Host.held.Contains(key) || Host.down.Contains(key);
		public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && Host.click;
	}

	public static class Screen
	{
		public static int width => 1000;
		public static int height => 600;
	}

	public static class Application
	{
		// The build list of scenes, from ProjectSettings.
		static readonly string[] scenes = Host.Settings("Scenes.txt");
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => scenes[loadedLevel];

		public static void LoadLevel(string name)
		{
			int index = Array.FindIndex(scenes, s => string.Equals(s, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0)
				Console.Error.WriteLine("Scene '" + name + "' is not in the build list; nothing is loaded");
			else
				LoadLevel(index);
		}

		// Destroys every object not kept with DontDestroyOnLoad; the host then builds the new scene.
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= scenes.Length)
			{
				Console.Error.WriteLine("Scene " + index + " is not in the build list; nothing is loaded");
				return;
			}
			foreach (GameObject go in Host.scene.Where(go => !go.kept).ToArray())
				Host.Remove(go);
			loadedLevel = index;
			Host.levelClock = 0;
			Host.sceneLoaded?.Invoke(index);
		}

		public static void Quit() => Host.quit = true;
	}

	public struct LayerMask
	{
		static readonly string[] layers = Host.Settings("Layers.txt");
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
		public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject>(), doomed = new List<GameObject>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, long frame, decimal at)> routines = new();
		internal static decimal clock, levelClock;
		internal static bool click;
		internal static string button;
		static long frame;

		/// <summary>What the last OnGUI pass drew: GUILayout labels and buttons, and GUI textures with their tint.</summary>
		public static readonly List<string> drawn = new List<string>();
		public static readonly List<(Rect rect, Color color)> textures = new List<(Rect, Color)>();
		/// <summary>Set once the game asked to quit.</summary>
		public static bool quit;
		/// <summary>Called after a scene loads, with its build index, for the host to build its objects.</summary>
		public static Action<int> sceneLoaded;

		/// <summary>An empty scene 0 at time 0, as the player starts.</summary>
		public static void Reset()
		{
			scene.ToList().ForEach(Remove);
			doomed.Clear(); routines.Clear(); held.Clear(); down.Clear();
			clock = levelClock = 0;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			quit = click = false;
			button = null;
			Input.mousePosition = default;
			sceneLoaded = null;
		}

		/// <summary>Holds a key down until it is let go (GetKeyDown is true in its first frame), or lets it go.</summary>
		public static void Hold(KeyCode key, bool hold = true)
		{
			if (!hold) held.Remove(key);
			else if (held.Add(key)) down.Add(key);
		}

		/// <summary>Presses a key for one frame.</summary>
		public static void Press(KeyCode key) => down.Add(key);

		/// <summary>Moves the mouse to a screen position and clicks the left button for one frame.</summary>
		public static void Click(Vector3 screenPosition)
		{
			Input.mousePosition = screenPosition;
			click = true;
		}

		/// <summary>Clicks the GUI button with this text in the next OnGUI pass.</summary>
		public static void ClickButton(string text) => button = text;

		/// <summary>Keeps an object out of the frame loop, as a prefab asset is.</summary>
		public static void Prefab(GameObject go) => scene.Remove(go);

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				frame++;
				foreach (MonoBehaviour b in Scripts(false))
				{
					b.started = true;
					Call(b, "Start", null);
				}
				if (Time.timeScale > 0)
				{
					Time.deltaTime = Time.fixedDeltaTime;
					foreach (MonoBehaviour b in Scripts(true)) Call(b, "FixedUpdate", null);
				}
				Time.deltaTime = 0.02f * Time.timeScale;
				foreach (MonoBehaviour b in Scripts(true)) Call(b, "Update", null);
				foreach (var r in routines.Where(r => r.frame < frame && r.at <= clock).ToArray())
				{
					routines.Remove(r);
					if (!r.owner.destroyed) Resume(r.owner, r.routine);
				}
				drawn.Clear();
				textures.Clear();
				foreach (MonoBehaviour b in Scripts(true))
				{
					GUI.color = Color.white;
					Call(b, "OnGUI", null);
				}
				doomed.ForEach(Remove);
				doomed.Clear();
				clock += (decimal)Time.deltaTime;
				levelClock += (decimal)Time.deltaTime;
				down.Clear();
				click = false;
				button = null;
			}
		}

		static MonoBehaviour[] Scripts(bool started) => scene.SelectMany(go => go.components).OfType<MonoBehaviour>().Where(b => b.enabled && b.started == started).ToArray();

		internal static void Call(Component c, string method, object arg)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && !c.destroyed)
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		// Runs a coroutine to its next yield; it goes on in a later frame, once its wait is over.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, frame, clock + (decimal)((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Remove(GameObject go)
		{
			go.destroyed = true;
			go.components.ForEach(c => c.destroyed = true);
			scene.Remove(go);
		}

		internal static string[] Settings(string file) => File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", file));
	}
}
