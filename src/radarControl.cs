/*
 * Builds a minimap radar. On first activation it clones one mark per zombie, human and boxhelp
 * object under the player mark. After that it runs every 0.6 seconds, moving each mark to the
 * scaled offset between the player and its target and hiding marks for dead targets or inactive
 * boxes. The map image shifts by the player's scaled position, and the player mark turns to match
 * the player's heading. Starting must run before radar, and activarRadar ensures this through the
 * started flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class RadarControl : MonoBehaviour 
{
	private createmutantes mycreatemutantes;
	private AutoFireCS myautofire;
	private Transform tr_player;
	public Transform tr_player_mark;
	public GameObject zombie_mark_template;
	private List<GameObject> tr_zombies_mark;
	public GameObject caja_mark_template;
	private boxhelp[] tr_cajas;
	public GameObject human_mark_template;
	private List<GameObject> tr_human_mark;
	
	
	private List<GameObject> tr_cajas_mark;
	
	/// <summary>
	/// Scale from world units to radar units; Starting overrides it per map.
	/// </summary>
	private float multiplierlejania = 0.0025f;
	private List<tk2dRadar> mytkradars;
	private bool started = false;
	
	public GameObject tr_map;
	public GameObject map1;
	public GameObject map2;
	public GameObject map3;
	public GameObject map4;

	void Starting () 
	{
		started = true;
		mycreatemutantes = FindObjectOfType<createmutantes>() as createmutantes;
		myautofire = FindObjectOfType<AutoFireCS>() as AutoFireCS;
		if(myautofire)
			tr_player = myautofire.player;
		
		mytkradars = new List<tk2dRadar>();
		
		
		tr_zombies_mark = new List<GameObject>();
		// Zombie marks are made for zombies plus humans, so spare slots exist beyond the current
		// zombie count; radar hides those.
		for(int i = 0; i < mycreatemutantes.zombiestr.Count + mycreatemutantes.humanstr.Count; i++)
		{
			GameObject onezombie = Instantiate( zombie_mark_template,tr_player_mark.position,tr_player_mark.rotation) as GameObject;
			onezombie.transform.parent = tr_player_mark.transform;
			tr_zombies_mark.Add( onezombie );
			tk2dRadar tkradar = onezombie.GetComponent<tk2dRadar>();
			if(tkradar)
				mytkradars.Add( tkradar );
		}
		// The template is hidden only after cloning, so the clones start active.
		zombie_mark_template.SetActive( false );

		tr_human_mark = new List<GameObject>();
		for(int i = 0; i < mycreatemutantes.humanstr.Count; i++)
		{
			GameObject onezombie = Instantiate( human_mark_template,tr_player_mark.position,tr_player_mark.rotation) as GameObject;
			onezombie.transform.parent = tr_player_mark.transform;
			
			tr_human_mark.Add( onezombie );
			tk2dRadar tkradar = onezombie.GetComponent<tk2dRadar>();
			if(tkradar)
				mytkradars.Add( tkradar );
		}
		human_mark_template.SetActive( false );
		
		
		// Boxes are gathered once; boxhelp objects created later get no mark.
		tr_cajas = FindObjectsOfType(typeof(boxhelp)) as boxhelp[];
		
		tr_cajas_mark = new List<GameObject>();
		for(int i = 0; i < tr_cajas.Length; i++)
		{
			GameObject onecaja = Instantiate( caja_mark_template,tr_player_mark.position,tr_player_mark.rotation) as GameObject;
			onecaja.transform.parent = tr_player_mark.transform;
			
			tr_cajas_mark.Add( onecaja );
			tk2dRadar tkradar = onecaja.GetComponent<tk2dRadar>();
			if(tkradar)
				mytkradars.Add( tkradar );
		}
		caja_mark_template.SetActive( false );

		// Each listed map gets its own scale and map object; any other value keeps the default
		// scale and enables no map.
		int mymap = LoadMission.mission_map;
		switch(mymap)
		{
		case 1: 
			multiplierlejania = 0.0025f;
			map1.SetActive(true);
			break;
		case 2: 
			multiplierlejania = 0.0021f;
			map2.SetActive(true);
			break;
		case 3: 
			multiplierlejania = 0.002f;
			map3.SetActive(true);
			break;
		case 4: 
			multiplierlejania = 0.002f;
			map4.SetActive(true);
			break;
		default:
			multiplierlejania = 0.0025f;
			break;
		}

	}
	
	public void activarRadar()
	{
		if(!started)
			Starting();
		
		// radar first runs 0.6 seconds after activation and then every 0.6 seconds until
		// desactivarRadar cancels it.
		InvokeRepeating( "radar", 0.6f,0.6f );
		
		foreach( tk2dRadar mytk in mytkradars)
		{
			mytk.startParpadeo();	
		}
	}
	
	public void desactivarRadar()
	{
		CancelInvoke( "radar" );
	}
	
	void radar()
	{
		for(int i = 0; i < mycreatemutantes.zombiestr.Count; i++)
		{
			// Index i of zombiesPersonControl, zombiestr and tr_zombies_mark must refer to the
			// same zombie.
			if( !mycreatemutantes.zombiesPersonControl[i].isdead )
			{
				Vector3 relativePos = tr_player.position -  mycreatemutantes.zombiestr[i].position;
				tr_zombies_mark[i].SetActive( true );
			
				// World X maps to radar X and world Z to negated radar Y; for example, a player at
				// (100,0,40), a zombie at the origin and scale 0.0025 give (0.25,-0.1,0).
				tr_zombies_mark[i].transform.localPosition = new Vector3(relativePos.x*multiplierlejania, -1.0f * relativePos.z*multiplierlejania, 0);
			}
			else
			{
				tr_zombies_mark[i].SetActive( false );
			}
		}
		
		//zombies cleaner
		if(tr_zombies_mark.Count > mycreatemutantes.zombiestr.Count)
		{
			// Marks beyond the current zombie count are hidden, which covers the extra slots made
			// in Starting.
			for( int j = mycreatemutantes.zombiestr.Count; j < tr_zombies_mark.Count; j++ )
			{
				if(tr_zombies_mark[j].activeSelf)
					tr_zombies_mark[j].SetActive( false );
			}
		}
		

		//humans
		for(int i = 0; i < mycreatemutantes.humanstr.Count; i++)
		{
			if( !mycreatemutantes.humanPersonControl[i].isdead )
			{
				Vector3 relativePos = tr_player.position -  mycreatemutantes.humanstr[i].position;
				tr_human_mark[i].SetActive( true );
				
				tr_human_mark[i].transform.localPosition = new Vector3(relativePos.x*multiplierlejania, -1.0f * relativePos.z*multiplierlejania, 0);
			}
			else
			{
				tr_human_mark[i].SetActive( false );
			}
		}

		
		
		
		for(int i = 0; i < tr_cajas.Length; i++)
		{
			Vector3 relativePos = tr_player.position -  tr_cajas[i].transform.position;
			if( tr_cajas[i].isActive )
				tr_cajas_mark[i].SetActive( true );
			else
				tr_cajas_mark[i].SetActive( false );
			
			// Box marks are repositioned even while hidden, so they are already in place when
			// shown.
			tr_cajas_mark[i].transform.localPosition = new Vector3(relativePos.x*multiplierlejania, -1.0f * relativePos.z*multiplierlejania, 0);
		}

		//START player mark
		Vector3 tempp = tr_player.position;
		// The map moves by the player's scaled position, while the player mark keeps its own local
		// position.
		tr_map.transform.localPosition = new Vector3(tempp.x*multiplierlejania,  -1.0f*tempp.z*multiplierlejania, 0);
		
		Vector3 tempr = tr_player.eulerAngles;
		// Heading becomes a Z rotation of 90 minus yaw: yaw 90 gives 0, and yaw 0 gives 90.
		tr_player_mark.localEulerAngles = new Vector3(0, 0, 90.0f-tempr.y);
		//END player mark
	}
	
	void Update () {
	}
}
