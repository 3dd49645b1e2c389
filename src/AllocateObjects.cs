/*
 * Keeps weapon objects alive across scene loads. addobject stores each object and its name at the
 * same index of two lists and parents it here. Each load deactivates active ones, and destroying
 * this holder destroys them.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllocateObjects : MonoBehaviour {
public List<string> allocate_weapons_name;
public List<GameObject> allocate_weapons;
public Transform myparent;
	// Use this for initialization
	void Start () {
		myparent=transform;
		// Lists are recreated here, so anything added before Start is dropped from them.
		allocate_weapons=new List<GameObject>();
		allocate_weapons_name=new List<string>();
		DontDestroyOnLoad(this);
	}
	
	void OnLevelWasLoaded( int level ) {
		foreach(GameObject tmp_obj in allocate_weapons)
			if(tmp_obj && tmp_obj.activeSelf)tmp_obj.SetActive(false);
	
	}
	
	public void addobject(GameObject obj, string nombre)
	{
		allocate_weapons.Add(obj);
		allocate_weapons_name.Add(nombre);
		obj.transform.parent=myparent;
	}
	// Update is called once per frame
	void Update () {
	}
	
	void OnDestroy()
	{
		foreach(GameObject obj in allocate_weapons)
			Destroy(obj);
		
	}
}
