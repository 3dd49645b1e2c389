/*
 * ScriptableObject asset that holds a reference to one Unity object.
 */
using UnityEngine;

public class tk2dResource : ScriptableObject 
{
	public Object objectReference;
}
