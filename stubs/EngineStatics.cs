// Stand-in for the Unity engine (UnityEngine): the static services the game's scripts call (time, input, screen,
// application, saved preferences, resources, GUI buttons, physics casts, web requests, the log), as the phone player
// would give them. Settings come from environment variables: GAME_PREFS_FILE (where PlayerPrefs are kept) and
// GAME_WWW_ADDRESS (the scheme and host that WWW uses in place of each URL's own).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { PlayerLoop.Output(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { PlayerLoop.Output("Error: " + message); }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
	}

	public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3, LandscapeRight = 4 }

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class QualitySettings
	{
		public static int antiAliasing;
	}

	public enum KeyCode { None = 0, Escape = 27, Menu = 319 }

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3 }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// What the phone's screen, keys and tilt sensor report this frame; the player sets it between frames.
	public static class Input
	{
		internal static Touch? touch;
		internal static readonly HashSet<string> keysDown = new HashSet<string>();
		internal static readonly HashSet<string> keysUp = new HashSet<string>();
		public static Vector3 acceleration;
		public static Vector3 mousePosition;

		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int i)
		{
			if (i != 0 || !touch.HasValue) throw new ArgumentException("Index out of bounds.");
			return touch.Value;
		}
		public static bool GetMouseButton(int button) { return button == 0 && touch.HasValue && touch.Value.phase != TouchPhase.Ended; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touch.HasValue && touch.Value.phase == TouchPhase.Began; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && touch.HasValue && touch.Value.phase == TouchPhase.Ended; }

		private static string KeyName(KeyCode key) { return key.ToString().ToLowerInvariant(); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(KeyName(key)); }
		public static bool GetKeyDown(string key) { return keysDown.Contains(key.ToLowerInvariant()); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(KeyName(key)); }
		public static bool GetKeyUp(string key) { return keysUp.Contains(key.ToLowerInvariant()); }
		public static bool GetKey(string key) { return GetKeyDown(key); }

		// Sets the one touch of the next frame (null: none).
		public static void SetTouch(Vector2 position, TouchPhase phase)
		{
			touch = new Touch { position = position, phase = phase };
			mousePosition = position;
		}
		public static void ClearTouch() { touch = null; }
	}

	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate;
		public static int loadedLevel { get { return PlayerLoop.LoadedLevel; } }
		public static string loadedLevelName { get { return PlayerLoop.SceneName(PlayerLoop.LoadedLevel); } }
		public static void LoadLevel(int index) { PlayerLoop.RequestLoad(index); }
		public static void LoadLevel(string name) { PlayerLoop.RequestLoad(PlayerLoop.SceneIndex(name)); }
		public static AsyncOperation LoadLevelAsync(int index) { return PlayerLoop.LoadAsync(index); }
		public static void OpenURL(string url) { PlayerLoop.Output("OpenURL " + url); }
		public static void Quit() { PlayerLoop.QuitRequested = true; }
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
		internal int level;
	}

	public sealed class WaitForFixedUpdate { }

	public enum FullScreenMovieControlMode { CancelOnInput = 2 }

	// The phone's full-screen movie player: it shows nothing here and says what it plays.
	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color background, FullScreenMovieControlMode mode)
		{
			PlayerLoop.Output("Movie: " + path);
		}
	}

	// Preferences kept in a plain text file, one "type<TAB>key<TAB>value" line each, written on Save and at the end.
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;

		public static string FilePath { get { return Environment.GetEnvironmentVariable("GAME_PREFS_FILE") ?? "playerprefs.txt"; } }

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] f = line.Split('\t');
						if (f.Length != 3) continue;
						string v = Unescape(f[2]);
						values[Unescape(f[1])] = f[0] == "int" ? (object)int.Parse(v) : v;
					}
				}
				return values;
			}
		}

		private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		private static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else b.Append(s[i]);
			}
			return b.ToString();
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv =>
				(kv.Value is int ? "int" : "string") + "\t" + Escape(kv.Key) + "\t" + Escape(kv.Value.ToString())));
		}

		// Every key and value, for the player's "prefs" command.
		public static IEnumerable<string> Dump()
		{
			return Values.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv => kv.Key + " = " + kv.Value);
		}
	}

	// Text assets shipped with the game as embedded resources named by their path under Resources/.
	public static class Resources
	{
		public static Object Load(string path)
		{
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (asm.IsDynamic) continue;
				using (Stream s = asm.GetManifestResourceStream(path))
				{
					if (s == null) continue;
					using (StreamReader r = new StreamReader(s, Encoding.UTF8))
						return new TextAsset { name = path, text = r.ReadToEnd() };
				}
			}
			return null;
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState active = new GUIStyleState();
	}

	public static class GUI
	{
		public static bool Button(Rect position, Texture image, GUIStyle style) { return PlayerLoop.GuiButton(position, false); }
		public static bool RepeatButton(Rect position, Texture image, GUIStyle style) { return PlayerLoop.GuiButton(position, true); }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return PlayerLoop.Cast(ray.origin, ray.direction, distance, -1, out hit); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask)
		{
			return PlayerLoop.Cast(start, end - start, (end - start).magnitude, layerMask, out hit);
		}
	}

	// A web request. It is answered at once: the URL's scheme and host are replaced by GAME_WWW_ADDRESS, and with no
	// such setting the request fails as it would offline.
	public class WWW
	{
		public string text = "";
		public string error;

		public WWW(string url)
		{
			string address = Environment.GetEnvironmentVariable("GAME_WWW_ADDRESS");
			if (string.IsNullOrEmpty(address))
			{
				error = "Could not resolve host: no network";
				return;
			}
			Uri u = new Uri(url);
			string local = address.TrimEnd('/') + u.PathAndQuery;
			try
			{
				using (var client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				{
					var response = client.GetAsync(local).GetAwaiter().GetResult();
					text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}
}
