using UnityEngine;

public class tipoObjeto : MonoBehaviour {
	/// <summary>
	/// Explicit values 0 to 5, so code storing the numeric value depends on this order.
	/// </summary>
	public enum material{
		zombie = 0,
        concrete = 1,
        water = 2,
        glass = 3,
        wood = 4,
        metal = 5,
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
