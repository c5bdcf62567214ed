// Runs the player in a load context of its own, so that each start has fresh engine and game state, and a test can
// reach the stand-ins' test calls and the game's statics in that start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameSession : IDisposable
{
	/// <summary>
	/// The context is collectible, because Context passes true to its base, so Unload in Dispose
	/// can drop the game assemblies and their statics.
	/// </summary>
	private readonly AssemblyLoadContext context;
	private readonly Type program;
	public readonly List<string> Lines = new List<string>();
	public readonly string PrefsFile;

	public GameSession(string prefsFile = null, string wwwAddress = null)
	{
		PrefsFile = prefsFile ?? NewPrefsFile();
		// Environment variables are process-wide and are set before Start. Test parallelization is
		// disabled, so sessions cannot overwrite each other's variables. A null address removes
		// that variable.
		Environment.SetEnvironmentVariable("GAME_PREFS_FILE", PrefsFile);
		Environment.SetEnvironmentVariable("GAME_WWW_ADDRESS", wwwAddress);
		string dir = Path.GetDirectoryName(typeof(GameSession).Assembly.Location);
		context = new Context(dir);
		Assembly player = context.LoadFromAssemblyPath(Path.Combine(dir, "Player.dll"));
		// Loading by name goes through Context.Load, which resolves the name from the test
		// assembly's folder.
		context.LoadFromAssemblyName(new AssemblyName("Game"));
		context.LoadFromAssemblyName(new AssemblyName("Stubs"));
		Type loop = Type("UnityEngine.PlayerLoop");
		// Set before Start, so boot output is captured too. Each chunk is split on '\n' with '\r'
		// trimmed, so Lines gets one entry per printed line.
		loop.GetField("Output").SetValue(null, (Action<string>)(s => { lock (Lines) Lines.AddRange(s.Split('\n').Select(l => l.TrimEnd('\r'))); }));
		program = player.GetType("Program");
		program.GetMethod("Start").Invoke(null, null);
	}

	public static string NewPrefsFile() { return Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt"); }

	private sealed class Context : AssemblyLoadContext
	{
		private readonly string dir;
		public Context(string dir) : base(true) { this.dir = dir; }
		/// <summary>
		/// Only Player, Game and Stubs load fresh in each context. Returning null for any other
		/// name leaves it to the default context.
		/// </summary>
		protected override Assembly Load(AssemblyName name)
		{
			string path = Path.Combine(dir, name.Name + ".dll");
			return File.Exists(path) && (name.Name == "Player" || name.Name == "Game" || name.Name == "Stubs") ? LoadFromAssemblyPath(path) : null;
		}
	}

	// A type of the game, the engine or a stand-in in this start.
	public Type Type(string name)
	{
		// Returns the first assembly that defines the name, or throws ArgumentException carrying
		// the name.
		return context.Assemblies.Select(a => a.GetType(name)).FirstOrDefault(t => t != null) ?? throw new ArgumentException(name);
	}

	public object Get(string type, string field)
	{
		Type t = Type(type);
		// A static field is looked up first. When no field has that name, a static property is
		// read instead.
		return (object)t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null)
			?? t.GetProperty(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
	}

	public void Set(string type, string field, object value)
	{
		Type(type).GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
	}

	public object Call(string type, string method, params object[] args)
	{
		return Type(type).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
	}

	// Runs commands and returns what they printed.
	public string Do(params string[] commands)
	{
		// Lines printed before this call are left out of the result.
		int from = Lines.Count;
		foreach (string c in commands)
			if (!(bool)program.GetMethod("Do").Invoke(null, new object[] { c })) break;
		return string.Join("\n", Lines.Skip(from));
	}

	public string Output { get { return string.Join("\n", Lines); } }

	public void Dispose()
	{
		// Stop runs before Unload, while the game's types are still loaded.
		program.GetMethod("Stop").Invoke(null, null);
		context.Unload();
	}
}
