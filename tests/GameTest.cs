using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a fresh game through the host: the game's and plug-ins' statics as at a new
/// start, PlayerPrefs in a file of its own, and the log collected.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefsPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");
	readonly StringBuilder output = new StringBuilder();

	protected GameTest()
	{
		foreach (Assembly assembly in new[] { typeof(GameManager).Assembly, typeof(GoogleIAB).Assembly })
			foreach (Type type in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
				ResetStatics(type);
		Engine.Log = line => output.AppendLine(line);
		UnityEngine.Random.InitState(7);
	}

	static void ResetStatics(Type type)
	{
		foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			if (!field.IsLiteral && !field.IsInitOnly)
				field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		if (type.TypeInitializer == null) return;
		// Invoking the type initializer by reflection does nothing once it has run, so a call
		// to it is emitted instead.
		var rerun = new System.Reflection.Emit.DynamicMethod("cctor", null, null, type, true);
		System.Reflection.Emit.ILGenerator il = rerun.GetILGenerator();
		il.Emit(System.Reflection.Emit.OpCodes.Call, type.TypeInitializer);
		il.Emit(System.Reflection.Emit.OpCodes.Ret);
		rerun.Invoke(null, null);
	}

	/// <summary>Starts the game as the host does, with the prefs file as it stands.</summary>
	protected string StartGame()
	{
		int from = output.Length;
		Host.Start(prefsPath);
		return output.ToString(from, output.Length - from);
	}

	/// <summary>Runs host commands and returns what they printed.</summary>
	protected string Run(params string[] commands)
	{
		int from = output.Length;
		foreach (string command in commands) Host.Execute(command);
		return output.ToString(from, output.Length - from);
	}

	protected string Log { get { return output.ToString(); } }

	/// <summary>Opens the level as the editor would and waits out its intro.</summary>
	protected void StartLevel(string scene)
	{
		StartGame();
		Run("load " + scene, "wait 4");
	}

	/// <summary>Fires a ball from the cannon that strikes the named object, then waits for the camera to come home.</summary>
	protected void Shoot(string target)
	{
		Run("touch 309 872", "move 320 860", "release", "hit " + target, "wait 2");
	}

	protected static bool Drawn(string content) { return Engine.DrawList.Any(d => d.content == content); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }

	/// <summary>Writes saved progress before the start, as a previous run would have left it.</summary>
	protected void SavePrefs(params (string key, object value)[] values)
	{
		File.AppendAllLines(prefsPath, values.Select(v => v.key + "\t" + (v.value is int ? "i" : v.value is float ? "f" : "s") + "\t" + v.value));
	}

	public void Dispose()
	{
		if (File.Exists(prefsPath)) File.Delete(prefsPath);
	}
}
