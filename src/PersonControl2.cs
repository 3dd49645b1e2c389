/*
 * Runs one character in a shooting scene that is either a human or a zombie, and can change from
 * human to zombie. Start uses person_actual_type to pick the mesh, texture, animator flags and
 * tag. It then snaps the character to the ground with a repeating downward raycast and schedules
 * idle variation. activarzombie and activarhumano set Invoke timers for getting up and starting to
 * walk, and the freeze and slow-motion methods pause and reschedule those timers. Each Update
 * reads the animator state, eases actualspeed toward targetspeed and moves the character, or a
 * linked boat transform, through waypoints_intermedios to targetOfthePerson. activaBody adds up
 * hit damage until the body becomes a ragdoll that is frozen after 4 s and later destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PersonControl2 : MonoBehaviour {
	
	/// <summary>
	/// When set, starttowalk uses a fixed target speed of 2 instead of startspeed.
	/// </summary>
	public bool isControlbyPlayer = false;
	public AutoFireCS autofirecs;
	/// <summary>
	/// Makes sure convierteenzombie reports the attacked human to autofirecs.humano_atacado at most
	/// once.
	/// </summary>
	private bool sendtoautofire = false;
	
	public bool isActive = false;
	public bool findejuego = false;
	
	
	/// <summary>
	/// Index into human_bodies, human_maintextures and zombie_maintextures, so it must be in range
	/// for each array that check_person_type reads.
	/// </summary>
	public int cuerpo_id = 0;
	public Renderer bodyrenderer;
	public SkinnedMeshRenderer meshrenderer;
	public Mesh[] human_bodies;
	public Texture[] human_maintextures;
	public Texture[] zombie_maintextures;
	
	
	
	public Texture neckbloodTexture;
	public Material DecalMaterial;
	/// <summary>
	/// Two-slot array built by AddDecalMaterial: the body material in slot 0 and the neck decal in
	/// slot 1, which the decal methods read as materials[1].
	/// </summary>
	private Material[] materialestotales;
	public Texture zombieTexture;
	/// <summary>
	/// Material list saved by AddRadarMaterial and put back by RemoveRadarMaterial when the fade
	/// ends.
	/// </summary>
	private Material[] materiales_preradar;
	/// <summary>
	/// Material list saved by AddSpankyMaterial. The flag below lets RemoveSpankysMaterial restore
	/// it once, and only after a save.
	/// </summary>
	private Material[] materiales_preSpankys;
	private bool materiales_preSpankys_assigned = false;
	
	
	private Animator anim;
	public AnimatorStateInfo currentBaseState;
	
	private AnimatorStateInfo nextBaseState;

    /// <summary>
    /// Hashes compared against currentBaseState.nameHash in Update and changehumanlook. The strings
    /// must match the animator controller's full state paths, or those checks never match.
    /// </summary>
    private static int idleState = Animator.StringToHash("Base Layer.human_idle");
	private static int lookState = Animator.StringToHash("Base Layer.human_look");
	private static int idleAlertaState = Animator.StringToHash("Base Layer.human_idle_alerta");
	private static int mirandoState = Animator.StringToHash("Base Layer.human_mirando");
	private static int asustadoState = Animator.StringToHash("Base Layer.human_asustado");
	private static int agachadoState = Animator.StringToHash("Base Layer.human_agachado");
	private static int agonyState = Animator.StringToHash("Base Layer.agony");
	private static int humanmordidoScreamState = Animator.StringToHash("Base Layer.human_mordido");
	
	private static int zombieLocomotionState = Animator.StringToHash("Base Layer.zombie_locomotion");
	private static int zombieAttackState = Animator.StringToHash("Base Layer.zombie_attack");
	private static int zombieMuerdeState = Animator.StringToHash("Base Layer.zombie_neck_bite");
	private static int zombieinitialScreamState = Animator.StringToHash("Base Layer.zombie_initial_scream");
	private static int zombiegroundState = Animator.StringToHash("Base Layer.zombie_ground");
	private CapsuleCollider col;

	/// <summary>
	/// 0 sets up a human. 1 to 4 set up zombies that start with the "mordido", plain,
	/// "bitgrounddown" or "downzombie" animation, as chosen in check_person_type.
	/// </summary>
	public int person_actual_type = 0;
	
	/// <summary>
	/// Set to 1 when humano_to_zombie moves this character into the zombie lists.
	/// </summary>
	public int isobjetive = 0;
	public Transform initialpos;
	public Transform targetOfthePerson;
	
	/// <summary>
	/// Consumed in step with waittimes and spawnIDs. Reaching a waypoint removes the first entry of
	/// all three lists and then reads spawnIDs[0], so spawnIDs needs more entries than there are
	/// waypoints.
	/// </summary>
	public List<Transform> waypoints_intermedios;
	public List<float> waittimes;
	private bool iswaittime = false;
	
	public int initial_spawnID;
	public List<int> spawnIDs;
	public int actual_spawnID = 0;
	
	/// <summary>
	/// actualspeed is eased toward targetspeed in Update. starttowalk applies startspeed.
	/// start_to_up and start_to_walk are delays in seconds, added together by activarzombie.
	/// </summary>
	public float actualspeed = 0f;
	public float targetspeed = 0f;
	public float startspeed = 0f;
	public float start_to_up = 0f;
	public float start_to_walk = 0f;
	
	/// <summary>
	/// When set, Update moves and turns barcotransf and then copies its position and rotation onto
	/// this transform.
	/// </summary>
	public bool islinktobarco = false;
	public Transform barcotransf;
	private bool is_linkbarco_rotation = false;
	
	
	/// <summary>
	/// Damage total at which activaBody switches from a hit reaction to the ragdoll.
	/// </summary>
	public float damage_objetive = 100f;
	public float damage = 0f;
	
	public bool ishuman = false;
	public bool isdead = false;
	public bool ishumanlooking = false;
	public bool ishumanatacado = false;
	public bool iszombieattacking = false;
	
	public Transform centro;
	public Transform cadera1;
	public Transform cadera2;
	public Transform pierna1;
	public Transform pierna2;
	public Transform pecho;
	public Transform cuello;
	public Transform hombro1;
	public Transform hombro2;
	public Transform brazo1;
	public Transform brazo2;
	
	public bool isRigidbodyActivated = false;
	public tk2dUIProgressBar progressBar;
	
	public Transform tr;
	public LayerMask onlyRaycast;
	private Camera cameramain;
	
	public GameObject bloodbiter;
	
	
	
	/// <summary>
	/// Reused for the squared distance to the current waypoint, the final target or initialpos.
	/// Update compares it with 15 to set activar_cam_muerte.
	/// </summary>
	public float sqrDistmax = 10f;
	public bool activar_cam_muerte = false;
	
	/// <summary>
	/// play_audio_1 reschedules itself forever, so it has to be cancelled here.
	/// </summary>
	void OnDisable(){
		CancelInvoke("play_audio_1");
	}
	
	void Start () {
		if(bloodbiter) bloodbiter.SetActive(false);
		anim = this.GetComponent<Animator>();
		tr = this.transform;
		
		
		
		// The health bar starts full and hidden. activaBody shows it on the first hit.
		progressBar.Value = 1f;
		progressBar.gameObject.SetActive(false);
		// Needs anim already fetched above, because every case except 0 sets animator parameters.
		check_person_type();
		
		// cameramain stays null in the editor modes. updateprogressbar reads it whenever the bar
		// is not full.
		if(!DeadHunter.MODE_LEVEL_EDITOR && !DeadHunter.MODE_LEVEL_LOCAL_EDITOR){
			GameObject camera_main = GameObject.Find("CameraPlayer");
			if(camera_main) cameramain = camera_main.GetComponent<Camera>();	
		}
		
		
		// A fast character samples the ground every 0.5 s and blends height at rate 0.5, instead
		// of every 1.5 s at rate 1. check_person_type has just set actualspeed to 0 for types 0 to
		// 4, so this branch only applies to other type values.
		float repeatRayYaxisTime = 1.5f;
		if(actualspeed > 1.5f){
			repeatRayYaxisTime = 0.5f;
			rapidezYaxis = 0.5f;
		}
		InvokeRepeating("rayYaxis",1f,repeatRayYaxisTime);
		// Samples once now and snaps y at once, so the first frame is already on the ground. If
		// the ray misses, posY stays 0.
		rayYaxis();
		tr.position = new Vector3(tr.position.x,posY,tr.position.z);
			
		// Picks a new idle blend every 6 s after a random 1 to 2 s start.
		InvokeRepeating("changeidlevalue",Random.Range(1f,2f), 6f);
		
		
		additional_fx = GetComponent<AudioSource>();
		if(additional_fx) additional_fx.volume = DeadHunter.effects_volumen*0.6f;
		
		// Turns the spawn settings into four cases that tell play_audio_1 which axis and direction
		// to compare. For example, a nonzero offsetX_max with invertX > 0 gives 0, which pans
		// right when the zombie's x is beyond look_position.x.
		if(autofirecs){
			if(autofirecs.spawnplayervalues[autofirecs.spawnID].offsetX_max != 0f){
				if(autofirecs.spawnplayervalues[autofirecs.spawnID].invertX > 0)
					player_ubicacion = 0;
				else
					player_ubicacion = 1;					
			}else{
				if(autofirecs.spawnplayervalues[autofirecs.spawnID].invertX > 0)
					player_ubicacion = 2;
				else
					player_ubicacion = 3;					
			}
		}
	}
	
	
	private float timeStartScript = 0f;
	/// <summary>
	/// Walking starts after the sum of both delays, and getting up after start_to_up alone. For
	/// example, up 2 and walk 3 trigger the getting-up animation at 2 s and starttowalk at 5 s. A
	/// zero delay marks that step done at once.
	/// </summary>
	public void activarzombie(){
		float objectivetimewaittowalk = 0f;
		timeStartScript = Time.time;
		if(start_to_walk > 0f) objectivetimewaittowalk += start_to_walk;
		else start_to_walk_done = true;
		
		if(start_to_up > 0f) objectivetimewaittowalk += start_to_up;
		else start_to_up_done = true;
		
		// Type 3 uses the "bitgroundup" trigger and type 4 uses "upandzombie" through
		// upzombie_action. The latter respects freezing and slow motion.
		if(start_to_up > 0f && person_actual_type == 3) Invoke("bitgroundup_action", start_to_up);
		if(start_to_up > 0f && person_actual_type == 4) Invoke("upzombie_action", start_to_up);

		if(start_to_walk > 0f) Invoke("starttowalk", objectivetimewaittowalk);
		else isActive = true;
		
		// The integer Random.Range excludes its upper bound, so the first growl comes after 8 to
		// 19 s.
		if(autofirecs && DeadHunter.effects_volumen > 0f) Invoke("play_audio_1", Random.Range(8,20));
	}
	
	
	/// <summary>
	/// Plays a random growl, panned hard left or right depending on which side of
	/// autofirecs.look_position the zombie stands. It only plays while status_game is 2 and the
	/// character is a living zombie, but it always reschedules itself 10 to 19 s later.
	/// </summary>
	void play_audio_1(){
		if(additional_fx && audio_inicial_zombies.Length>0 && DeadHunter.status_game == 2 && !ishuman && !isdead){				
			switch(player_ubicacion){
				case 0:
					if(tr.position.x > autofirecs.look_position.x) additional_fx.pan = 1f;
					else additional_fx.pan = -1f;
					break;
				case 1:
					if(tr.position.x < autofirecs.look_position.x) additional_fx.pan = 1f;
					else additional_fx.pan = -1f;
					break;
				case 2:
					if(tr.position.z < autofirecs.look_position.z) additional_fx.pan = 1f;
					else additional_fx.pan = -1f;
					break;
				case 3:
					if(tr.position.z > autofirecs.look_position.z) additional_fx.pan = 1f;
					else additional_fx.pan = -1f;
					break;
			}
			if(DeadHunter.effects_volumen > 0f)
				additional_fx.PlayOneShot(audio_inicial_zombies[Random.Range(0, audio_inicial_zombies.Length)], DeadHunter.effects_volumen*0.5f);
		}
		
		Invoke("play_audio_1", Random.Range(10,20));
	}
	
	/// <summary>
	/// Humans have no getting-up phase, so only the walk delay is scheduled.
	/// </summary>
	public void activarhumano(){
		timeStartScript = Time.time;
		float objectivetimewaittowalk = 0f;
		start_to_up_done = true;
		
		if(start_to_walk > 0f) objectivetimewaittowalk += start_to_walk;
		else start_to_walk_done = true;
		
		if(start_to_walk > 0f) Invoke("starttowalk", objectivetimewaittowalk);
	}
	
	
	public bool start_to_walk_done = false;
	private float timeStarttowalkWhenFreeze = 0f;
	/// <summary>
	/// If the character is frozen or in slow motion when the timer fires, this only records the
	/// time and does not start walking. unfreeze_animation or updateSpeedAnimation reschedules the
	/// call later.
	/// </summary>
	private void starttowalk(){
		if(isfreezeAnimation){
			timeStarttowalkWhenFreeze = Time.time;
		}else{
			if(isSpankyactive){
				timeStartwalkWhenSpanky = Time.time;
			}else{
				start_to_walk_done = true;
				targetspeed = startspeed;
				if(isControlbyPlayer) targetspeed = 2f;
				isActive = true;
			}
		}
	}
	
	/// <summary>
	/// Always sets actualspeed to 0 for types 0 to 4. The final SetFloat then pushes that speed to
	/// the animator.
	/// </summary>
	private void check_person_type(){
		if(human_bodies.Length > 0) meshrenderer.sharedMesh = human_bodies[cuerpo_id];
		if(DeadHunter.resolucion == DeadHunter.ResolutionGame.High) meshrenderer.quality = SkinQuality.Bone1;
		
		meshrenderer.quality = SkinQuality.Bone1;
		
		switch(person_actual_type){
		case 0:
			actualspeed = 0f;
			ishuman = true;
			// The decal has to be added as slot 1 before addDecalTexture writes to materials[1].
			// The neck blood starts fully transparent and is faded in by salesangre.
			AddDecalMaterial();
			bodyrenderer.materials[0].mainTexture = human_maintextures[cuerpo_id];
			addDecalTexture(neckbloodTexture, 0f);
			meshrenderer.quality = SkinQuality.Bone1;
			this.gameObject.tag = "human";
			// Humans start with their limb colliders off. enable_human_extremidades turns them
			// back on when the human converts or dies.
			disable_human_extremidades();
			break;
			
		case 1:
			actualspeed = 0f;
			anim.SetTrigger("mordido");
			anim.SetBool("iszombie",true);
			ishuman = false;
			anim.SetInteger("typezombieaction", Random.Range(0,2));
			
			bodyrenderer.materials[0].mainTexture = zombie_maintextures[cuerpo_id];
			this.gameObject.tag = "zombie";
			break;
		case 2:
			actualspeed = 0f;
			ishuman = false;
			anim.SetBool("iszombie",true);
			anim.SetInteger("typezombieaction", Random.Range(0,2));
			bodyrenderer.materials[0].mainTexture = zombie_maintextures[cuerpo_id];
			this.gameObject.tag = "zombie";
			break;
		case 3:
			actualspeed = 0f;
			anim.SetTrigger("bitgrounddown");
			// Only body 0 schedules the "bitgroundup" trigger here. activarzombie also schedules
			// it when start_to_up is positive.
			if(cuerpo_id == 0) Invoke("bitgroundup_action", start_to_up);
			anim.SetBool("iszombie",true);
			ishuman = false;
			anim.SetInteger("typezombieaction", Random.Range(0,2));
			bodyrenderer.materials[0].mainTexture = zombie_maintextures[cuerpo_id];
			this.gameObject.tag = "zombie";
			break;
		case 4:
			actualspeed = 0f;
			anim.SetTrigger("downzombie");
			anim.SetBool("iszombie",true);
			ishuman = false;
			anim.SetInteger("typezombieaction", Random.Range(0,2));
			bodyrenderer.materials[0].mainTexture = zombie_maintextures[cuerpo_id];
			this.gameObject.tag = "zombie";
			break;
		}
		anim.SetFloat("speed",actualspeed);
	}
	
	
	/// <summary>
	/// Switches off the colliders on the arms, shoulders and legs. Each of these transforms must
	/// have a Collider.
	/// </summary>
	private void disable_human_extremidades(){
		brazo1.GetComponent<Collider>().enabled = false;
		brazo2.GetComponent<Collider>().enabled = false;
		hombro1.GetComponent<Collider>().enabled = false;
		hombro2.GetComponent<Collider>().enabled = false;
		pierna1.GetComponent<Collider>().enabled = false;
		pierna2.GetComponent<Collider>().enabled = false;
	}
	
	private void enable_human_extremidades(){
		brazo1.GetComponent<Collider>().enabled = true;
		brazo2.GetComponent<Collider>().enabled = true;
		hombro1.GetComponent<Collider>().enabled = true;
		hombro2.GetComponent<Collider>().enabled = true;
		pierna1.GetComponent<Collider>().enabled = true;
		pierna2.GetComponent<Collider>().enabled = true;
	}
	
	/// <summary>
	/// Like starttowalk, this only records the time while frozen or in slow motion, so that the
	/// resume logic can reschedule it.
	/// </summary>
	private void upzombie_action(){
		if(isfreezeAnimation) timeStarttoUpWhenFreeze = Time.time;
		else if(isSpankyactive) timeStartUpWhenSpanky = Time.time;
		else{
			start_to_up_done = true;
			if(anim) anim.SetTrigger("upandzombie");
		}
	}
	
	/// <summary>
	/// Runs only while nearly still (speed at most 0.1). There is a 1 in 5 chance of a scream,
	/// unless the character is attacking or inside DelaySpeed. The "idle" parameter then moves in
	/// 20 steps of 5% of the gap, 0.1 s apart, so 0.2 to 0.8 rises 0.03 per step. cancel_idle snaps
	/// it to the target after 2 s.
	/// </summary>
	private void changeidlevalue(){
		if(anim && actualspeed <= 0.1f){
			CancelInvoke("changing_idle_value");
			
			if(Random.Range(0,5) == 0 && !anim.GetBool("ataca") && !delayingspeed)
				anim.SetTrigger("scream");
			
			idle_target = Random.Range(0f,1f);
			idle_diference = (idle_target-idle_value)*0.05f;
			
			InvokeRepeating("changing_idle_value",0.1f,0.1f);
			Invoke("cancel_idle",2f);
		}
	}
	
	private void changing_idle_value(){
		idle_value += idle_diference;
		anim.SetFloat("idle",idle_value);
	}
	
	private void cancel_idle(){
		idle_value = idle_target;
		idle_diference = 0f;
		
		CancelInvoke("changing_idle_value");
		anim.SetFloat("idle",idle_value);
	}
	
	private void bitgroundup_action(){
		if(anim)
			anim.SetTrigger("bitgroundup");
	}
	
	/// <summary>
	/// Keeps only the first material and drops any decal or overlay slots.
	/// </summary>
	public void Unasolatextura(){
		Material[] midata = new Material[1]{bodyrenderer.materials[0]};
		bodyrenderer.sharedMaterials = midata;
	}
	
	/// <summary>
	/// Changes the overlay made by an Add*RadarMaterial method. RadarMaterial must have been set by
	/// one of them first.
	/// </summary>
	public void beZombieRadarMaterialAt(float alpha_target){
		RadarMaterial.color = new Color(1f,1f,1f,alpha_target);
	}
	
	
	/// <summary>
	/// Appends a red overlay. Instantiate gives this character its own copy of the material, so the
	/// colour change affects only it.
	/// </summary>
	public void beZombieAddRadarMaterial(){
		if(isdead == false){
			Material[] midataold = new Material[bodyrenderer.materials.Length];
			midataold = bodyrenderer.materials;
			
			Material[] midata = new Material[midataold.Length+1];
			
			for(int i = 0; i < midataold.Length; i++){
				midata[i] = midataold[i];
			}
			
			Material instanceMaterial = UnityEngine.Object.Instantiate (Resources.Load("materials/thinRadarRed", typeof(Material))) as Material;
			midata[midataold.Length] = instanceMaterial;
			
			instanceMaterial.color = new Color32(255,0,0,90);
			RadarMaterial = instanceMaterial;
			bodyrenderer.sharedMaterials = midata;
		}
	}
	
	private Material RadarMaterial;
	private float multiplier_speed_transform = 1f;
	/// <summary>
	/// Resets the fade counter and saves the current materials. It then appends a thin overlay, red
	/// at alpha 90/255 for zombies and green for humans.
	/// </summary>
	public void AddRadarMaterial(){
		counterRadar = 20;
		
		if(isdead == false){
			materiales_preradar = new Material[bodyrenderer.materials.Length];
			materiales_preradar = bodyrenderer.materials;
			Material[] midata = new Material[materiales_preradar.Length+1];
			for(int i = 0; i < materiales_preradar.Length; i++){
				midata[i] = materiales_preradar[i];
			}
			
			if(ishuman == false){
				Material instanceMaterial = Resources.Load("materials/thinRadarRed", typeof(Material)) as Material;
				midata[materiales_preradar.Length] = instanceMaterial;
				instanceMaterial.color = new Color32(255,0,0,90);
				RadarMaterial = instanceMaterial;
			}else{
				Material instanceMaterial = Resources.Load("materials/thinRadarGreen", typeof(Material)) as Material;
				midata[materiales_preradar.Length] = instanceMaterial;
				instanceMaterial.color = new Color32(0,255,0,90);
				RadarMaterial = instanceMaterial;
			}
			bodyrenderer.sharedMaterials = midata;
		}
	}
	
	
	private int counterRadar = 20;
	/// <summary>
	/// Fades the overlay over 20 calls, 1 s apart, with alpha = counter * 0.015: 0.285 on the first
	/// call, down to 0. It then restores the saved materials. A dead character stops the chain
	/// without restoring them.
	/// </summary>
	public void RemoveRadarMaterial(){
		if (isdead == false){
			if(counterRadar > 0){
				counterRadar--;
				Invoke("RemoveRadarMaterial",1f);
				
				float alpharadar = counterRadar*0.015f;
				RadarMaterial.color = new Color(RadarMaterial.color.r,RadarMaterial.color.g,
					RadarMaterial.color.b,alpharadar);
				
				return;
			}else if(materiales_preradar.Length > 0){
				bodyrenderer.sharedMaterials = materiales_preradar;
			}
		}
	}
	
	
	/// <summary>
	/// Only living zombies get the white overlay.
	/// </summary>
	public void AddSpankyMaterial(){
		if(isdead == false && ishuman == false){
			materiales_preSpankys_assigned = true;
			materiales_preSpankys = new Material[bodyrenderer.materials.Length];
			materiales_preSpankys = bodyrenderer.materials;
			Material[] midata = new Material[materiales_preSpankys.Length+1];
			for(int i = 0; i < materiales_preSpankys.Length; i++){
				midata[i] = materiales_preSpankys[i];
			}
			
			Material instanceMaterial = Resources.Load("materials/thinRadarWhite", typeof(Material)) as Material;
			midata[materiales_preSpankys.Length] = instanceMaterial;
			bodyrenderer.sharedMaterials = midata;
		}
	}
	
	public void RemoveSpankysMaterial(){
		if(ishuman == false && materiales_preSpankys_assigned == true){
			materiales_preSpankys_assigned = false;
			bodyrenderer.sharedMaterials = materiales_preSpankys;
		}
	}
	
	
	/// <summary>
	/// Only acts when the renderer has exactly one material, so calling it again does not stack
	/// decals.
	/// </summary>
	private void AddDecalMaterial(){
		if(bodyrenderer.materials.Length == 1){
			materialestotales = new Material[2];
			materialestotales[0] = bodyrenderer.material;
			materialestotales[1] = DecalMaterial;
			bodyrenderer.sharedMaterials = materialestotales;
		}
	}
	
	
	/// <summary>
	/// Sets the alpha of the decal's _TintColor on slot 1, keeping a fixed grey of 0.62.
	/// </summary>
	private void addDecalTexture(Texture mytexture, float initialalpha){
		bodyrenderer.materials[1].SetColor("_TintColor",new Color(0.62f, 0.62f, 0.62f, initialalpha));
	}
	
	
	/// <summary>
	/// Raises alpha by 0.025 every 0.05 s until it reaches finalvalue, so going from 0 to 1 takes
	/// 40 steps, about 2 s.
	/// </summary>
	private IEnumerator changeValueDecalTexture(float finalvalue){		
		float initialvalue = bodyrenderer.materials[1].GetColor("_TintColor").a;
		
		while(bodyrenderer.materials[1].GetColor("_TintColor").a < finalvalue){
			initialvalue += 0.025f;
			bodyrenderer.materials[1].SetColor("_TintColor",new Color(0.62f, 0.62f, 0.62f, initialvalue));
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	private void changeDecalTextureToZombie(){
		if(zombieTexture)
			bodyrenderer.materials[1].mainTexture = zombieTexture;
	}
	
	/// <summary>
	/// Stops the human and plays the bitten animation, with blood after 0.5 s. Conversion only
	/// happens if more than one human death is allowed and this bite stays within the limit. For
	/// example, with 3 permitted and 2 already reached, 3 &lt;= 3, so the human converts: the
	/// camera moves at 1 s and the change happens at 3 s.
	/// </summary>
	public void atacado(Vector3 target){
		Debug.Log(transform.name+" atacado!");
		targetspeed = 0f;
		anim.SetBool("iszombie",false);
		anim.SetTrigger("mordido");
		
		Invoke("salesangre",0.5f);
		
		if(LoadMission.human_died_permitted > 1 && DeadHunter.humanos_alcanzados + 1 <= LoadMission.human_died_permitted){
			changeDecalTextureToZombie();
			Invoke("humano_to_zombie",3f);
			Invoke("activarCamaraMordido",1f);
		}
	}
	
	/// <summary>
	/// Fades in the neck decal and attaches the blood effect to the first shoulder when blood
	/// effects are enabled. The effect is hidden again after 6 s.
	/// </summary>
	private void salesangre(){
		StartCoroutine("changeValueDecalTexture",1);
		if(bloodbiter && DeadHunter.show_bloodfx){
			bloodbiter.SetActive(true);
			bloodbiter.transform.parent = hombro1;
		}
		Invoke("endsalesangre",6f);	
	}
	
	private void endsalesangre(){
		if(bloodbiter) bloodbiter.SetActive(false);
	}
	
	
	/// <summary>
	/// Does nothing when the local multiplayer player is a zombie, in scene preview, or after the
	/// game has ended.
	/// </summary>
	private void humano_to_zombie(){
		if(DeadHunter.MODE_MULTIPLAYER && DeadHunter.MODE_MULTIPLAYER_ISZOMBIE) return;
		
		if(DeadHunter.MODE_SCENEPREVIEW == false && autofirecs.endgame == false){
			Debug.Log("se convierte en zombie!");
			var myscript = FindObjectOfType(typeof(createmutantes)) as createmutantes;
			if(myscript){
				// The index is read before removal so that the parallel warning lists, which are
				// kept in the same order as humanPersonControl, lose the matching entry.
				int index = myscript.humanPersonControl.IndexOf(this);
				myscript.humanPersonControl.Remove(this);
				myscript.zombiesPersonControl.Add(this);
				myscript.humanstr.Remove(this.transform);
				myscript.zombiestr.Add(this.transform);
				myscript.human_warnings.RemoveAt(index);
				myscript.warnings_orientations.RemoveAt(index);
				myscript.warnings_orientations_w.RemoveAt(index);
				isobjetive = 1;
				autofirecs.add_zombie_panels_zombies();
				enable_human_extremidades();
			}
			
			anim.SetBool("iszombie",true);
			isdead = false;
			
			// The second stage fires the "upandzombie" trigger 5 s later.
			Invoke("humano_to_zombie_2",5f);
		}
		
	}
	
	private void humano_to_zombie_2(){
		anim.SetTrigger("upandzombie");
	}
	
	private void activarCamaraMordido(){
		// Places the bite camera at a fixed offset above and behind the character.
		if(autofirecs) autofirecs.activarCamMordido(tr.position + new Vector3(-2f,18f,-20f));
	}
	
	
	
	/// <summary>
	/// Calls activaBody with multiplier 0, so the damage does not grow. ishuman is still true
	/// during that call, so a human always becomes a ragdoll. A zombie only does so if its damage
	/// has already reached damage_objetive.
	/// </summary>
	private void muere(){
		activaBody(100f, 0f, Vector3.zero, centro, tr.position, 3);
		ishuman = false;
	}
	
	
	/// <summary>
	/// Records where the last bite happened. If the character has a target and is not already
	/// attacking, it stops for 5 s through DelaySpeed (unless a waypoint wait is running), may play
	/// an attack sound, and clears "ataca" after 5 s.
	/// </summary>
	public void action_attack(){
		if(DeadHunter.MODE_SCENEPREVIEW) return;
		
		if(DeadHunter.MODE_MULTIPLAYER && DeadHunter.MODE_MULTIPLAYER_ISZOMBIE) return;
		autofirecs.lastzombiemordiendo_pos = tr.position;
		if(targetOfthePerson != null && !anim.GetBool ("ataca")){
			anim.SetBool ("ataca",true);
			actualspeed = 0f;
			if(!iswaittime) StartCoroutine(DelaySpeed(0f, targetspeed, 5.0f));
			if(additional_fx && audio_attack_zombies.Length>0 && bodyrenderer.isVisible 
				&& DeadHunter.status_game == 2
				&& DeadHunter.effects_volumen > 0f)
				additional_fx.PlayOneShot(audio_attack_zombies[Random.Range(0, audio_attack_zombies.Length)],0.75f);
			Invoke("continue_walk_after_attack",5f);
		}
	}
	
	/// <summary>
	/// Stops the character for DeadHunter.action_dog_time and plays attack variant 1. It deals 15%
	/// of damage_objetive only while damage is below 80% of it: with an objective of 100, damage 70
	/// goes to 85, while damage 80 takes nothing.
	/// </summary>
	public void action_dog_on(){
		if(!dog_attacking){
			StartCoroutine(DelaySpeed(0f, targetspeed, DeadHunter.action_dog_time));
			
			actualspeed = 0f;
			anim.SetInteger("typezombieaction",1);
			anim.SetBool ("ataca",true);
			
			Invoke("action_dog_off",DeadHunter.action_dog_time);
			if(damage < damage_objetive*0.8f) activaBody(damage_objetive*0.15f, 1f, this.transform.forward, pecho, pecho.position, 1);
			dog_attacking = true;
		}
	}
	
	public void action_dog_off(){
		anim.SetBool("ataca",false);
		dog_attacking = false;
	}
	
	private void continue_walk_after_attack(){
		anim.SetBool("ataca",false); 
	}

	/// <summary>
	/// The order matters: the link follow runs first, a frozen character returns before any
	/// animation or movement logic, and the state checks run before speed and movement.
	/// </summary>
	void Update () {
		
		if(linkMovementBool){
			tr.position = linkMovementTransform.position;
			if(linkRotationBool)
				tr.rotation = linkMovementTransform.rotation;
		}
		
		
		if (findejuego == true && actualspeed == 0f){
			isActive = false;
		}
		
		if(isfreezeAnimation){
			return;
		}else{
			currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
			nextBaseState = anim.GetNextAnimatorStateInfo(0);
			if(currentBaseState.nameHash == zombieLocomotionState){
			}
		}
		
		if(currentBaseState.nameHash == idleAlertaState && ishumanlooking == false && ishuman == true){
			ishumanlooking = true;
			changehumanlook();
		}
		
		if(currentBaseState.nameHash == mirandoState || currentBaseState.nameHash == asustadoState){
			
		}
		
		// ishumanatacado makes sure these conversion Invokes are queued only once, even though the
		// animator stays in the state for many frames.
		if(currentBaseState.nameHash == agonyState && ishumanatacado == false){
			ishumanatacado = true;
			Invoke("convierteenzombie",0.2f);
		}
		
		if(person_actual_type == 1){
			actualspeed = 0f;
		}
		
		if(currentBaseState.nameHash == humanmordidoScreamState && ishumanatacado == false){
			ishumanatacado = true;
			isdead = true;
			Invoke("convierteenzombie",0.75f);
		}

		// Queues a call on every frame spent in this state. Every call only changes type 1 to type
		// 2.
		if(currentBaseState.nameHash == zombieinitialScreamState){
			Invoke("zombietype2",2f);
		}
		if(currentBaseState.nameHash == zombieMuerdeState || currentBaseState.nameHash == zombieAttackState){
			if(iszombieattacking == false) iszombieattacking = true;
		}
		
		if(targetOfthePerson == null){
			targetspeed = 0f;
		}

		// Acceleration is 0.5 units/s², or 2 when a human is stopping, so a human slows from 2 to
		// 0 in 1 s.
		if(isActive){
			float aceleracion = 0.5f;
			if(targetspeed == 0f && ishuman == true) aceleracion = 2f;
			actualspeed = Mathf.MoveTowards(actualspeed,targetspeed,aceleracion*Time.deltaTime);
			
			anim.SetFloat("speed",actualspeed);
		}
		
		
		
		bool reached_linkbarco_wpi_position = false;
		// All movement is applied to targettrans, which is the boat when linked, and then copied
		// back onto tr.
		Transform targettrans = tr;
		if(islinktobarco) targettrans = barcotransf;
		
		if(targetOfthePerson && isdead == false){
			Vector3 targetpos = new Vector3(targetOfthePerson.position.x, targettrans.position.y, targetOfthePerson.position.z);
			if(waypoints_intermedios.Count > 0){
				sqrDistmax = (waypoints_intermedios[0].position - targettrans.position).sqrMagnitude;
				// A waypoint counts as reached within a squared distance of 0.5, about 0.71 units.
				// If a wait time is set, DelaySpeed stops the character for that many seconds.
				if(sqrDistmax < 0.5f){
					waypoints_intermedios.RemoveAt(0);
					if(islinktobarco) reached_linkbarco_wpi_position = true;
					if(waittimes[0] > 0f){
						StartCoroutine(DelaySpeed(0f, targetspeed, waittimes[0]));
					}
					waittimes.RemoveAt(0);
					spawnIDs.RemoveAt(0);
					actual_spawnID = spawnIDs[0];
				}
			}else{
				sqrDistmax = (targetOfthePerson.position - targettrans.position).sqrMagnitude;
				// The final target counts as reached within a squared distance of 0.2, about 0.45
				// units. The character then takes the last spawn ID and stops.
				if(sqrDistmax < 0.2f){
					actual_spawnID = spawnIDs[spawnIDs.Count-1];
					targetOfthePerson = null;
					targetspeed = 0f;
				}
			}
			
			// While the character is still on its initial spawn ID, the distance for the camera
			// flag is measured from initialpos instead.
			if(initial_spawnID == spawnIDs[0]){
				sqrDistmax = (initialpos.position - targettrans.position).sqrMagnitude;
			}
			
			if(waypoints_intermedios.Count > 0){
				targetpos = new Vector3(waypoints_intermedios[0].position.x, targettrans.position.y, waypoints_intermedios[0].position.z);
			}
			
			
			// True within sqrt(15), about 3.87 units. It is also forced to true when there is no
			// target or the character is dead.
			if(sqrDistmax < 15f){
				activar_cam_muerte = true;
			}else{
				activar_cam_muerte = false;
			}
			
			// Height always comes from the last ground raycast, not from the target.
			targetpos = new Vector3(targetpos.x,posY,targetpos.z);
			
			
			// Step length is speed times the slow-motion multiplier, so slow motion slows movement
			// as well as animation.
			targettrans.position = Vector3.MoveTowards(targettrans.position, targetpos, Time.deltaTime*actualspeed*multiplier_speed_transform);
			
			if(Mathf.Abs(targettrans.position.y - posY) > 0.05f && islinktobarco == false)
				targettrans.position = Vector3.Lerp(targettrans.position, new Vector3(targettrans.position.x, targetpos.y, targettrans.position.z), Time.deltaTime*rapidezYaxis);
			
			if(islinktobarco == false){
				Vector3 lookatpos = targetpos - targettrans.position;
				Quaternion rotation = Quaternion.LookRotation(lookatpos);
				// The lerp factor is actualspeed * 0.5, so a speed of 2 or more faces the target
				// at once and a standing character does not turn.
				targettrans.rotation = Quaternion.Lerp(targettrans.rotation, rotation, actualspeed*0.5f);
			}else{
				barcotransf.position = targettrans.position;
				// A boat is pointed at its target once at the start and again at each reached
				// waypoint, not every frame.
				if(is_linkbarco_rotation == false){
					is_linkbarco_rotation = true;
					targettrans.LookAt(targetpos);
				}
				
				if(reached_linkbarco_wpi_position){
					reached_linkbarco_wpi_position = false;
					targettrans.LookAt(targetpos);
				}
			}
			
			tr.position = targettrans.position;
			tr.rotation = targettrans.rotation;
		}else{
			activar_cam_muerte = true;
			if(islinktobarco) tr.position = barcotransf.position;
		}
		
		// The bar only follows the camera while it is partly drained.
		if(progressBar.Value < 1f){
			updateprogressbar();
		}
	}
	
	private void zombietype2(){
		if(person_actual_type == 1)
			person_actual_type = 2;
	}
	/// <summary>
	/// Ground height from rayYaxis, and the blend rate used when correcting height in Update.
	/// </summary>
	private float posY = 0f;
	private float rapidezYaxis = 1f;
	/// <summary>
	/// Casts down from 1 unit above the pivot, up to 100 units, against onlyRaycast only. Hits
	/// closer than 0.15 are ignored, so posY keeps its old value.
	/// </summary>
	void rayYaxis(){
		Ray ray = new Ray(tr.position+Vector3.up , -Vector3.up);
		RaycastHit hit = new RaycastHit();
		
		if(Physics.Raycast(ray, out hit, 100f, onlyRaycast)){
			Debug.DrawLine (ray.origin,hit.point,Color.red);
			
			if(hit.distance > 0.15f){
				
				posY = hit.point.y;
			}
			
		}
	}
	
	/// <summary>
	/// Moves the bar above the torso only while the calabaza object is active. Otherwise it just
	/// turns the bar to face the camera, which needs cameramain to be set.
	/// </summary>
	private void updateprogressbar(){
		if(calabaza && calabaza.activeSelf){
			progressBar.transform.position = centro.position + new Vector3(0.25f,1.5f,0f);
		}
		progressBar.transform.LookAt(cameramain.transform);
	}
	
	private void stoptoattack(){
		anim.SetBool("ataca",false);
	}
	
	/// <summary>
	/// Marks the former human as a zombie and stops it. The status flags are reset, so the looking
	/// loop in changehumanlook ends.
	/// </summary>
	private void convierteenzombie(){
		if(DeadHunter.MODE_SCENEPREVIEW == false){
			if(sendtoautofire == false && ishuman == true){
				if(autofirecs) autofirecs.humano_atacado();
				sendtoautofire = true;
			}
			ishumanatacado = true;
			ishumanlooking = false;
			ishuman = false;
			anim.SetBool("iszombie",true);
			anim.SetFloat("speed",0f);
			targetspeed = 0f;
			
		}
	}
	
	/// <summary>
	/// Picks one of four human reactions while in an alert, watching or scared state. It repeats
	/// every 2 to 4 s for as long as ishumanlooking is true.
	/// </summary>
	private void changehumanlook(){
		if(currentBaseState.nameHash == idleAlertaState || currentBaseState.nameHash == mirandoState || currentBaseState.nameHash == asustadoState)
			anim.SetInteger("typehumanaction",Random.Range(0,4));
		
		if(ishumanlooking) Invoke("changehumanlook",Random.Range(2,4f));
	}
	
	private int player_ubicacion = 0;
	
	private void changespeed(float newspeed){
		targetspeed = newspeed;
	}
	
	private bool delayingspeed = false;
	/// <summary>
	/// Only one delay runs at a time: a call made while another is running ends immediately and its
	/// speeds are ignored. After the wait, finalspeed (taken at call time) is restored only if the
	/// character is alive and below damage_objetive.
	/// </summary>
	IEnumerator DelaySpeed(float initialspeed, float finalspeed, float timetowait){
		if(delayingspeed == false){
			anim.ResetTrigger("scream");
			delayingspeed = true;
			iswaittime = true;
			targetspeed = initialspeed;
			yield return new WaitForSeconds(timetowait);
			iswaittime = false;
			delayingspeed = false;
			
			if(!isdead && damage < damage_objetive)
				targetspeed = finalspeed;
		}else{
			yield return null;
		}
	}
	
	public void tellme(string mytext){
		
	}
	
	/// <summary>
	/// Only the speed is applied. It is forwarded to targetspeed.
	/// </summary>
	public void changeSpeedAndAnimation(float newspeed, float speedanimation){
		changespeed(newspeed);
	}
	
	
	private float old_anim_speed_beforespankys;
	private bool isSpankyactive = false;
	private float timeStartSpanky = 0f;
	private float timeStartwalkWhenSpanky = 0f;
	private float timeStartUpWhenSpanky = 0f;
	/// <summary>
	/// Entering slow motion saves the animator speed and scales both animation and movement.
	/// Leaving it reschedules a walk that has not started yet, from the time already elapsed before
	/// slow motion began. For example, with up 2, walk 3 and slow motion starting 1.5 s after
	/// activation, walking starts in 3.5 s and a pending get-up in 0.5 s.
	/// </summary>
	public void updateSpeedAnimation(bool activate){
		if(activate){
			if(anim){
				old_anim_speed_beforespankys = anim.speed;
				anim.speed = DeadHunter.SpeedSlowMotions;
				isSpankyactive = true;
				timeStartSpanky = Time.time;
			}
			multiplier_speed_transform = DeadHunter.SpeedSlowMotions;
		}else{
			if(anim){
				anim.speed = old_anim_speed_beforespankys;
				isSpankyactive = false;
				if(start_to_walk_done == false){
					
					
					CancelInvoke("starttowalk");
					float new_time_to_walk = start_to_up+start_to_walk-(timeStartSpanky-timeStartScript);
					Debug.Log(transform.name+" empezara a andar en:"+new_time_to_walk);
					Invoke("starttowalk", new_time_to_walk);
					
					if(start_to_up_done == false && ishuman == false){
						float new_time_to_up = start_to_up-(timeStartSpanky-timeStartScript);
						CancelInvoke("upzombie_action");
						Invoke("upzombie_action", new_time_to_up);
						Debug.Log(transform.name+" empezara a levantarse en:"+new_time_to_up);
					}
					
					timeStartSpanky = 0f;
					timeStartwalkWhenSpanky = 0f;
				}
			}
			multiplier_speed_transform = 1f;
		}
	}
	
	public void slowmotion_die(){
	}
	
	
	private float old_anim_speed;
	public bool isfreezeAnimation = false;
	public bool start_to_up_done = false;
	private float timeStartFreezeAnimation;
	private float timeStarttoUpWhenFreeze = 0f;
	/// <summary>
	/// The freeze start time is recorded only while a walk or get-up is still pending, since only
	/// those timers are rescheduled on unfreeze.
	/// </summary>
	public void freeze_animation(){
		if(anim){
			if(start_to_walk_done == false || start_to_up_done == false) timeStartFreezeAnimation = Time.time;
			old_anim_speed = anim.speed;
			anim.speed = 0f;
			isfreezeAnimation = true;
		}
	}
	
	/// <summary>
	/// If starttowalk fired during the freeze, the remaining time is how long after the freeze
	/// began it fired. For example, frozen at 4 s and fired at 5 s means it runs 1 s after
	/// unfreezing. Otherwise the remaining time is worked out from the time elapsed since
	/// activation, the same way as for slow motion.
	/// </summary>
	public void unfreeze_animation(){
		if(anim){	
			if(start_to_walk_done == false){
				CancelInvoke("starttowalk");
				
				
				if(timeStarttowalkWhenFreeze != 0f){
					float new_time_to_walk = timeStarttowalkWhenFreeze-timeStartFreezeAnimation;
					Invoke("starttowalk", new_time_to_walk);
					
				}else{
					float new_time_to_walk = start_to_up+start_to_walk-(timeStartFreezeAnimation-timeStartScript);
					Invoke("starttowalk", new_time_to_walk);
					
				}
			}
			
			
			if(start_to_up_done == false){
				CancelInvoke("upzombie_action");
				if(timeStarttoUpWhenFreeze != 0f){
					float new_time_to_up = timeStarttoUpWhenFreeze-timeStartFreezeAnimation;
					Invoke("upzombie_action",new_time_to_up);
					
				}else{
					float new_time_to_up = start_to_up-(timeStartFreezeAnimation-timeStartScript);
					Invoke("upzombie_action",new_time_to_up);
				}
			}
			
			anim.speed = old_anim_speed;
			isfreezeAnimation = false;
		}
	}
	
	
	/// <summary>
	/// Puts every child rigidbody to sleep and makes it kinematic, so the ragdoll stays where it
	/// fell. The object is destroyed after DeadHunter.time_to_destroy_zombies_fired.
	/// </summary>
	private void desactivaBody(){
		Rigidbody[] rigidbodies = gameObject.GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody h in rigidbodies){
			h.transform.rigidbody.Sleep();
			h.transform.rigidbody.isKinematic = true;
		}
		
		Invoke("hidemutante", DeadHunter.time_to_destroy_zombies_fired);
	}
	
	private void hidemutante(){
		Destroy(gameObject);
	}
	
	private bool sombrerofuera = false;
	private float time_sound_injures = 0f;
	private AudioSource additional_fx;
	/// <summary>
	/// zonebody 1 knocks the hat off once, with an impulse of 15 × fuerza. The damage added is
	/// multiplier × damageShoot. Below damage_objetive a zombie gets a hit reaction. At or above
	/// it, or for any human, the body becomes a ragdoll.
	/// </summary>
	public void activaBody(float damageShoot, float multiplier, Vector3 fuerza, Transform objeto, Vector3 punto, int zonebody){
		if(zonebody == 1 && sombrerofuera == false && sombrero){
			Debug.Log("disparo en el sombrero!!");
			sombrero.transform.parent = null;
			sombrero.AddComponent("BoxCollider");
			sombrero.AddComponent("Rigidbody");
			sombrero.rigidbody.AddForceAtPosition(15f*fuerza,punto,ForceMode.Impulse);
			sombrerofuera = true;
		}
		
		float targetdamage = multiplier*damageShoot + damage;
		if(targetdamage < damage_objetive && !ishuman){
			
			// Example with an objective of 100 and damage 30: a 40 × 1 shot gives 70. The bar
			// shows 0.3, and since 70 is more than half, a speed of at least 0.2 drops by 0.1.
			// Damage above a quarter, or a zone 1 or 3 hit, also pauses movement for 1.9 s while
			// the character is active.
			damage += multiplier*damageShoot;
			updateprogressbar();
			progressBar.gameObject.SetActive(true);
			progressBar.Value = 1f - Mathf.Min(1f, damage/damage_objetive);

			
			
			if(damage > 0.5f*damage_objetive && targetspeed >= 0.2f){
				targetspeed-=0.1f;
			}
			
			if(zonebody == 1 || zonebody == 3 || damage > 0.25f*damage_objetive){
				anim.SetTrigger("zombiehit");
				if(isActive) StartCoroutine(DelaySpeed(0f, targetspeed,1.9f));
			}else{
				anim.SetTrigger("zombiehit");
			}
			
			// Injury sounds are at least 0.5 s apart and only play while the body is on screen.
			if(additional_fx && audio_injures_zombies.Length>0 && bodyrenderer.isVisible 
				&& DeadHunter.status_game == 2
				&& DeadHunter.effects_volumen > 0f
				&& time_sound_injures+0.5f < Time.timeSinceLevelLoad){
				time_sound_injures = Time.timeSinceLevelLoad;
				additional_fx.PlayOneShot(audio_injures_zombies[Random.Range(0, audio_injures_zombies.Length)],0.5f);
			}
		}else{
			// The isRigidbodyActivated guard builds the ragdoll only once. A pumpkin, when active,
			// replaces the neck as the head bone.
			if(isRigidbodyActivated == false)
			{
				if(calabaza && calabaza.activeSelf){
					cuello = calabaza.transform;
				}
				linkMovementBool = false;
				progressBar.Value = 0f;
				if(ishuman) enable_human_extremidades();
			
				isRigidbodyActivated = true;
						
				// Each parent gets its rigidbody before a child joint connects to it. The chain is
				// centre to hips and chest, hips to legs, chest to neck and shoulders, and
				// shoulders to arms.
				centro.gameObject.AddComponent("Rigidbody");
				
				cadera1.gameObject.AddComponent("Rigidbody");
				CharacterJoint joint5 = cadera1.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				joint5.connectedBody = centro.rigidbody;
					
				cadera2.gameObject.AddComponent("Rigidbody");
				CharacterJoint joint6 = cadera2.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				joint6.connectedBody = centro.rigidbody;
				
					
				pierna1.gameObject.AddComponent("Rigidbody");
				CharacterJoint joint7 = pierna1.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				joint7.connectedBody = cadera1.rigidbody;
					
				pierna2.gameObject.AddComponent("Rigidbody");
				CharacterJoint joint8 = pierna2.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				joint8.connectedBody = cadera2.rigidbody;				
				
				
				pecho.gameObject.AddComponent("Rigidbody");
				CharacterJoint joint9 = pecho.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				joint9.connectedBody = centro.rigidbody;
				
				cuello.gameObject.AddComponent("Rigidbody");
				CharacterJoint joint10 = cuello.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				joint10.connectedBody = pecho.rigidbody;
				
				
				hombro1.gameObject.AddComponent("Rigidbody");
				CharacterJoint joint11 = hombro1.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				joint11.connectedBody = pecho.rigidbody;
	
				hombro2.gameObject.AddComponent("Rigidbody");
				CharacterJoint joint12 = hombro2.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				joint12.connectedBody = pecho.rigidbody;	
				
				
				brazo1.gameObject.AddComponent("Rigidbody");
				CharacterJoint joint13 = brazo1.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				joint13.connectedBody = hombro1.rigidbody;
				
				brazo2.gameObject.AddComponent("Rigidbody");
				CharacterJoint joint14 = brazo2.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				joint14.connectedBody = hombro2.rigidbody;
				
				
				// The impulse is 35 × fuerza, applied to the part that was hit, and only if that
				// part has a rigidbody.
				Rigidbody objrigid = objeto.GetComponent<Rigidbody>();
				if(objrigid) objrigid.AddForceAtPosition(35f*fuerza,punto,ForceMode.Impulse);
	
				progressBar.gameObject.SetActive(false);
			
				// Turning off the animator hands the bones over to physics. After 4 s
				// desactivaBody freezes the ragdoll.
				anim.enabled = false;
				isdead = true;
				Invoke("desactivaBody",4f);
				
				if(additional_fx && audio_dead_zombies.Length>0 && bodyrenderer.isVisible 
					&& !ishuman
					&& DeadHunter.effects_volumen > 0f)
					additional_fx.PlayOneShot(audio_dead_zombies[Random.Range(0, audio_dead_zombies.Length)],0.75f);
			
			}
		}
	}

	
	/// <summary>
	/// Brings a ragdolled character back before desactivaBody runs. It stands the character up at
	/// the chest position, samples the ground, fires "upandzombie" and turns the animator back on.
	/// </summary>
	public void DesactivaTempBody()
	{
		if(isRigidbodyActivated)
		{
			Debug.Log("anim.rootPosition:"+anim.rootPosition);
			CancelInvoke("desactivaBody");
			isRigidbodyActivated = false;
			isdead = false;
			rayYaxis();
			anim.rootPosition = pecho.position;
			tr.position = pecho.position;
			Debug.Log("anim.rootPosition:"+anim.rootPosition);
			anim.SetTrigger("upandzombie");
			anim.enabled = true;
			rayYaxis();
		}
	}
	
	/// <summary>
	/// State for the idle blend run by changeidlevalue, changing_idle_value and cancel_idle.
	/// </summary>
	private float idle_value = 0f;
	private float idle_target = 0f;
	private float idle_diference = 0f;
	public GameObject sombrero;
	
	/// <summary>
	/// While linkMovementBool is set, Update copies linkMovementTransform's position, and its
	/// rotation when linkRotationBool is set, at the start of every frame. Turning into a ragdoll
	/// clears it.
	/// </summary>
	public bool linkMovementBool = false;
	public Transform linkMovementTransform;
	public bool linkRotationBool = false;
	
	public Vector3 linkMovementTransform_initialpos;
	
	private bool dog_attacking = false;
	
	/// <summary>
	/// Each sound only plays when its array has clips. Every play picks a clip at random.
	/// </summary>
	public AudioClip[] audio_inicial_zombies;
	public AudioClip[] audio_injures_zombies;
	public AudioClip[] audio_attack_zombies;
	public AudioClip[] audio_dead_zombies;
	
	/// <summary>
	/// When active, the pumpkin moves the health bar above the torso and stands in for the neck
	/// bone in the ragdoll.
	/// </summary>
	public GameObject calabaza;
}
