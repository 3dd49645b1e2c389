/*
 * Fills a segmented bar and a text label for one upgrade stat of the selected weapon, with the
 * stat chosen by the show_ flags and read from WeaponsManager.
 */
using UnityEngine;

public class ProgressBarSelected : MonoBehaviour 
{
	public Renderer[] boxes;
	public int valor = 0;
	public bool show_power = false;
	public bool show_stability = false;
	public bool show_zoom = false;
	public bool show_capacity = false;
	public tk2dTextMesh value_text;


	void Start () 
	{
	}
	
	void Update () {
	}

	public void updateValues()
	{
		string valuetext = string.Empty;
		// The checks run in order, so if several flags are set, the last one's bar and text win.
		if( show_power )
		{
			updateBar( WeaponsManager.selected_status_upgrade_power );
			valuetext = ""+WeaponsManager.selected_actual_power;
		}
		if( show_stability )
		{
			updateBar( WeaponsManager.selected_status_upgrade_stability );
			valuetext = ""+(100 - Mathf.CeilToInt( 100.0f * (WeaponsManager.selected_actual_stability / DeadHunter.stability_max_value) ) ) + "%";
		}
		if( show_zoom )
		{
			updateBar( WeaponsManager.selected_status_upgrade_zoom );
			// Example: zoom_max_value 60 and an actual zoom of 50 give (60-50)*0.5, shown as "5x".
			valuetext = ""+((DeadHunter.zoom_max_value - WeaponsManager.selected_actual_zoom)*0.5f)+"x";
		}
		if( show_capacity )
		{
			updateBar( WeaponsManager.selected_status_upgrade_capacity );
			valuetext = ""+WeaponsManager.selected_actual_capacity;
		}
		if( value_text )
		{
			value_text.text =valuetext;
			value_text.Commit();
		}
	}

	void updateBar( int newvalue )
	{
		valor = newvalue;
		for( int i =0; i < boxes.Length ; i++ )
		{
			// This uses the same rule as ProgressBar: boxes 0 through valor are shown.
			if( valor >= i )
				boxes[i].enabled = true;
			else
				boxes[i].enabled = false;
		}
	}

}
