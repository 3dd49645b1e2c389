/*
 * Shows one zombie at a time on a viewing stand and lets the player step through ids 21 to 38,
 * wrapping at both ends. Start must build the permitted-id list and load the id/name/description
 * table first, because spawning and labelling both read them. Each spawn replaces the previous
 * model and tints any id missing from the permitted list. A pair of self-rescheduling Invoke calls
 * keeps the current model's Animator alternating between ground-down and ground-up triggers.
 */
using UnityEngine;
using System.Collections.Generic; //List
using System.IO; //Directory

public class ZombieScene : MonoBehaviour {
	
	GameObject myzombie;
	public Transform zombie_ref;

	public tk2dTextMesh zombiename;
	public tk2dTextMesh zombiedescription;

	public int numberid=21;
	List<int> superzombies_permitted;
	public GameObject ui_blocked;
	public GameObject ui_description;

	public Material BlackMaterial;

	List<int> list_zombies_id;
	List<string> list_zombies_names;
	List<string> list_zombies_description;

	Animator anim;

	// Use this for initialization
	void Start () {
		DeadHunter.ultima_pantalla_visitada="ZombieRoom Screen";

		check_zombies_blocked();
		Load_ZombiesFile();

		// The requested id is used only when it is non-zero and listed in the loaded table;
		// otherwise the inspector value, e.g. 21, stays.
		if (DeadHunter.zombie_permitted_inRoom!=0 && list_zombies_id.Contains(DeadHunter.zombie_permitted_inRoom))
			numberid=DeadHunter.zombie_permitted_inRoom;

		generapersons(numberid);
		updatename();
		// Integer Random.Range excludes the maximum, so the first ground-down comes after 3 to 7
		// seconds.
		Invoke ("down_zombie",Random.Range(3,8));
	}
	
	// Update is called once per frame
	void Update () {
	}

	void generapersons(int id){
		Debug.Log("zombie:"+id);
		if(myzombie!=null){
			myzombie.SetActive(false);
			Destroy(myzombie);
			myzombie=null;
		}

		float escala=1.0f;
		switch(id){
			case 7:
			case 8:
			case 9:
				myzombie=Instantiate(Resources.Load("Prefabs/character07"),zombie_ref.position,zombie_ref.rotation) as GameObject;
			break;
			// Each special id has its own prefab, e.g. 25 loads Prefabs/characterSp25; ids 7 to 9
			// share character07 and any other id falls back to character01v2.
			case 21: case 22: case 23: case 24: case 25: case 26: case 27: case 28: case 29: case 30: case 31: case 32: case 33: case 34: case 35: case 36: case 37: case 38:
				string route_prefab="Prefabs/characterSp"+id;
				myzombie=Instantiate(Resources.Load(route_prefab),zombie_ref.position,zombie_ref.rotation) as GameObject;
			break;

			default:
				myzombie=Instantiate(Resources.Load("Prefabs/character01v2"),zombie_ref.position,zombie_ref.rotation) as GameObject;
			break;
		}
		myzombie.SetActive(true);
		myzombie.name="zombie"+id;
		PersonControl2 myperson=myzombie.GetComponent<PersonControl2>();
		myperson.person_actual_type=2;
		myperson.isobjetive=1;
		myperson.damage_objetive=1f;
		myperson.startspeed=0;
		myperson.start_to_up=0; //evita la explosion
		myperson.start_to_walk=0;//evito que el zombie ande
		// Ids below 20 pick body variant id-2, e.g. 8 gives 6; special ids use body 0.
		if(id<20){
			myperson.cuerpo_id=id-2;//solo es necesario que el personaje tenga otro cuerpo en los zombies base
		}else{
			myperson.cuerpo_id=0;
		}
		// A locked zombie keeps its model but is drawn in BlackMaterial with the blocked panel
		// shown; the description panel is hidden either way.
		if(!superzombies_permitted.Contains(id)){
			myperson.bodyrenderer.sharedMaterial=BlackMaterial;
			ui_blocked.SetActive(true);
			ui_description.SetActive(false);
		}else{	
			ui_blocked.SetActive(false);
			ui_description.SetActive(false);
		}
		
		// The animation loop reads this field, so after a switch the pending trigger lands on the
		// new model.
		anim=myzombie.GetComponent<Animator>();
	}

