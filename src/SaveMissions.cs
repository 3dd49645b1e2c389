// The game's campaign mission files in the data folder: where they live (filepath + "scenes/<map>/
// <type>/mission_<map>_<type>_<n>.txt", as LoadMission reads them), the first-run copy of the
// built-in missions out of Resources, the editor's file list and the writer of the format that
// LoadMission.carga_mision parses (';'-separated, a label before each value).
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class SaveMissions
{
	public static string filepath = Application.persistentDataPath + "/";
	public static List<string> filesFromPath = new List<string>();

	static string line1 = string.Empty;
	static string line2 = string.Empty;
	static string line3 = string.Empty;
	static List<string> lines_zombies = new List<string>();

	public static void checkpath()
	{
		filepath = Application.persistentDataPath + "/";
		Directory.CreateDirectory(filepath + "scenes/");
	}

	static string mission_name(int map, int type, int number)
	{
		return "scenes/" + map + "/" + type + "/mission_" + map + "_" + type + "_" + number;
	}

	// Every mission LoadMission can find in Resources (maps 0-9, types 1-4, numbers 0-60, and the
	// special missions of type 99: the bonus round 99, the trailer 1) is written to the data folder
	// under the same name with ".txt".
	public static void copyResourcesToDocuments()
	{
		for (int map = 0; map < 10; map++)
			foreach (int type in new[] { 1, 2, 3, 4, 99 })
				for (int n = 0; n < (type == 99 ? 100 : 61); n++)
				{
					string name = mission_name(map, type, n);
					TextAsset asset = Resources.Load(name, typeof(TextAsset)) as TextAsset;
					if (!asset) continue;
					string file = filepath + name + ".txt";
					Directory.CreateDirectory(Path.GetDirectoryName(file));
					File.WriteAllBytes(file, asset.bytes);
				}
	}

	// The mission files of one map and type in the data folder, sorted; names with ".txt" (what
	// carga_mision takes as a manual file name), or full paths.
	public static void getFilesfromFolder(int map, int type, bool fullpath)
	{
		filesFromPath = new List<string>();
		string dir = filepath + "scenes/" + map + "/" + type + "/";
		if (!Directory.Exists(dir)) return;
		foreach (string f in Directory.GetFiles(dir, "*.txt"))
			filesFromPath.Add(fullpath ? f : Path.GetFileName(f));
		filesFromPath.Sort(System.StringComparer.Ordinal);
	}

	public static void reset_Values()
	{
		line1 = string.Empty;
		line2 = string.Empty;
		line3 = string.Empty;
		lines_zombies = new List<string>();
	}

	// Row 0: map, type, mission number (the "day" text), description, reward, recommended power,
	// stability, zoom, capacity, infrared, rank increase (unscaled), mandatory flag. 22 cells, no
	// trailing ';', so the scene name of row 1 is cell 30 of the whole text (checkmission).
	public static void add_line_1(int map, int type, int number, int reward, float power, float stability, float zoom, int capacity, float infrared, float rank, int obligatorio)
	{
		line1 = "map;" + map + ";type;" + type + ";" + number + ";mission_" + map + "_" + type + "_" + number + ";reward;" + reward + ";power;" + power + ";stability;" + stability + ";zoom;" + zoom + ";capacity;" + capacity + ";infrared;" + infrared + ";rank;" + rank + ";obligatory;" + obligatorio;
	}

	public static void add_line_2(int zombies, int humans_permitted, int unlock_type, int unlock_map, string scenename, string weather, int helicopter, int helicopterTime)
	{
		line2 = "zombies;" + zombies + ";humans;" + humans_permitted + ";unlocktype;" + unlock_type + ";unlockmap;" + unlock_map + ";scene;" + scenename + ";weather;" + weather + ";helicopter;" + helicopter + ";helicoptertime;" + helicopterTime;
	}

	public static void add_line_2(int zombies, int humans_permitted, int unlock_type, int unlock_map, string scenename, string weather, int helicopter, int helicopterTime, int carPathId)
	{
		add_line_2(zombies, humans_permitted, unlock_type, unlock_map, scenename, weather, helicopter, helicopterTime);
		line2 += ";car;" + carPathId;
	}

	public static void add_line_3(float posOffset, Vector3 rotation, int posplayerid)
	{
		line3 = "offset;" + posOffset + ";rotation;" + rotation.x + ";" + rotation.y + ";" + rotation.z + ";spawn;" + posplayerid;
	}

	public static void add_line_3_arma(float posOffset, Vector3 rotation, int posplayerid, int arma_id, int power, int capacity, int stability, int zoom)
	{
		add_line_3(posOffset, rotation, posplayerid);
		line3 += ";weapon;" + arma_id + ";power;" + power + ";capacity;" + capacity + ";stability;" + stability + ";zoom;" + zoom;
	}

	// One person: the waypoints and the wait times are runs of three values after one label.
	public static void add_line_zombie(int initialpositionid, int objetive, int i1, int i2, int i3, float irotation, int typehuman, int isobj, int ianimation, int body, float initial_speed, float startup, float starttowalk, float wait1, float wait2, float wait3)
	{
		lines_zombies.Add("from;" + initialpositionid + ";to;" + objetive + ";ips;" + i1 + ";" + i2 + ";" + i3 + ";rot;" + irotation + ";type;" + typehuman + ";isobj;" + isobj + ";ani;" + ianimation + ";body;" + body + ";speed;" + initial_speed + ";up;" + startup + ";walk;" + starttowalk + ";wait;" + wait1 + ";" + wait2 + ";" + wait3);
	}

	// relativepath is under filepath, e.g. "scenes/1/1/mission_1_1_3.txt"; an existing file is
	// overwritten.
	public static void save_mission(string relativepath)
	{
		string file = filepath + relativepath;
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		List<string> lines = new List<string>();
		lines.Add(line1);
		lines.Add(line2);
		lines.Add(line3);
		lines.AddRange(lines_zombies);
		File.WriteAllText(file, string.Join("\n", lines.ToArray()));
		Debug.Log("mission saved: " + file);
	}

	// A table of every mission (maps 0-9, types 1-4, numbers 0-60) from where LoadMission reads
	// them: the header values of rows 0 and 1 and the number of persons, one mission a line.
	public static void export_estadisticas()
	{
		List<string> rows = new List<string>();
		rows.Add("mission;map;type;number;description;reward;power;stability;zoom;capacity;infrared;rank;obligatory;zombies;humans;unlocktype;unlockmap;scene;weather;persons");
		for (int map = 0; map < 10; map++)
			for (int type = 1; type <= 4; type++)
				for (int n = 0; n < 61; n++)
				{
					string name = mission_name(map, type, n);
					string text = null;
					if (DeadHunter.MODE_LEVEL_LOADFROMRESOURCES)
					{
						TextAsset asset = Resources.Load(name, typeof(TextAsset)) as TextAsset;
						if (asset) text = asset.text;
					}
					else if (File.Exists(filepath + name + ".txt"))
						text = File.ReadAllText(filepath + name + ".txt");
					if (text == null) continue;
					string[] lines = text.Replace("\r", "").TrimEnd('\n').Split('\n');
					if (lines.Length < 3) continue;
					string[] r0 = lines[0].Split(';');
					string[] r1 = lines[1].Split(';');
					if (r0.Length < 22 || r1.Length < 12) continue;
					string row = Path.GetFileName(name) + ";" + r0[1] + ";" + r0[3] + ";" + r0[4] + ";" + r0[5];
					for (int i = 7; i <= 21; i += 2) row += ";" + r0[i];
					for (int i = 1; i <= 11; i += 2) row += ";" + r1[i];
					rows.Add(row + ";" + (lines.Length - 3));
				}
		string file = filepath + "estadisticas_misiones.csv";
		File.WriteAllText(file, string.Join("\n", rows.ToArray()));
		Debug.Log("estadisticas exported: " + file);
	}
}
