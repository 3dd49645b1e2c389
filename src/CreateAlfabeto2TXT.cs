/*
 * Gathers every distinct character found in a fixed set of text resources and saves them as one
 * string to a file when the scene starts. Start runs loadLanguages for five language codes in
 * turn; each call reads a language file plus twelve note files through loadcharacters, which
 * appends only characters not seen before. Start then calls guardarAlfabeto, which picks the
 * folder with checkpath and writes the collected string.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

public class CreateAlfabeto2TXT : MonoBehaviour {

  /// <summary>
  /// Each character already seen, stored as a one-character string; it is only used for the
  /// duplicate check, while alfabeto holds the same characters as one string in first-seen order.
  /// </summary>
  private List<string> characters_final;
  private string alfabeto = string.Empty;
  private string alfabeto_filename = "alfabeto.txt";
  private string filepath = string.Empty;
	
	// Use this for initialization
	void Start () {
    this.characters_final = new List<string>();

    // The call order fixes the character order in the output: a character first met in an "es"
    // resource comes before one met only in "en".
    this.loadLanguages("es");
    this.loadLanguages("en");
    this.loadLanguages("fr");
    this.loadLanguages("it");
    this.loadLanguages("de");
    this.guardarAlfabeto();
  }
	
	// Update is called once per frame
	void Update () {
	
	}

  void loadLanguages(string language)
  {
    // Names are resource paths, so "es" loads "language_es", then "notes/note1_es" through
    // "notes/note12_es".
    this.loadcharacters("language_" + language);
    this.loadcharacters("notes/note1_" + language);
    this.loadcharacters("notes/note2_" + language);
    this.loadcharacters("notes/note3_" + language);
    this.loadcharacters("notes/note4_" + language);
    this.loadcharacters("notes/note5_" + language);
    this.loadcharacters("notes/note6_" + language);
    this.loadcharacters("notes/note7_" + language);
    this.loadcharacters("notes/note8_" + language);
    this.loadcharacters("notes/note9_" + language);
    this.loadcharacters("notes/note10_" + language);
    this.loadcharacters("notes/note11_" + language);
    this.loadcharacters("notes/note12_" + language);
  }

  void loadcharacters(string fullname)
  {
    TextAsset textAsset = new TextAsset();
    textAsset = (TextAsset)Resources.Load(fullname, typeof(TextAsset));

    Stream stream = new MemoryStream(textAsset.bytes);
    StreamReader reader = new StreamReader(stream);

    using (StreamReader sr = new StreamReader(stream))
    {
      string text = null;
      text = sr.ReadToEnd();

      // Example: with nothing seen yet, text "abca" adds "a", "b" and "c", skips the second "a",
      // and alfabeto becomes "abc".
      foreach (char character in text.ToCharArray())
      {
        string cad = character.ToString();
        if (!this.characters_final.Contains(cad))
        {
          this.characters_final.Add(cad);
          this.alfabeto += cad;
        }
      }
      Debug.Log("alfabeto:" + this.alfabeto);
    }
    reader.Close();
  }

  void checkpath()
  {
    // Mobile players write to the persistent data folder; every other platform uses a DataPlayer
    // folder next to the data folder.
    if (Application.platform == RuntimePlatform.IPhonePlayer ||
        Application.platform == RuntimePlatform.Android)
    {
      this.filepath = Application.persistentDataPath + @"/";
    }
    else if (Application.platform == RuntimePlatform.WindowsPlayer)
    {
      this.filepath = Application.dataPath + @"/../DataPlayer/";
    }
    else
    {
      this.filepath = Application.dataPath + @"/../DataPlayer/";
    }
  }

  void guardarAlfabeto()
  {
    this.checkpath();
    string fullpath = this.filepath + this.alfabeto_filename;
    // This StreamWriter constructor replaces any existing file, and the folder must already exist.
    StreamWriter writer = new StreamWriter(fullpath);
    writer.Write(this.alfabeto);
    writer.Close();

  }


}
