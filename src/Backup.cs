/*
 * Keeps a static string dictionary of saved values, each stored as "value/type", and copies it to
 * and from a text file of "key=value;" pairs. The backup_save* methods fill DatosBackup in memory.
 * Backup_save_to_file writes the file unless the rank from SaveLoadData.loadFloat is below the
 * backed-up rank. Backup_load_from_file rebuilds the dictionary from the file, and Recovering_data
 * writes each entry back into PlayerPrefs according to its type tag. Each file method calls
 * checkpath itself, so filepath is set before the file is touched.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Backup Save data.
/// </summary>
public class Backup : MonoBehaviour
{
    /// <summary>
    /// Readers split each value on '/' and need exactly two parts, so a value that contains '/' is
    /// skipped when restored; '=' or ';' in a key or value also changes how the file splits back.
    /// </summary>
    public static Dictionary<string, string> DatosBackup = new Dictionary<string, string>();
    public static string backup_filename = "backup.txt";
    /// <summary>
    /// Set only after an existing file has been read without an exception; nothing here sets it
    /// back to false.
    /// </summary>
    public static bool backup_loaded = false;
    /// <summary>
    /// Directory prefix ending in '/', filled by checkpath; empty until checkpath first runs.
    /// </summary>
    public static string filepath = string.Empty;
    public static string sampledata = string.Empty;
    /// <summary>
    /// Last write time of the backup file, taken on load and shown as the date by sample_data.
    /// </summary>
    public static DateTime fechaultimacopia;
    /// <summary>
    /// Cached backup rank; while it is 0, Backup_save_to_file parses DatosBackup["rank"] again on
    /// each save.
    /// </summary>
    public static float rango_data = 0.0f;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {	
    }


    /// <summary>
    /// Uses the persistent data path on Android and MetroPlayerARM, and otherwise a DataPlayer
    /// folder in the parent of Application.dataPath.
    /// </summary>
    public static void checkpath()
    {
        if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.MetroPlayerARM)) {
            filepath = Application.persistentDataPath + "/";
        } else if (Application.platform == RuntimePlatform.OSXEditor) {
            filepath = Application.dataPath + "/../DataPlayer/";
        } else {
            filepath = Application.dataPath + "/../DataPlayer/";
        }
    }

    /// <summary>
    /// Inits the sample data.
    /// </summary>
    public static void sample_data()
    {
        //date
        string d_sampledata = " ";
        // Needs more than two entries, otherwise sampledata stays a single space; with money
        // "500/int" the text gains a line such as "money: 500", using the translated label from
        // LoadLanguage.gettext.
        if ((DatosBackup != null) && (DatosBackup.Count > 2)) {
            d_sampledata = d_sampledata + "\n " + LoadLanguage.gettext("date") + ": " + fechaultimacopia.ToString() + "   "; 

            if (DatosBackup.ContainsKey("money")) {
                string[] m_money = DatosBackup["money"].Split(new char[] { '/' });
                if (m_money.Length == 2) {
                    d_sampledata = d_sampledata + "\n " + LoadLanguage.gettext("money") + ": " + m_money[0] + "  "; 
                }
            }
            if (DatosBackup.ContainsKey("gold")) {
                string[] m_gold = DatosBackup["gold"].Split(new char[] { '/' });
                if (m_gold.Length == 2) {
                    d_sampledata = d_sampledata + "\n " + LoadLanguage.gettext("gold") + ": " + m_gold[0] + "  "; 
                }
            }
        }
        sampledata = d_sampledata;
    }

    /// <summary>
    /// Backup_loads the file.
    /// </summary>
    public static void Backup_load_from_file()
    {
        try {
            checkpath();
            string m_file = filepath + backup_filename;
            if (File.Exists(m_file)) {
                //fecha:
                fechaultimacopia = System.IO.File.GetLastWriteTime(m_file);
                //File reader
                StreamReader m_reader = new StreamReader(m_file);
                // The dictionary is replaced only when the file exists, so a missing file leaves
                // the current in-memory entries as they are.
                DatosBackup = new Dictionary<string, string>();
                string m_results = m_reader.ReadToEnd();
                if (m_results.Length > 0) {
                    // The empty piece after the trailing ';' and any piece without exactly one '='
                    // are skipped; a repeated key makes Add throw, which the catch turns into a
                    // log line and leaves backup_loaded unchanged.
                    string[] m_datos = m_results.Split(new char[] { ';' });
                    foreach (string dato in m_datos) {
                        string[] m_tupla = dato.Split(new char[] { '=' });
                        if (m_tupla.Length == 2)
                            DatosBackup.Add(m_tupla[0], m_tupla[1]);
                    }
                }
                m_reader.Close();
                backup_loaded = true;
                UnityEngine.Debug.Log("BACKUP Load from file");
            }
        } catch (Exception) {
            UnityEngine.Debug.Log("Archivo backup.txt no se puede LEER!");
        }
    }

    /// <summary>
    /// Backup_saves to file.
    /// </summary>
    public static void Backup_save_to_file()
    {
        try {
            // When a rank entry exists, the file is written only if the current rank is at least
            // the backed-up one; current 3 against "5/float" gives 3 < 5 and returns without
            // writing.
            float m_rank_igm = SaveLoadData.loadFloat("rank");
            if (DatosBackup.ContainsKey("rank")) {
                float m_rank_data = 0.0f;
                // If parsing fails, TryParse leaves 0 and rango_data stays 0, so the next save
                // tries to parse again.
                if (rango_data == 0.0f) {
                    string[] m_rank = DatosBackup["rank"].Split(new char[] { '/' });
                    if (m_rank.Length == 2) {
                        float.TryParse(m_rank[0], out m_rank_data);
                        rango_data = m_rank_data;
                    }
                } else {
                    m_rank_data = rango_data;
                }   
                if (m_rank_igm < m_rank_data) {
                    UnityEngine.Debug.Log("Archivo backup.txt no se guardara porque el rango del juego es menor que el guardado!" + m_rank_igm + "<" + m_rank_data);
                    return;
                } else {
                    UnityEngine.Debug.Log("Archivo backup.txt se guardara!" + m_rank_igm + "<" + m_rank_data);
                }
            }


            checkpath();
            string m_file = filepath + backup_filename;
            //Pasar diccionario a string y post concatenados
            StreamWriter m_writer = new StreamWriter(m_file);
            string m_text = string.Empty;
            // The file is rewritten from scratch, so entries such as money "500/int" and gold
            // "20/int" give "money=500/int;gold=20/int;" in dictionary order, which is the format
            // Backup_load_from_file splits.
            foreach (string key in DatosBackup.Keys)
                m_text += key + "=" + DatosBackup[key] + ";";
            m_writer.Write(m_text);
            m_writer.Close();
        } catch (Exception) {
            UnityEngine.Debug.Log("Archivo backup.txt no se puede guardar");
        }
    }

    /// <summary>
    /// Recoverings the data.
    /// </summary>
    public static void Recovering_data()
    {
        // Restores only when both money and gold are present, so a backup that lacks either one
        // restores nothing.
        if ((DatosBackup.Count > 0) && DatosBackup.ContainsKey("money") && DatosBackup.ContainsKey("gold")) {
            UnityEngine.Debug.Log("DatosBackup count:" + DatosBackup.Count);
            foreach (string key in DatosBackup.Keys) {
                UnityEngine.Debug.Log("key:" + key);
                string[] m_tipo = DatosBackup[key].Split(new char[] { '/' });
                if (m_tipo.Length == 2) {
                    string kind = m_tipo[1];
                    // Unknown type tags are skipped; an int or float that cannot be parsed is
                    // stored as 0, because TryParse sets its out value to 0 on failure.
                    switch (kind) {
                    case "int":
                        int m_int = 0;
                        int.TryParse(m_tipo[0], out m_int);
                        PlayerPrefs.SetInt(key, m_int);
                        break;
                    case "string":
                        PlayerPrefs.SetString(key, m_tipo[0]);
                        break;
                    case "float":
                        float m_float = 0.0f;
                        float.TryParse(m_tipo[0], out m_float);
                        PlayerPrefs.SetFloat(key, m_float);
                        break;
                    }
                    UnityEngine.Debug.Log("recovering data:" + key + " value(" + m_tipo[1] + "): " + m_tipo[0]);
                }
            }  
        }
    }

    /// <summary>
    /// Backup_saves the int.
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    public static void backup_saveInt(string key, int value)
    {
        // Adds the entry or overwrites it with an "/int" tag; it stays in memory until
        // Backup_save_to_file runs.
        if (DatosBackup.ContainsKey(key)) {
            DatosBackup[key] = value + "/int";
        } else {
            string m_datos = value + "/int";
            DatosBackup.Add(key, m_datos);
        }
    }

    /// <summary>
    /// Backup_saves the float.
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    public static void backup_saveFloat(string key, float value)
    {
        // Same pattern with a "/float" tag, which Recovering_data reads back with float.TryParse.
        if (DatosBackup.ContainsKey(key)) {
            DatosBackup[key] = value + "/float";
        } else {
            string m_datos = value + "/float";
            DatosBackup.Add(key, m_datos);
        }
    }

    /// <summary>
    /// Backup_saves the string.
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    public static void backup_saveString(string key, string value)
    {
        // Same pattern with a "/string" tag; the string is stored as given, before the tag.
        if (DatosBackup.ContainsKey(key)) {
            DatosBackup[key] = value + "/string";
        } else {
            string m_datos = value + "/string";
            DatosBackup.Add(key, m_datos);
        }
    }

    /// <summary>
    /// Backup_deletes the string.
    /// </summary>
    /// <param name="key">Key.</param>
    public static void backup_deleteString(string key)
    {
        // Removes the key whatever its type tag; a key that is not present is ignored.
        if (DatosBackup.ContainsKey(key)) {
            DatosBackup.Remove(key);
        }
    }

    /// <summary>
    /// Backup_deletefiles this instance.
    /// </summary>
    public static void backup_deletefile()
    {
        // Deletes the file only when DeadHunter.MODE_DEVELOPER is set, and does nothing otherwise.
        if (DeadHunter.MODE_DEVELOPER) {
            checkpath();
            string m_file = filepath + backup_filename;
            if (File.Exists(m_file))
                File.Delete(m_file);
        }
    }
}
