using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Names of the special zombies by body id, from the same "zombiesroom" table (lines of
/// "id;name;description") that the zombie gallery shows; an id the table does not list has no name.
/// </summary>
public class ZombiesNames : MonoBehaviour
{
	static Dictionary<int, string> names;

	public static string NombreDelZombie(int id)
	{
		if (names == null)
		{
			names = new Dictionary<int, string>();
			TextAsset t = Resources.Load("zombiesroom", typeof(TextAsset)) as TextAsset;
			if (t)
				foreach (string line in t.text.Split('\n'))
				{
					string[] parts = line.Trim().Split(';');
					int zombie;
					if (parts.Length > 1 && int.TryParse(parts[0], out zombie)) names[zombie] = parts[1];
				}
		}
		string name;
		return names.TryGetValue(id, out name) ? LoadLanguage.gettext(name) : string.Empty;
	}
}
