using System;

using UnityEngine;

/// <summary>
/// Represents a single character in a font
/// </summary>
[System.Serializable]
public class tk2dFontChar
{
	/// <summary>
	/// v0 is the top left vertex coordinate of the rectangle.
	/// </summary>
	public Vector3 p0;
	/// <summary>
	/// v1 is the bottom right vertex coordinate of the rectangle.
	/// </summary>
	public Vector3 p1;
	/// <summary>
	/// normalized uv of v0
	/// </summary>
	public Vector3 uv0;
	/// <summary>
	/// normalized uv of v1
	/// </summary>
	public Vector3 uv1;
	public bool flipped;
	
	/// <summary>
	/// Used for gradients, uvs.
	/// </summary>
	public Vector2[] gradientUv;
	
	/// <summary>
	/// How far should the cursor advance after placing this char?
	/// </summary>
	public float advance;

	/// <summary>
	/// Stays 0 unless the loaded font data assigns another channel.
	/// </summary>
	public int channel = 0;
};
