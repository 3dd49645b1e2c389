/*
 * Keeps server "key;value" settings in Datos: GetServerData downloads the text, saves it under
 * localpath and rereads it through getLocalData. checkLocalPath must run before getLocalData,
 * since localpath starts empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Values the game's server hands out ("key;value" lines), kept in a local copy that the boot reads.
/// </summary>
public static class ServerData
{
	const string FileName = "serverdata.txt";
	const string ServerURL = "127.0.0.1/android/serverdata.txt";

	public static string localpath = string.Empty;
	public static Dictionary<string, string> Datos = new Dictionary<string, string>();

	public static void checkLocalPath()
	{
		localpath = Application.persistentDataPath + "/serverdata/";
		Directory.CreateDirectory(localpath);
	}

	public static void getLocalData()
	{
		Datos = new Dictionary<string, string>();
		string file = localpath + FileName;
		if (!File.Exists(file))
			return;
		foreach (string line in File.ReadAllLines(file))
		{
			// A line with no ';' or more than one is skipped; a repeated key keeps its last value.
			string[] parts = line.Split(';');
			if (parts.Length == 2)
				Datos[parts[0]] = parts[1];
		}
	}

	public static IEnumerator GetServerData()
	{
		WWW request = new WWW(ServerURL);
		yield return request;
		// On a failed request the saved copy and Datos stay unchanged.
		if (string.IsNullOrEmpty(request.error))
		{
			checkLocalPath();
			File.WriteAllText(localpath + FileName, request.text);
			getLocalData();
		}
	}
}
