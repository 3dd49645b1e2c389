/*
 * Passes slice requests on a child object to its parent Hackable, and removes itself on Start when
 * no parent is set.
 */
using UnityEngine;

public class ChildOfHackable : MonoBehaviour, ISliceable
{
	[HideInInspector]
	public Hackable parentHackable;

	void Start()
	{
		if (parentHackable == null)
		{
			Debug.LogWarning("Unconfigured ChildOfHackable found. Removing. If you added this to an object yourself, please remove it.");
			// Remove self
			DestroyImmediate(this);
		}
	}

	public GameObject[] Slice(Vector3 positionInWorldSpace, Vector3 normalInWorldSpace)
	{
		return parentHackable.Slice(positionInWorldSpace, normalInWorldSpace);
	}
}
