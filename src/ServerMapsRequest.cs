using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controller of the ServerMaps scene: the list of local levels (own, examples, downloaded), the
/// selected level's summary, the tag filter, and the ways out: create, edit, test-play, share or
/// download a level, or back to the main menu.
/// </summary>
public class ServerMapsRequest : MonoBehaviour
{
	public List<ServerMaps.mapainfo> local_mapainfos;
	public ServerMaps.mapainfo local_mapainfo_selected;
	// -1 shows every level; otherwise only the levels of that tagtype.
	public int tagFiltered=-1;

	public localmission_info mission_template;
	public Transform missions_container;
	public tk2dUIScrollableArea missions_scrollArea;
	public List<localmission_info> missions_obj;

	public GameObject ui_selected;
	public tk2dTextMesh selected_description_text;
	public tk2dTextMesh selected_difficult_text;
	public tk2dTextMesh selected_zombies_text;
	public tk2dTextMesh selected_humans_text;
	public GameObject selected_helicopter;
	public GameObject btn_edit;
	public GameObject ui_nomissions;

	void Start()
	{
		DeadHunter.is_ui_window_opened=false;
		DeadHunter.MODE_LEVEL_LOCAL_EDITOR=false;
		DeadHunter.MODE_TEST_LOCALMISSION=false;
		ServerMaps.Load_ZombiesFile();
		update_list();
		// the game was opened from a level link: straight to the download
		if (DeadHunter.downloadFromURL) download_level();
	}

	/// <summary>
	/// Rereads the local folder and rebuilds one row per readable level that passes the tag filter.
	/// The selection is kept while its level is still listed.
	/// </summary>
	public void update_list()
	{
		ServerMaps.getFilesfromLocalFolder();
		local_mapainfos=new List<ServerMaps.mapainfo>();
		foreach (ServerMaps.mapainfo m in ServerMaps.local_maps) if (m!=null) local_mapainfos.Add(m);

		foreach (localmission_info row in missions_obj) Destroy(row.gameObject);
		missions_obj=new List<localmission_info>();
		mission_template.gameObject.SetActive(false);

		ServerMaps.mapainfo stillselected=null;
		foreach (ServerMaps.mapainfo m in local_mapainfos)
		{
			if (local_mapainfo_selected!=null && m.path==local_mapainfo_selected.path) stillselected=m;
			if (tagFiltered!=-1 && m.tagtype!=tagFiltered) continue;
			GameObject go=(GameObject)Instantiate(mission_template.gameObject);
			go.transform.parent=missions_container;
			go.transform.localPosition=new Vector3(0,-12*missions_obj.Count,0);
			localmission_info row=go.GetComponent<localmission_info>();
			row.myserverrequest=this;
			row.mymapainfo=m;
			row.isselected=(stillselected==m);
			go.SetActive(true);
			row.update_info();
			missions_obj.Add(row);
		}
		missions_scrollArea.ContentLength=missions_obj.Count*12;
		ui_nomissions.SetActive(local_mapainfos.Count==0);

		local_mapainfo_selected=stillselected;
		ServerMaps.local_map_selected=stillselected;
		show_selected();
	}

	void show_selected()
	{
		ui_selected.SetActive(local_mapainfo_selected!=null);
		if (local_mapainfo_selected==null) return;
		selected_description_text.text=local_mapainfo_selected.description;
		selected_description_text.Commit();
		selected_difficult_text.text=ServerMaps.modefrommission(local_mapainfo_selected.difficult);
		selected_difficult_text.Commit();
		selected_zombies_text.text=local_mapainfo_selected.zombies+string.Empty;
		selected_zombies_text.Commit();
		selected_humans_text.text=local_mapainfo_selected.humans+string.Empty;
		selected_humans_text.Commit();
		selected_helicopter.SetActive(local_mapainfo_selected.helicopter>0);
		// levels of other players are played and shared, not edited
		btn_edit.SetActive(local_mapainfo_selected.iscreatedbyuser && !local_mapainfo_selected.isdownloaded);
	}

	public void select_local_map(ServerMaps.mapainfo m)
	{
		local_mapainfo_selected=m;
		ServerMaps.local_map_selected=m;
		foreach (localmission_info row in missions_obj)
		{
			row.isselected=(row.mymapainfo==m);
			row.update_info();
		}
		show_selected();
	}

	public void delete_local_mission(ServerMaps.mapainfo m)
	{
		ServerMaps.delete_local_mission(m.path);
		PlayerPrefs.DeleteKey(m.path+"_tested");
		PlayerPrefs.DeleteKey(m.path);
		if (local_mapainfo_selected==m) local_mapainfo_selected=null;
		update_list();
	}

	/// <summary>
	/// Shows only the levels of that tag; the same tag again shows all.
	/// </summary>
	public void filterByTag(int tag)
	{
		tagFiltered=(tagFiltered==tag)?-1:tag;
		update_list();
	}

	void create_level()
	{
		Instantiate(Resources.Load("Prefabs/ui_create_level"));
	}

	/// <summary>
	/// ui_create_level has set up the new empty level in LoadMission: open it in the editor.
	/// </summary>
	public void create_new_local_mission()
	{
		DeadHunter.is_ui_window_opened=false;
		DeadHunter.MODE_LEVEL_LOCAL_EDITOR=true;
		Application.LoadLevel(LoadMission.scenename);
	}

	void edit_local_mission()
	{
		if (local_mapainfo_selected==null) return;
		ServerMaps.newemptymission=false;
		ServerMaps.carga_local_mision_inLoadMission(local_mapainfo_selected.path,local_mapainfo_selected.region);
		DeadHunter.MODE_LEVEL_LOCAL_EDITOR=true;
		Application.LoadLevel(LoadMission.scenename);
	}

	/// <summary>
	/// Plays the selected level as a mission; a win marks it tested (ui_resultado).
	/// </summary>
	public void play_external_mission()
	{
		if (local_mapainfo_selected==null) return;
		DeadHunter.is_ui_window_opened=false;
		ServerMaps.local_map_selected=local_mapainfo_selected;
		ServerMaps.carga_local_mision_inLoadMission(local_mapainfo_selected.path,local_mapainfo_selected.region);
		DeadHunter.MODE_TEST_LOCALMISSION=true;
		DeadHunter.MODE_LEVEL_LOCAL_EDITOR=false;
		Application.LoadLevel(LoadMission.scenename);
	}

	void share_level()
	{
		if (local_mapainfo_selected==null) return;
		Instantiate(Resources.Load("Prefabs/ui_share_level"));
	}

	void download_level()
	{
		Instantiate(Resources.Load("Prefabs/ui_download_level"));
	}

	public void go_back()
	{
		Application.LoadLevel("main");
	}
}
