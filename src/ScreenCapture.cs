using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's own logger: lines kept in a file in the data folder. Once sending is activated (a
/// purchase, the developer menu), each new line counts down "counterdownToSend"; at zero the main
/// menu uploads the file to the studio's upload script and sending stops.
/// </summary>
public static class ScreenCapture
{
	const string FileName = "logger.txt";
	static string shown = string.Empty;

	static string logger_path()
	{
		return Application.persistentDataPath + "/" + FileName;
	}

	public static void logger_add_line(string line)
	{
		File.AppendAllText(logger_path(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + line + "\n");
		if (PlayerPrefs.GetInt("activoToSend", 0) == 1)
			PlayerPrefs.SetInt("counterdownToSend", PlayerPrefs.GetInt("counterdownToSend", 30) - 1);
	}

	public static void show_logger()
	{
		shown = File.Exists(logger_path()) ? File.ReadAllText(logger_path()) : string.Empty;
		Debug.Log(shown);
	}

	public static string loggertxt()
	{
		return shown;
	}

	public static void activaEnvioLogger(string identificador)
	{
		PlayerPrefs.SetInt("activoToSend", 1);
		PlayerPrefs.SetInt("counterdownToSend", 30);
		PlayerPrefs.SetString("loggerToSend", identificador);
	}

	public static IEnumerator UploadLogger()
	{
		if (!File.Exists(logger_path()))
			yield break;
		WWWForm form = new WWWForm();
		form.AddBinaryData("file", File.ReadAllBytes(logger_path()), "logger_" + SystemInfo.deviceUniqueIdentifier + "_" + PlayerPrefs.GetString("loggerToSend") + ".txt", "text/plain");
		WWW w = new WWW(DeadHunter.ZHunterEditorURL + "uploader_simple.php", form);
		yield return w;
		if (string.IsNullOrEmpty(w.error))
		{
			PlayerPrefs.SetInt("activoToSend", 0);
			File.Delete(logger_path());
		}
		else
			Debug.Log("logger upload: " + w.error);
	}
}
