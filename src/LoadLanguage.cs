using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts by language. Each language has a table in Resources/language_&lt;id&gt;
/// (lines "KEY=text"); a key that its table lacks reads as the key itself.
/// </summary>
public static class LoadLanguage
{
	const string PrefsKey = "language";

	public static string language = "en";
	public static event Action OnLanguageChange;

	static Dictionary<string, string> texts;

	/// <summary>Uses the saved language, or the system's while none is saved.</summary>
	public static void check_language()
	{
		string saved = PlayerPrefs.GetString(PrefsKey, string.Empty);
		load_texts(saved != string.Empty ? saved : system_language());
	}

	/// <summary>Saves the system's language as the player's.</summary>
	public static void init_automatic_language()
	{
		change_language_to(system_language());
	}

	public static void change_language_to(string id)
	{
		PlayerPrefs.SetString(PrefsKey, id);
		load_texts(id);
		if (OnLanguageChange != null)
			OnLanguageChange();
	}

	public static string gettext(string key)
	{
		if (texts == null)
			check_language();
		string text;
		return key != null && texts.TryGetValue(key, out text) ? text : key;
	}

	static string system_language()
	{
		switch (Application.systemLanguage)
		{
		case SystemLanguage.Spanish: return "es";
		case SystemLanguage.French: return "fr";
		case SystemLanguage.Italian: return "it";
		case SystemLanguage.German: return "de";
		case SystemLanguage.Russian: return "ru";
		default: return "en";
		}
	}

	static void load_texts(string id)
	{
		language = id;
		texts = new Dictionary<string, string>();
		TextAsset table = Resources.Load("language_" + id, typeof(TextAsset)) as TextAsset;
		if (table == null)
			return;
		foreach (string line in table.text.Split('\n'))
		{
			int eq = line.IndexOf('=');
			if (eq > 0)
				texts[line.Substring(0, eq)] = line.Substring(eq + 1).TrimEnd('\r');
		}
	}
}
