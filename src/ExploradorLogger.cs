/*
 * Keeps a text log on disk for each ExplorerID, one file per explorer in a folder chosen by
 * platform. explorator_add_line writes to it by rewriting the whole file and trimming old lines.
 * show_logger and loggertxt read the log back, one printing it to the Unity console and the other
 * returning it as a string.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
using System.IO;

public class ExploradorLogger : MonoBehaviour {

	static public int maxLines=80;
	static public int maxLinesToSendAfter=30;
	static public string loggerfile="explorerlog";
	static public string filepath=string.Empty;

	static public void checkpath()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			filepath=Application.persistentDataPath+"/";
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
			filepath=Application.dataPath+"/";
		else
			filepath=Application.dataPath+"/Resources/";
	}
	static public void explorator_add_line(string someString,int ExplorerID)
	{
		explorator_add_line(someString,false,ExplorerID);
	}
	static public void delete_file_explorer(int ExplorerID)
	{
		if (filepath==string.Empty)
			checkpath();
		var file=filepath+loggerfile+ExplorerID+".txt";
		if (File.Exists(file))
			File.Delete(file);
	}
	/// <summary>
	/// Reads the old lines, keeps only the newest maxLines, then overwrites the file with them plus
	/// someString, so the file holds at most 81 lines; passing firsttime skips the read and leaves
	/// only the new line.
	/// </summary>
	static public void explorator_add_line(string someString,bool firsttime,int ExplorerID)
	{
		if (filepath==string.Empty)
			checkpath();
		var file=filepath+loggerfile+ExplorerID+".txt";

		List<string> lines = new List<string>();
		
		if (File.Exists(file) && !firsttime)
		{
			using (var sr = new StreamReader(file))
			{
				String line;		
				while((line=sr.ReadLine())!=null)
				{
					lines.Add(line);
				}				
				sr.Close();
			}
		}
		if (lines.Count > maxLines)
		{
			int idx=lines.Count-maxLines;
			lines.RemoveRange(0,idx);
		}

		StreamWriter sw = new StreamWriter(file);
		foreach(string line in lines)
			sw.WriteLine(line);
		sw.WriteLine(someString);
		sw.Close();
	}
	static public void show_logger(int ExplorerID)
	{
		checkpath();
		var file=filepath+loggerfile+ExplorerID+".txt";
		if (File.Exists(file))
		{
			StreamReader sr = new StreamReader(file);
			var texto=sr.ReadToEnd();
			sr.Close();
			Debug.Log(texto);
		}

	}
	static public string loggertxt(int ExplorerID)
	{
		// Unlike the writers, which compute filepath only when it is empty, this recomputes it on
		// every call.
		checkpath();
		var file=filepath+loggerfile+ExplorerID+".txt";
		if (File.Exists(file))
		{
			StreamReader sr = new StreamReader(file);
			var texto=sr.ReadToEnd();
			sr.Close();
			return texto;
		}
		return string.Empty;
	}

}
