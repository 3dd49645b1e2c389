using System.Collections.Generic;
using UnityEngine;

//Clase abstracta para poder añadir el handler que queramos a un objeto
public abstract class AbstractSliceHandler : MonoBehaviour
{
	/// <summary>
	/// Called with the pieces produced by a slice; does nothing unless overridden.
	/// </summary>
	public virtual void handleSlice( GameObject[] results )
	{}

	public virtual bool cloneAlternate(Dictionary<string, bool> hierarchyPresence)
	{
		// Returning true accepts every clone by default.
		return true;
	}
}
