/*
 * Stores game values as strings through EncryptedPlayerPrefs, with typed load helpers that test
 * presence with PlayerPrefs.HasKey and otherwise return a default. It also reads an encrypted save
 * file into a string dictionary: the text is decrypted, split on '=' into entries, and each entry
 * is split on ';' into a key and a value. Encrypt and Decrypt report failure only through the
 * static flags ErrorAlEncryptar and ErrorFile, so callers check those right after each call.
 */
using UnityEngine;


using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

using System.Collections.Generic;               // for dictionary
using System.Xml.Serialization;

 
public class SaveLoadData : MonoBehaviour {
    
    /// <summary>
    /// These strings feed both Encrypt and Decrypt, so changing any of them makes data already
    /// written undecryptable; vectorKey is the IV and must encode to 16 ASCII bytes to match
    /// Rijndael's default 128-bit block.
    /// </summary>
    private static readonly string passwordHash = "PASSWORD_PLACEHOLDER";
    private static readonly string saltKey = "SALT_PLACEHOLDER";
    private static readonly string vectorKey = "IV_PLACEHOLDER16";

    /// <summary>
    /// Datos holds the pairs restored from the backup file; DatosCheck is rebuilt on every
    /// is_data_on_file_ok call.
    /// </summary>
    public static Dictionary<string, string> Datos = new Dictionary<string, string>();
    public static Dictionary<string, string> DatosCheck = new Dictionary<string, string>();
    public static bool fileloaded= false;
    public static string filepath= string.Empty;
    public static string myfilename = "dhsaved.dat";
    public static string myfilenamebackup = "dhsaved_backup.dat";
    public static string myfilenametemp = "dhtemp.dat";

	public static bool ErrorFile = false;
	public static bool ErrorAlEncryptar = false;

    /// <summary>
    /// Picks the save folder: persistentDataPath on Android and iOS, otherwise a DataPlayer folder
    /// beside the data folder; it ends in a slash because file names are appended directly.
    /// </summary>
    public static void checkpath()
    {

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            filepath = Application.persistentDataPath + "/";
            
        else if (Application.platform == RuntimePlatform.WindowsWebPlayer)
            filepath = Application.dataPath + "/../DataPlayer/";
        else
            filepath = Application.dataPath + "/../DataPlayer/";
    }
    public static void resetall()
    {
        PlayerPrefs.SetInt("savePrefs",1);
    }
    void Start()
    {
        
    }
    /// <summary>
    /// Counts lines in the given text, not in a file on disk: "a\nb" gives 2.
    /// </summary>
    private static int CountLinesInFile(string f)
    {
        int count = 0;
        using (System.IO.StringReader reader = new System.IO.StringReader(f))
        {
            while (reader.ReadLine() != null)
            {
                count++;
            }
            return count;
        }
    }
	public static float loadFloat(string key, float defaultvalue = 0f){
		// Presence is tested on PlayerPrefs with the same key name passed to EncryptedPlayerPrefs;
		// a missing key returns defaultvalue without reading.
		if (PlayerPrefs.HasKey (key)) {
			float thevalue = defaultvalue;
			// If parsing fails, TryParse writes 0 into thevalue, so the result is 0 rather than
			// defaultvalue.
			float.TryParse(EncryptedPlayerPrefs.GetString(key),out thevalue);
			return thevalue;
		}
		else
			return defaultvalue; 
	}
	public static void saveFloat(string key, float value, bool savingtofile = false){
		// Stored with three decimals, so 1.23456 is saved as "1.235" and reads back as 1.235.
		string valorslocal = value.ToString("0.000");
		
		EncryptedPlayerPrefs.SetString(key, valorslocal);
	}
	public static string loadString(string key, string defaultvalue){
		if (PlayerPrefs.HasKey (key)) 
			return EncryptedPlayerPrefs.GetString(key);
		else
			return defaultvalue; 
	}
	public static void saveString(string key, string value, bool savingtofile){
		EncryptedPlayerPrefs.SetString(key, value);		
	}

