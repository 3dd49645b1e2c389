// Starts the game the way the program does, on a fresh data folder, with the engine and the game's
// static state as at a process start; optionally with the server stand-in on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameRun : IDisposable
{
	public readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
	public readonly StringWriter Output = new StringWriter();
	public readonly Player Player;
	public readonly List<string> Loaded = new List<string>();
	readonly TextWriter m_console = Console.Out;
	GameServer m_server;
	FileStream m_portLock;

	public GameRun(string language = "English")
	{
		Directory.CreateDirectory(DataPath);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
		Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", language);
		ResetStatics(typeof(fakeSplashCtrl).Assembly);
		Engine.Reset();
		Console.SetOut(Output);
		Player = new Player(Output);
	}

	/// <summary>Serves a copy of the server stand-in's files on 127.0.0.1 while the run lasts.</summary>
	public GameRun WithServer()
	{
		// port 80 is the game's: one run at a time on this machine holds it
		string lockFile = Path.Combine(Path.GetTempPath(), "game-server-port80.lock");
		while (m_portLock == null)
			try { m_portLock = new FileStream(lockFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None); }
			catch (IOException) { System.Threading.Thread.Sleep(100); }
		string root = Path.Combine(DataPath, "www");
		CopyDirectory(Path.Combine(AppContext.BaseDirectory, "www"), root);
		m_server = new GameServer();
		m_server.Start(root, 80);
		return this;
	}

	/// <summary>Loads the first scene after <paramref name="prepare"/> has set what a returning player has saved.</summary>
	public GameRun Start(Action prepare = null)
	{
		prepare?.Invoke();
		SceneManager.sceneLoaded += (scene, mode) => Loaded.Add(scene.name);
		Player.Start();
		return this;
	}

	/// <summary>A new start of the program on the same data folder, as after the game was closed.</summary>
	public GameRun Restart()
	{
		Application.Quit();
		ResetStatics(typeof(fakeSplashCtrl).Assembly);
		Engine.Reset();
		Loaded.Clear();
		return Start();
	}

	/// <summary>A returning player: the first run played into its mission, <paramref name="saved"/> set, then a new start to the main menu.</summary>
	public GameRun Returning(Action saved = null)
	{
		Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1));
		RunUntilLoaded("room");
		saved?.Invoke();
		Restart();
		RunUntilLoaded("main");
		return this;
	}

	public void Play(params string[] commands) { foreach (string c in commands) Player.Command(c); }

	/// <summary>Runs frames until <paramref name="scene"/> is loaded, at most <paramref name="seconds"/> of game time.</summary>
	public void RunUntilLoaded(string scene, float seconds = 30f)
	{
		for (int i = 0; i < seconds * 60 && !Loaded.Contains(scene); i++) Engine.Step();
		Assert.True(Loaded.Contains(scene), scene + " not loaded; output:\n" + Output);
	}

	public string Scene { get { return Application.loadedLevelName; } }

	/// <summary>Turns the sniper's sight onto <paramref name="target"/> by dragging, as a finger does (a drag's pixels turn the aim by the weapon's sensitivity).</summary>
	public void Aim(Vector3 target)
	{
		AutoFireCS sniper = UnityEngine.Object.FindObjectOfType<AutoFireCS>();
		for (int i = 0; i < 4; i++)
		{
			Transform eye = sniper.camaraplayer.transform;
			Vector3 to = (target - eye.position).normalized, now = eye.forward;
			double yaw = Math.IEEERemainder((Math.Atan2(to.x, to.z) - Math.Atan2(now.x, now.z)) * 180 / Math.PI, 360);
			double pitch = (Math.Asin(to.y) - Math.Asin(now.y)) * 180 / Math.PI;
			if (Math.Abs(yaw) < 0.1 && Math.Abs(pitch) < 0.1) return;
			float perPixel = sniper.move_sensibilidad * 0.02f * sniper.camaraplayer.fieldOfView / 60f;
			Play(FormattableString.Invariant($"drag {yaw / perPixel / DeadHunter.ejes:0.##} {pitch / perPixel:0.##}"), "wait 0.05");
		}
	}

	static unsafe void ResetStatics(Assembly assembly)
	{
		foreach (Type t in assembly.GetTypes())
		{
			if (t.IsGenericTypeDefinition) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			// reflection will not run a static constructor twice; a call through its pointer does
			if (t.TypeInitializer != null) ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())();
		}
	}

	static void CopyDirectory(string from, string to)
	{
		Directory.CreateDirectory(to);
		foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
			Directory.CreateDirectory(dir.Replace(from, to));
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			File.Copy(file, file.Replace(from, to), true);
	}

	public void Dispose()
	{
		m_server?.Dispose();
		m_portLock?.Dispose();
		Engine.Reset();
		Console.SetOut(m_console);
		try { Directory.Delete(DataPath, true); } catch (IOException) { }
	}
}
