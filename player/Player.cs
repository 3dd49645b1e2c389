// The host's loop: loads the first scene, then plays the commands of standard input, one a line:
// wait SECONDS, tap [X Y], drag DX DY [X Y], key NAME, type OBJECT TEXT, stick X Y, pause, resume,
// alert BUTTON, send OBJECT METHOD [ARG], quit.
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
			case "wait": Engine.Run(Number(words[1])); break;
			case "tap":
				Input.mousePosition = words.Length > 2 ? new Vector3(Number(words[1]), Number(words[2]), 0f) : Centre;
				Input.PressMouseButton(0);
				Engine.Step();
				break;
			case "drag": Drag(Number(words[1]), Number(words[2]), words.Length > 3 ? words[3] : null); break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
				// an open system dialog takes the Back key: it is cancelled, and the game sees no press
				if (key == KeyCode.Escape && EtceteraAndroidManager.alertOpen) EtceteraAndroidManager.RaiseAlertCancelled();
				else Input.PressKey(key);
				Engine.Step();
				break;
			case "type":
				string[] field = line.Trim().Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
				GameObject box = Named(field[1]);
				string text = field.Length > 2 ? field[2] : "";
				tk2dUITextInput input = box?.GetComponent<tk2dUITextInput>();
				UnityEngine.UI.Text label = box?.GetComponent<UnityEngine.UI.Text>();
				if (input != null) input.Text = text;
				else if (label != null) label.text = text;
				else if (box != null) m_out.WriteLine(field[1] + " is not a text field");
				Engine.Step();
				break;
			case "stick":
				UltimateJoystick stick = UnityEngine.Object.FindObjectOfType<UltimateJoystick>();
				if (stick == null) m_out.WriteLine("no joystick on the screen");
				else stick.JoystickPosition = new Vector2(Number(words[1]), Number(words[2]));
				Engine.Step();
				break;
			case "pause": Engine.Pause(true); break;
			case "resume": Engine.Pause(false); Engine.Step(); break;
			case "alert":
				if (!EtceteraAndroidManager.alertOpen) m_out.WriteLine("no dialog is open");
				else EtceteraAndroidManager.RaiseAlertButtonClicked(line.Trim().Substring(5).Trim());
				Engine.Step();
				break;
			case "send":
				GameObject target = Named(words[1]);
				if (target != null) target.SendMessage(words[2], words.Length > 3 ? (object)Engine.FindAny(words[3]) ?? words[3] : null);
				Engine.Step();
				break;
			case "quit": Application.Quit(); break;
			default: m_out.WriteLine("unknown command: " + words[0]); break;
		}
		return !Engine.HasQuit;
	}

	// the scene object of that name or path, active or not; a missing one is reported
	GameObject Named(string name)
	{
		GameObject found = GameObject.Find(name) ?? Engine.FindAny(name);
		if (found == null) m_out.WriteLine("no object " + name);
		return found;
	}

	static Vector3 Centre { get { return new Vector3(Screen.width / 2f, Screen.height / 2f, 0f); } }
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// a finger put down (at the centre, or at "X Y"), moved by dx, dy in steps of at most 40 pixels a
	// frame, then lifted
	void Drag(float dx, float dy, string at)
	{
		string[] xy = at?.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		Vector2 start = xy != null && xy.Length == 2 ? new Vector2(Number(xy[0]), Number(xy[1])) : (Vector2)Centre;
		int steps = Math.Max(5, (int)Math.Ceiling(Math.Max(Math.Abs(dx), Math.Abs(dy)) / 40f));
		Input.HoldTouch(0, start);
		Engine.Step();
		for (int i = 1; i <= steps; i++)
		{
			Input.HoldTouch(0, start + new Vector2(dx, dy) * ((float)i / steps));
			Engine.Step();
		}
		Input.LiftTouch(0);
		Engine.Step();
	}

	/// <summary>Runs until the game quits or the time limit passes (real time: a paused game ends too), then names the loaded scene.</summary>
	public string Finish()
	{
		float end = UnityEngine.Time.realtimeSinceStartup + TimeLimit;
		while (!Engine.HasQuit && UnityEngine.Time.realtimeSinceStartup < end) Engine.Step();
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