	public static void saveInt(string key, int value, bool savingtofile = false){
		// Appending an empty string turns the int into its decimal text, for example 42 into "42".
		string valorslocal=value+string.Empty;
		EncryptedPlayerPrefs.SetString(key, valorslocal);
    }
    public static void Save<T>(string key, T value, PlayerPrefsStringDataSerializer<T> serializer)
    {
        EncryptedPlayerPrefs.SetString(key, serializer.Save(value));
    }
    /// <summary>
    /// Any exception from the serializer, such as on corrupt stored text, yields defaultValue
    /// instead of propagating.
    /// </summary>
    public static T Load<T> (string key, PlayerPrefsStringDataSerializer<T> serializer, T defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            try
            {
                return serializer.Load(EncryptedPlayerPrefs.GetString(key));
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
        else
            return defaultValue;
    }

    public static void SaveLong(string key, long value)
    {
        EncryptedPlayerPrefs.SetString(key, value.ToString());
    }

    public static long LoadLong(string key, long defaultValue)
    {
        if (PlayerPrefs.HasKey(key)) 
        {
            long thevalue = defaultValue;
			// On a parse failure the key and the raw PlayerPrefs text are logged through Metricas,
			// and thevalue is left at 0.
			if(!long.TryParse(EncryptedPlayerPrefs.GetString(key),out thevalue))
			{
				Debug.Log("ERROR AL LEER VARIABLE INT: "+key);
				
				Metricas.flurry_logErrorEncrypted(key,PlayerPrefs.GetString(key), "_parseLong", DeadHunter.version);
			}
			return thevalue;
        }
        else
            return defaultValue;
    }
    
    /// <summary>
    /// Adds one to the stored count: 4 becomes 5, and a missing key becomes 1 because loadInt
    /// defaults to 0.
    /// </summary>
    public static void saveIntIncremental(string key, int value)
    {
        int valorActual = 1 + loadInt(key, 0);
        saveInt(key, valorActual,false);
    }
    public static int loadInt(string key, int defaultvalue = 0)
    {
        if (PlayerPrefs.HasKey(key))
        {
			int thevalue = defaultvalue;
			if(!int.TryParse(EncryptedPlayerPrefs.GetString(key),out thevalue))
            {
				Debug.Log("ERROR AL LEER VARIABLE INT: "+key);

                Metricas.flurry_logErrorEncrypted(key, PlayerPrefs.GetString(key),"_parseInt", DeadHunter.version);
            }
			return thevalue;
        }
        else
            return defaultvalue;  

    }
    
    /// <summary>
    /// Returns true only if the file exists, its contents decrypt or are empty, and the parsed
    /// pairs include a gold or money key; an empty file parses to no pairs and so returns false.
    /// </summary>
    public static bool is_data_on_file_ok(string myfilecheck)
    {

        if (filepath == string.Empty)
            checkpath();
        string filename = filepath + myfilecheck;
        if (!File.Exists(filename))
            return false;

        StreamReader _StreamReader = new StreamReader(filename);
        string fileContents = _StreamReader.ReadToEnd();
        if (fileContents.Length > 0)
        {
            fileContents = Decrypt(fileContents);
			if(ErrorFile)
			{
				_StreamReader.Close();
				return false;
			}
        }
        DatosCheck.Clear();
        DatosCheck = new Dictionary<string, string>();

        // Entries are separated by '=' and key from value by ';': "gold;100=level;3" gives
        // gold→100 and level→3, while entries with no ';' or with more than one are skipped. A
        // repeated key makes Dictionary.Add throw.
        string[] MisLineas = fileContents.Split(new char[] { '=' });
        foreach (string line in MisLineas)
        {
            string[] lines = line.Split(new char[] { ';' });
            if (lines.Length == 2)
                DatosCheck.Add(lines[0], lines[1]);
        }
        _StreamReader.Close();

        if (!DatosCheck.ContainsKey("gold") && !DatosCheck.ContainsKey("money"))
        {
            return false;
        }

        return true;
    }
    
    public static void load_from_file()
    {
    }
    /// <summary>
    /// Replaces Datos with the backup's pairs and sets fileloaded; a missing backup only logs.
    /// </summary>
    public static void load_from_backupfile()
    {
        if (filepath == string.Empty)
            checkpath();
        string filename = filepath + myfilenamebackup;
        if (File.Exists(filename))
        {
            Debug.Log("Archivo corrupto. Recuperando backup");
            StreamReader _StreamReader = new StreamReader(filename);
            string fileContents = _StreamReader.ReadToEnd();
            if (fileContents.Length > 0)
            {
                // Datos is replaced only when the backup has content that decrypts; an empty or
                // undecryptable backup leaves Datos and fileloaded unchanged.
                fileContents = Decrypt(fileContents);
				if(ErrorFile)
				{
					_StreamReader.Close();
					return;
				}
                Datos = new Dictionary<string, string>();

                string[] MisLineas = fileContents.Split(new char[] { '=' });
                foreach (string line in MisLineas)
                {
                    string[] lines = line.Split(new char[] { ';' });

                    if(lines.Length==2)
                        Datos.Add(lines[0], lines[1]);
                }

                _StreamReader.Close();
                fileloaded = true;
            }
        }
        else
            Debug.Log("Archivo backup no existe");
    }

    
    public static void save_to_file() 
    {
    }
    
    public static void deleteKey(string key, bool savetofile = false)
    {
		if (PlayerPrefs.HasKey (key))
			EncryptedPlayerPrefs.DeleteKey (key);
    }
    
    public static bool exist(string key)
    {
		if (PlayerPrefs.HasKey(key))
			return true;
        return false;
    }

    /// <summary>
    /// The text is UTF-8 encoded, encrypted with Rijndael in CBC mode under a 32-byte key derived
    /// by Rfc2898DeriveBytes from the device identifier plus passwordHash, and returned as Base64.
    /// Because the key includes the device identifier, output from one device cannot be decrypted
    /// on another. On any failure ErrorAlEncryptar is set and the plain text is returned.
    /// </summary>
    public static string Encrypt(string plainText)
    {
		ErrorAlEncryptar = false;
		//desabilitado para poder debuggear y editar los archivos
		if (!DeadHunter.SAVEDATA_ENCRYPTED)
			return plainText;

		//see: http://stackoverflow.com/a/16249326
		//see: http://stackoverflow.com/a/10366194
		try{      
        var plainTextBytes = Encoding.UTF8.GetBytes(plainText);			       
        var keyBytes = new Rfc2898DeriveBytes(SystemInfo.deviceUniqueIdentifier + passwordHash, Encoding.ASCII.GetBytes(saltKey)).GetBytes(256 / 8);
        var symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC, Padding = PaddingMode.Zeros };
        var encryptor = symmetricKey.CreateEncryptor(keyBytes, Encoding.ASCII.GetBytes(vectorKey));

        byte[] cipherTextBytes;
        using (var memoryStream = new MemoryStream())
        {
            using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
            {
                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                // FlushFinalBlock must run before ToArray so the zero-padded last block is already
                // in the stream; copying first would drop it.
                cryptoStream.FlushFinalBlock();
                cipherTextBytes = memoryStream.ToArray();
                cryptoStream.Close();
            }
            memoryStream.Close();
        }
        return Convert.ToBase64String(cipherTextBytes);

		}catch(Exception)
		{
			Debug.Log("Error al encryptar o codigo no puede ser encryptado");
			ErrorAlEncryptar =	true;
			return plainText;
		}
    }

