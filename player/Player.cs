// The host's loop: loads the first scene, then plays the commands of standard input, one a line:
// wait SECONDS, tap, key NAME, send OBJECT METHOD [ARG], quit.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public sealed class Player
{
	public const float TimeLimit = 60f;
	readonly TextWriter m_out;

	public Player(TextWriter output = null) { m_out = output ?? Console.Out; }

	/// <summary>Hooks the asset table into the engine and loads the first scene.</summary>
	public void Start()
	{
		System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
		Engine.Scenes.AddRange(AssetTable.Scenes.Keys);
		Engine.PrefabLoader = path => AssetTable.Prefabs.TryGetValue(path, out Func<GameObject> build) ? Engine.BuildAsset(build) : null;
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			if (AssetTable.Scenes.TryGetValue(scene.name, out Action build)) build();
			else m_out.WriteLine("scene " + scene.name + " is not in the player's table: loaded empty");
		};
		Engine.LoadFirstScene(AssetTable.FirstScene);
	}

	/// <summary>Plays one command line; false once the game has quit.</summary>
	public bool Command(string line)
	{
		string[] words = line.Trim().Split((char[])null, 4, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return !Engine.HasQuit;
		switch (words[0])
		{
			case "wait": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "tap": Input.PressMouseButton(0); Engine.Step(); break;
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); Engine.Step(); break;
			case "send":
				GameObject target = GameObject.Find(words[1]) ?? Engine.FindAny(words[1]);
				if (target == null) m_out.WriteLine("no object " + words[1]);
				else target.SendMessage(words[2], words.Length > 3 ? (object)Engine.FindAny(words[3]) ?? words[3] : null);
				Engine.Step();
				break;
			case "quit": Application.Quit(); break;
			default: m_out.WriteLine("unknown command: " + words[0]); break;
		}
		return !Engine.HasQuit;
	}

	/// <summary>Runs until the game quits or the time limit passes, then names the loaded scene.</summary>
	public string Finish()
	{
		float end = UnityEngine.Time.time + TimeLimit;
		while (!Engine.HasQuit && UnityEngine.Time.time < end) Engine.Step();
		string scene = Application.loadedLevelName;
		m_out.WriteLine("loaded scene: " + scene);
		return scene;
	}

	public static void Main()
	{
		var player = new Player();
		player.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!player.Command(line)) break;
		player.Finish();
		Application.Quit();
	}
}
