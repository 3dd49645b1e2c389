/*
 * Stores strings, ints and floats in PlayerPrefs as Base64 text of AES ciphertext, under the same
 * key name, so PlayerPrefs.HasKey and DeleteKey act on them directly. Cipher derives both the AES
 * key and IV from Secret plus the pref key, so each pref key encrypts differently. Ints and floats
 * are written and read through SetString and GetString as invariant-culture text.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// PlayerPrefs whose values are stored encrypted under their own key, so PlayerPrefs.HasKey sees
/// them. A value that does not decrypt (edited by hand) reads as the default.
/// </summary>
public static class EncryptedPlayerPrefs
{
	const string VersionKey = "encrypted_prefs_version";
	const int Version = 1;
	const string Secret = "prefs-v1";

	public static void SaveVersion()
	{
		PlayerPrefs.SetInt(VersionKey, Version);
	}

	static ICryptoTransform Cipher(string key, bool encrypt)
	{
		Aes aes = Aes.Create();
		// SHA-256 yields 32 bytes, used as an AES-256 key; MD5 of that hash yields the 16 bytes
		// the IV needs.
		byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(Secret + key));
		aes.Key = hash;
		aes.IV = MD5.HashData(hash);
		return encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
	}

	public static void SetString(string key, string value)
	{
		byte[] plain = Encoding.UTF8.GetBytes(value ?? "");
		PlayerPrefs.SetString(key, Convert.ToBase64String(Cipher(key, true).TransformFinalBlock(plain, 0, plain.Length)));
	}

	public static string GetString(string key, string defaultValue = "")
	{
		if (!PlayerPrefs.HasKey(key))
			return defaultValue;
		try
		{
			byte[] data = Convert.FromBase64String(PlayerPrefs.GetString(key));
			return Encoding.UTF8.GetString(Cipher(key, false).TransformFinalBlock(data, 0, data.Length));
		}
		catch (Exception)
		{
			return defaultValue;
		}
	}

	public static void SetInt(string key, int value)
	{
		SetString(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static int GetInt(string key, int defaultValue = 0)
	{
		int value;
		// Passing null as GetString's default makes a missing or undecryptable value fail
		// TryParse, so it reads as defaultValue.
		return int.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}

	public static void SetFloat(string key, float value)
	{
		// The "R" format keeps enough digits for the text to parse back to the same float.
		SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
	}

	public static float GetFloat(string key, float defaultValue = 0f)
	{
		float value;
		return float.TryParse(GetString(key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}

	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public static void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
	}
}