    /// <summary>
    /// Reverses Encrypt with the same derived key and IV. Padding is None here, so the zero bytes
    /// that Encrypt added to fill the last 16-byte block survive decryption and are removed by
    /// TrimEnd. Invalid Base64 or any other failure sets ErrorFile and returns the input unchanged.
    /// </summary>
    public static string Decrypt(string encryptedText)
    {
        if (!DeadHunter.SAVEDATA_ENCRYPTED)
            return encryptedText;

		ErrorFile = false;
		//see: http://stackoverflow.com/a/16249326
		//see: http://stackoverflow.com/a/10366194
		try{
        var cipherTextBytes = Convert.FromBase64String(encryptedText);
        var keyBytes = new Rfc2898DeriveBytes(SystemInfo.deviceUniqueIdentifier + passwordHash, Encoding.ASCII.GetBytes(saltKey)).GetBytes(256 / 8);
        var symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC, Padding = PaddingMode.None };
        var decryptor = symmetricKey.CreateDecryptor(keyBytes, Encoding.ASCII.GetBytes(vectorKey));
        var memoryStream = new MemoryStream(cipherTextBytes);
        var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
        // Plaintext is never longer than its ciphertext, so a buffer of that length holds the
        // whole result.
        var plainTextBytes = new byte[cipherTextBytes.Length];
        var byteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
        memoryStream.Close();
        cryptoStream.Close();
        return Encoding.UTF8.GetString(plainTextBytes, 0, byteCount).TrimEnd("\0".ToCharArray());
		}catch(Exception)
		{
			Debug.Log("Error en decryptar o codigo no puede ser decryptado");
			ErrorFile = true;
			return encryptedText;
		}
    }
}
