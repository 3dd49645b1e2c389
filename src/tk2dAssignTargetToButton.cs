using UnityEngine;

/// <summary>
/// Points the tk2d buttons of a spawned panel at another object: updatetarget() sets newtarget as
/// the message target of every tk2dUIItem under this object.
/// </summary>
public class tk2dAssignTargetToButton : MonoBehaviour
{
	public GameObject newtarget;

	public void updatetarget()
	{
		foreach (tk2dUIItem item in GetComponentsInChildren<tk2dUIItem>(true))
			item.sendMessageTarget = newtarget;
	}
}
