using System;

using UnityEngine;

/// <summary>
/// Represents a kerning override for a pair of characters
/// </summary>
[System.Serializable]
public class tk2dFontKerning
{
	/// <summary>
	/// c0 and c1 name the two characters of the pair that amount applies to.
	/// </summary>
	[SerializeField]
	public int c0;
	[SerializeField]
	public int c1;
	[SerializeField]
	public float amount;
};