	void button_back(){
		// Clearing the requested id makes the next visit start from the default numberid.
		DeadHunter.zombie_permitted_inRoom=0; //ya tenemos el id, hay que borrarlo
		Application.LoadLevel("missions");
	}

	void button_nextzombie(){
		numberid++;
		if(numberid>38){
			numberid=21;
		}
		generapersons(numberid);
		updatename();
	}
	void button_previouszombie(){
		numberid--;
		if(numberid<21){
			numberid=38;	
		}
		generapersons(numberid);
		updatename();
	}
	void updatename(){
		//PROCESAR EL NOMBRE!
		if(list_zombies_id.Contains(numberid)){
			int indexzombie=list_zombies_id.IndexOf(numberid);				
			zombiename.text=list_zombies_names[indexzombie];
		}else{
			zombiename.text=string.Empty;
		}
		zombiename.Commit();
	}

	void down_zombie(){
		// If no Animator is found when this runs, nothing is rescheduled and the down/up loop
		// stops.
		if(anim){
			anim.SetTrigger("bitgrounddown");
			// The model stays down 4 to 6 seconds, then up_zombie waits 7 to 14 seconds before the
			// next dive.
			Invoke ("up_zombie",Random.Range(4,7));	
		}
	}
	void up_zombie(){
		if(anim){
			anim.SetTrigger("bitgroundup");
			Invoke ("down_zombie",Random.Range(7,15));
		}
	}

	void check_zombies_blocked(){
		string zombie_classicVSPlus = PlayerPrefs.GetString("editorplus", "A");
		// The value Z of the editorplus preference unlocks all 18 special ids.
		if (zombie_classicVSPlus == "Z") { //TODOS LOS ZOMBIES SON PERMITIDOS

			List<int> list_superzombies_permitted=new List<int>();
			list_superzombies_permitted.Add(21);
			list_superzombies_permitted.Add(25);
			list_superzombies_permitted.Add(22);
			list_superzombies_permitted.Add(24);
			list_superzombies_permitted.Add(26);
			list_superzombies_permitted.Add(29);
			list_superzombies_permitted.Add(28);
			list_superzombies_permitted.Add(30);
			list_superzombies_permitted.Add(23);
			list_superzombies_permitted.Add(32);
			list_superzombies_permitted.Add(33);
			list_superzombies_permitted.Add(36);
			list_superzombies_permitted.Add(35);
			list_superzombies_permitted.Add(31);
			list_superzombies_permitted.Add(27);
			list_superzombies_permitted.Add(34);
			list_superzombies_permitted.Add(37);
			list_superzombies_permitted.Add(38);

			this.superzombies_permitted = list_superzombies_permitted;

		}
		else { //SOLO LOS QUE SE VAN HABILTIANDO POR EL COMBUSTIBLE
			int[] zombie_special_common = { 21, 25, 22, 24 };
			int[] zombie_special_rare = { 26, 29, 28, 30 };
			int[] zombie_special_epic = { 23, 32, 33, 36 };
			int[] zombie_special_secret = { 35, 31, 37, 38 };
			int[] zombie_special_reserved = { 27, 34, 27, 34 };

			superzombies_permitted = new List<int>();
			int counter;
			// Otherwise tiers 1 to 4 each unlock a prefix of their four ids by the saved
			// last_zombie_day_unblocked_N value: 2 gives the first, 3 two, 4 three and 99 all
			// four, while 0 or any other value gives none; tier 2 saved as 3 adds 26 and 29.
			for (counter = 1; counter < 5; counter++) {
				int last_day_unblocked = SaveLoadData.loadInt ("last_zombie_day_unblocked_" + counter,0);
				int[] zombie_selected_type = new int[4];
				switch (counter) {
				case 1:
					zombie_selected_type = zombie_special_common;
					break;
				case 2:
					zombie_selected_type = zombie_special_rare;
					break;
				case 3:
					zombie_selected_type = zombie_special_epic;
					break;
				case 4:
					zombie_selected_type = zombie_special_secret;
					break;
				case 5:
					zombie_selected_type = zombie_special_reserved;
					break;
				}
				switch (last_day_unblocked) {
				case 2:
					superzombies_permitted.Add (zombie_selected_type [0]);
					break;
				case 3:
					superzombies_permitted.Add (zombie_selected_type [0]);
					superzombies_permitted.Add (zombie_selected_type [1]);
					break;
				case 4:
					superzombies_permitted.Add (zombie_selected_type [0]);
					superzombies_permitted.Add (zombie_selected_type [1]);
					superzombies_permitted.Add (zombie_selected_type [2]);
					break;
				case 99:
					superzombies_permitted.Add (zombie_selected_type [0]);
					superzombies_permitted.Add (zombie_selected_type [1]);
					superzombies_permitted.Add (zombie_selected_type [2]);
					superzombies_permitted.Add (zombie_selected_type [3]);
					break;
				}
			}
			//Añadimos a los superzombies permitidos el que esta reclamando el juego
			if (DeadHunter.zombie_permitted_inRoom != 0 && !superzombies_permitted.Contains (DeadHunter.zombie_permitted_inRoom))
				superzombies_permitted.Add (DeadHunter.zombie_permitted_inRoom);
			
			Debug.Log("superzombies permitted:"+superzombies_permitted);
			
			string temp_content = string.Empty;
			foreach (int current_zombie in superzombies_permitted)
				temp_content += current_zombie + " // ";
			
			Debug.Log("superzombies permitted:"+temp_content);
		}
	}

