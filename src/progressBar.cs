/*
 * Shows two segmented bars by enabling renderers up to a stored value.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour 
{
	public Renderer[] boxes;
	public Renderer[] boxes_yellow;
	public int valor = 0;
	public int valor_yellow = 0;

	void Start () 
	{
	}
	
	void Update () {
	}
	
	public void updateBar( int newvalue )
	{
		valor = newvalue;
		for( int i =0; i < boxes.Length ; i++ )
		{
			// Box i lights when valor >= i, so value 2 lights boxes 0 to 2, and any negative value
			// hides them all.
			if( valor >= i )
				boxes[i].enabled = true;
			else
				boxes[i].enabled = false;
		}
	}

	public void updateBarYellow( int newvalue )
	{
		valor_yellow = newvalue;
		for( int i =0; i < boxes_yellow.Length ; i++ )
		{
			if( valor_yellow >= i )
				boxes_yellow[i].enabled = true;
			else
				boxes_yellow[i].enabled = false;
		}
	}
}
