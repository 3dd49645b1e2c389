/*
 * Fills one player row of a ranking list from its public string fields: update_info copies them
 * into tk2d text meshes and toggles the row's objects. The row whose id matches
 * FBParameters.userId gets a YOU suffix, a different gradient and no plus icon. situation picks
 * which bubble shows, and a selected row gets gradient 7 and its background.
 */
using UnityEngine;

public class fb_player_info : MonoBehaviour
{
	public DHFacebook myfacebook;
	
	public string ui_id_string;
	public string ui_pos_string;
	public string ui_name_string;
	public string ui_score_string;	
	public int situation;
	public string notification_id;
	
	public tk2dTextMesh ui_pos;
	public tk2dTextMesh ui_name;
	public tk2dTextMesh ui_score;
	public GameObject bubble_received_dog;
	public GameObject bubble_request_dog;
	public GameObject bgbt;
	public bool isselected;
	public GameObject plus;
	
	

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void update_info()
	{
		ui_pos.text = ui_pos_string;
		ui_pos.Commit();
		
		if(ui_id_string==FBParameters.userId){
			ui_name.text=ui_name_string+" < " +LoadLanguage.gettext("YOU")+string.Empty;
			ui_name.textureGradient=0;//5=transparent
			ui_score.textureGradient=0;
			plus.SetActive(false);
			
		}else{
			ui_name.text = ui_name_string;
			ui_name.textureGradient=5;
			ui_score.textureGradient=5;
			plus.SetActive(true);
		}
		ui_name.Commit();
		
		
		ui_score.text = ui_score_string;
		ui_score.Commit ();
		// Runs after the identity check, so situations 1 and 2 hide plus even on other players'
		// rows; other values leave both bubbles as they were.
		switch(situation){
			case 0:
				bubble_received_dog.SetActive(false);
				bubble_request_dog.SetActive(false);
				break;
			case 1:
				bubble_received_dog.SetActive(false);
				bubble_request_dog.SetActive(true);
				plus.SetActive(false);
				break;
			case 2:
				bubble_received_dog.SetActive(true);
				bubble_request_dog.SetActive(false);
				plus.SetActive(false);
				break;
		}
			
		
		
		// Placed last, so a selected row's gradient 7 replaces the 0 or 5 set above.
		if(isselected){
			ui_name.textureGradient = 7;
			ui_score.textureGradient = 7;
			bgbt.SetActive(true);
		}else{
			bgbt.SetActive(false);
		}
		
		
	}
	
	[System.Obsolete("Deleted", false)]
	public void select_this_player()
	{
	}

}