	public void Load_ZombiesFile(){
		string ZombiesName = "zombiesroom";
		
		// load files from Resources
		Debug.Log("LOAD zombies ");
		AssetBundle CurrentBundle= AssetBundleManager.getAssetBundle();
		TextAsset t=new TextAsset();
		
		bool found_in_assetbundle=true;
		// The bundle copy is taken only when a bundle exists, the first-load flag is set, its text
		// is non-empty and its first field is 21, as in 21;name;description; otherwise
		// found_in_assetbundle stays true and Resources supplies the file.
		if(CurrentBundle && DeadHunter.FirstLoadFromAssetBundle){
			TextAsset tmp=CurrentBundle.Load(ZombiesName,typeof(TextAsset)) as TextAsset;
			if(tmp && tmp.text.Length>0){
				string[] datafile=tmp.text.Split(";"[0]);
				if(datafile[0]=="21")
				{
					Debug.Log("Load_zombies, CACHE ASSET BUNDLE:"+ZombiesName);
					t=tmp;
					found_in_assetbundle=false;
				}
			}
		}
		
		if(found_in_assetbundle){
			t=(TextAsset)Resources.Load(ZombiesName, typeof(TextAsset));
		}
		Stream dataStream = new MemoryStream(t.bytes);
		StreamReader reader = new StreamReader(dataStream);

		int counter=0;			
		
		list_zombies_id=new List<int>();
		list_zombies_names=new List<string>();
		list_zombies_description=new List<string>();

		using (StreamReader streamReader = new StreamReader(dataStream))
		{
			int numberline=0;
			string linetext;
			while((linetext = streamReader.ReadLine()) != null)
			{
				// Every line must read id;name;description: an empty or non-numeric id makes
				// int.Parse throw, and fewer than three fields throws an index error, which aborts
				// the load.
				string[] parts=linetext.Split(";"[0]);
				
				list_zombies_id.Add(int.Parse(parts[0]));
				list_zombies_names.Add(parts[1]);
				list_zombies_description.Add(parts[2]);
			}
		}
		reader.Close();
		Debug.Log("zombies listado total:"+list_zombies_id.Count);
	}

}
