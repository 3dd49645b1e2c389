using System;

using UnityEngine;

/// <summary>
/// Represents a gameplay Collider
/// </summary>
[System.Serializable]
public class tk2dCollider2DData
{
	/// <summary>
	/// Starts as an empty array, so a newly constructed collider has no points rather than null.
	/// </summary>
	public Vector2[] points = new Vector2[0];
};
