/*
 * Shows the consecutive-days reward window. Unless the newnewRewards preference is 1, Start
 * highlights the slot for DeadHunter.dayslogged and marks a window as open.
 */
using UnityEngine;

public class ui_daily_generator : MonoBehaviour 
{
	public tk2dSlicedSprite barradiaconsecutivo;
	public GameObject[] rec_verdes;
	public tk2dTextMesh[] textoscap;
	public tk2dTextMesh maintitle;

	void Start () 
	{
		int justclosedpopup=PlayerPrefs.GetInt("newnewRewards",0);
		if (justclosedpopup!=1)
		{
		updateToDay(DeadHunter.dayslogged);
		DeadHunter.is_ui_window_opened=true;
		}
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	}

	private void updateToDay(int dia)
	{
		maintitle.text=LoadLanguage.gettext("Dias consecutivos jugados")+": "+dia;
		maintitle.Commit();
		// Day d picks slot d-1, clamped to 0 through 4: day 1 gives slot 0, day 9 gives slot 4,
		// and day 0 gives slot 0.
		int n=Mathf.Max(0,Mathf.Min(4,dia-1));
		rec_verdes[n].SetActive(true);
		textoscap[n].scale=new Vector3(5.0f,5.0f,5.0f);
		textoscap[n].textureGradient=4;


	}
	/// <summary>
	/// Hides the window instead of destroying it.
	/// </summary>
	private void close()
	{
		DeadHunter.is_ui_window_opened=false;
		this.gameObject.SetActive(false);
	}
}
