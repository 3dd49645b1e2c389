// Starts the game the way the program does, on a fresh data folder, with the engine and the game's
// static state as at a process start.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameRun : IDisposable
{
	public readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
	public readonly StringWriter Output = new StringWriter();
	public readonly Player Player;
	readonly TextWriter m_console = Console.Out;

	public GameRun()
	{
		Directory.CreateDirectory(DataPath);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
		ResetStatics(typeof(fakeSplashCtrl).Assembly);
		Engine.Reset();
		Console.SetOut(Output);
		Player = new Player(Output);
	}

	/// <summary>Loads the first scene after <paramref name="prepare"/> has set what a returning player has saved.</summary>
	public GameRun Start(Action prepare = null)
	{
		prepare?.Invoke();
		Player.Start();
		return this;
	}

	public void Play(params string[] commands) { foreach (string c in commands) Player.Command(c); }

	public string Scene { get { return Application.loadedLevelName; } }

	static void ResetStatics(Assembly assembly)
	{
		foreach (Type t in assembly.GetTypes())
		{
			if (t.IsGenericTypeDefinition) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			t.TypeInitializer?.Invoke(null, null);
		}
	}

	public void Dispose()
	{
		Engine.Reset();
		Console.SetOut(m_console);
		try { Directory.Delete(DataPath, true); } catch (IOException) { }
	}
}
