/*
 * Holds a car id, level and paint id as plain data.
 */
using UnityEngine;



public class Infos {

	public Infos ()
	{
	}
	public Infos (int id,int level,string paint){
		CarId = id;
		CarLevel = level;
		PaintId = paint;
	}
	public int CarId {
		get;
		set;
	}

	public int CarLevel {
		get;
		set;
	}

	public string PaintId {
		get;
		set;
	}
}
