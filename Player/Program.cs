// The start: does the Unity player's part for this game. It names the scenes (Scenes.cs), loads the boot scene and
// runs frames from commands typed one a line on standard input (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main()
	{
		Run(Console.In);
		return 0;
	}

	// Runs the game from the commands read from input until "quit", its end or Application.Quit.
	public static void Run(TextReader input)
	{
		Start();
		string line;
		while (!PlayerLoop.QuitRequested && (line = input.ReadLine()) != null && Do(line)) { }
		Stop();
	}

	// Starts the player: the scenes named and the boot scene loaded.
	public static void Start()
	{
		Scenes.Register();
		PlayerLoop.LoadNow(0);
	}

	// Carries out one command; false when it ends the program.
	public static bool Do(string line)
	{
		string[] a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#")) return true;
		PlayerLoop.Output("> " + line.Trim());
		try
		{
			return Command(a, line.Trim()) && !PlayerLoop.QuitRequested;
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			PlayerLoop.Output("bad command: " + line.Trim());
			return true;
		}
	}

	// Ends the program as the player would: the preferences are written.
	public static void Stop()
	{
		PlayerPrefs.Save();
		PlayerLoop.Output("Quit");
	}

	private static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	private static bool Command(string[] a, string line)
	{
		switch (a[0])
		{
			case "wait":
				Frames(F(a[1]));
				return true;
			case "tap":
				if (a.Length == 3 && float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
					Touch(new Vector2(x, F(a[2])), Vector2.zero, 0f);
				else TapObject(line.Substring(4).Trim());
				return true;
			case "hold":
				Touch(new Vector2(F(a[1]), F(a[2])), Vector2.zero, F(a[3]));
				return true;
			case "drag":
				Touch(new Vector2(F(a[1]), F(a[2])), new Vector2(F(a[3]), F(a[4])), F(a[5]));
				return true;
			case "tilt":
				Input.acceleration = new Vector3(F(a[1]), 0, 0);
				return true;
			case "key":
				PlayerLoop.PressKey(a[1]);
				Frame();
				Frame();
				return true;
			case "show":
				Show(line.Substring(5).Trim());
				return true;
			case "pause":
			case "resume":
				PlayerLoop.ApplicationPause(a[0] == "pause");
				Frame();
				return true;
			case "prefs":
				foreach (string p in PlayerPrefs.Dump()) PlayerLoop.Output(p);
				return true;
			case "quit":
				return false;
		}
		PlayerLoop.Output("unknown command: " + line);
		return true;
	}

	private static void Frame()
	{
		if (!PlayerLoop.QuitRequested) PlayerLoop.Frame();
	}

	private static void Frames(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / PlayerLoop.FrameTime) && !PlayerLoop.QuitRequested; i++) Frame();
	}

	// A touch that begins at a point, moves by delta over the seconds it is held, and ends.
	private static void Touch(Vector2 at, Vector2 delta, float seconds)
	{
		Input.SetTouch(at, TouchPhase.Began);
		Frame();
		int n = (int)Math.Round(seconds / PlayerLoop.FrameTime);
		for (int i = 1; i <= n; i++)
		{
			Input.SetTouch(at + delta * ((float)i / n), delta.magnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary);
			Frame();
		}
		Input.SetTouch(at + delta, TouchPhase.Ended);
		Frame();
		Input.ClearTouch();
		Frame();
	}

	// The object at a path among the live ones, without making placeholders.
	private static Transform Lookup(string path)
	{
		string[] parts = path.Split('/');
		Transform t = PlayerLoop.FindActive(parts[0])?.transform;
		foreach (string part in parts.Skip(1))
		{
			if (t == null) return null;
			t = t.Cast<Transform>().FirstOrDefault(c => c.name == part);
		}
		return t;
	}

	private static bool OnScreen(Transform t, out Vector3 p)
	{
		Camera cam = PlayerLoop.CameraFor(t);
		p = cam == null ? Vector3.zero : cam.WorldToScreenPoint(t.position);
		return cam != null && p.z > 0 && p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height;
	}

	private static void TapObject(string path)
	{
		Transform t = Lookup(path);
		if (t == null) { PlayerLoop.Output("tap: no " + path); return; }
		if (!OnScreen(t, out Vector3 p)) { PlayerLoop.Output("tap: " + path + " is not on screen"); return; }
		Touch(new Vector2(p.x, p.y), Vector2.zero, 0f);
	}

	private static void Show(string path)
	{
		Transform t = Lookup(path);
		if (t == null) { PlayerLoop.Output("show: no " + path); return; }
		foreach (Transform x in PlayerLoop.Walk(t))
		{
			TextMesh tm = PlayerLoop.Existing<TextMesh>(x.gameObject);
			if (tm == null || string.IsNullOrEmpty(tm.text)) continue;
			string where = OnScreen(x, out Vector3 p) ? "" : " (off screen)";
			PlayerLoop.Output(Path(x) + ": " + tm.text.Replace("\n", "\\n") + where);
		}
	}

	private static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}
