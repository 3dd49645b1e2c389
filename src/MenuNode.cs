/*
 * Marks a menu entry with a scene name set in the inspector.
 */
using UnityEngine;

public class MenuNode : MonoBehaviour {

	public string sceneName;
}
