/*
 * Drives a joystick-controlled zombie in a Unity scene against a countdown clock and a bite
 * target. Update turns input into a point ahead of the character, then moves and rotates toward
 * it, while rayYaxis supplies the ground height. Comenzar enables the controls and starts the
 * per-second countdown. A self-rescheduling sniper routine raycasts at random points near the
 * zombie, with its spread narrowing as the human detectors' warning level rises. Death, time
 * running out or reaching the bite target all go through show_endpanel, and activaBody /
 * DesactivaBody switch between animated and physics-driven bodies.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class ZombieMultiplayerControl : MonoBehaviour {

	/// <summary>
	/// Read every frame in Update; its position sets both speed (y axis) and turning offset (x
	/// axis).
	/// </summary>
	public UltimateJoystick myjoystick;
	
	public GameObject CanvasObj;
	public GameObject JoystickOBJ;
	
	/// <summary>
	/// Set only in Comenzar; Update and activarFrancotirador do nothing while it is false.
	/// </summary>
	private bool isPlaying = false;
	
	public GameObject beZombieUI_initial;
	public createmutantes mycreatemutantes;
	public GameObject beZombieUI;
	
	
	private FingerManager myfingermanager;
	public Animator anim;
	public AnimatorStateInfo currentBaseState;
	private AnimatorStateInfo nextBaseState;
	/// <summary>
	/// Ground height written by rayYaxis; Update moves the character toward this y value.
	/// </summary>
	private float posY;
	
	/// <summary>
	/// Health on a 0–100 scale, shown by the progress bar as life/100; sniper hits subtract from it
	/// and booster_life adds 25 up to 100.
	/// </summary>
	public float life = 100f;
	
	public Transform tr;
	public Transform actualtarget;
	public List<Transform> waypoints = new List<Transform>();
	
	public float actualspeed = 0f;
	private float multiplier_speed_transform = 1;
	private float rapidezYaxis = 10f;
	
	
	public LayerMask onlyRaycast;
	
	/// <summary>
	/// Overwritten each moving frame with the squared distance to actualtarget.
	/// </summary>
	private float sqrDistmax = 10;
	
	public bool isDead = false;
	
	#region MODO REAL VS MODO
	
	
	public List<BeZombieDetectorHuman> myhumandetectors = new List<BeZombieDetectorHuman>();
	
	public Renderer bodyrenderer;
	public SkinnedMeshRenderer meshrenderer;
	public Mesh[] human_bodies;
	public Texture[] zombie_maintextures;
	/// <summary>
	/// Indexes both human_bodies and zombie_maintextures, so both arrays need an entry at this
	/// index.
	/// </summary>
	public int cuerpo_id = 0;
	#endregion
	
	//countdown to lose
	public tk2dTextMesh timeCounterdownText;
	public tk2dTextMesh humanos_mordidos_ui;
	/// <summary>
	/// Seconds left; counterdown removes one per second and addExtraTime can raise it to at most
	/// 120.
	/// </summary>
	public int TimerCounterDown = 95;
	/// <summary>
	/// Bite count that ends the round; the UI shows humanos_maximo minus humanos_mordidos.
	/// </summary>
	public int humanos_maximo = 10;
	public int humanos_mordidos = 0;
	public int TimeSurvive = 0;
	
	public GameObject humano_mordido_signalUI;
	
	public LayerMask francotiradorRaycast;
	/// <summary>
	/// World origin of every sniper ray.
	/// </summary>
	public Vector3 francotiradorIA_position;
	public int francotiradorNivelPrecision = 1;
	
	public GameObject concreteSplatter;
	public GameObject bloodSplatter;
	
	public tk2dUIProgressBar progressBar;
	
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
	
	public Transform targetCam;
	public GameObject timeextraSMS;
	public GameObject PreEndGame;
	public tk2dTextMesh PreEndGame_text;
	
	public AudioSource music;
	public AudioSource fx_sound;
	public AudioClip disparo_clip;
	public AudioClip zombie_sound;
	public AudioClip zombie_morder;
	public AudioClip zombie_dead;
	public AudioClip extratime_sound;
	public GameObject alert_sniper_obj;
	
	public tk2dBaseSprite alert_sniper_sprite;
	public tk2dTextMesh extraTimeText;
	
	void Awake () {
			// Unparenting makes these UI roots independent, so they stay put when this transform
			// moves or turns into a ragdoll.
			CanvasObj.transform.parent = null;
			
			JoystickOBJ.SetActive(false);
			
			beZombieUI.transform.parent = null;
			beZombieUI_initial.transform.parent = null;
			beZombieUI.SetActive(false);
		}
		
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		anim.SetBool ("iszombie", true);
		
		// Repeats the ground probe every 0.2 s after 2.2 s; the direct call fills posY right away
		// instead of leaving it at 0.
		InvokeRepeating("rayYaxis",2.2f,0.2f);
		rayYaxis();
		
		update_humanos_mordidos_ui();
		
		timeCounterdownText.text = TimerCounterDown+"s";
		timeCounterdownText.Commit();
		
		// zombiesoundbreath schedules itself again each time, so the breathing loop runs every
		// 3–10 s for the life of the object.
		Invoke("zombiesoundbreath",Random.Range(1f,5f));
	}
	
	private void zombiesoundbreath(){
		fx_sound.PlayOneShot(zombie_sound,DeadHunter.effects_volumen);
		Invoke("zombiesoundbreath",Random.Range(3f,10f));
	}
	
	
	/// <summary>
	/// Starts the round: enables the joystick, swaps the initial UI for the game UI, begins the 1 s
	/// countdown and activates the mutants if one is assigned.
	/// </summary>
	private void Comenzar(){
		isPlaying = true;
		
		JoystickOBJ.SetActive(true);
		beZombieUI.SetActive(true);
		Destroy(beZombieUI_initial);
		InvokeRepeating("counterdown",1,1);
		if(mycreatemutantes)mycreatemutantes.activarZombies();
	}
	
	public void addExtraTime(int segundosadd){
		fx_sound.PlayOneShot(extratime_sound,DeadHunter.effects_volumen);
		timeextraSMS.SetActive(true);
		TimerCounterDown+=segundosadd;
		// Example: 115 s left plus a 10 s bite bonus gives 125, which is capped to 120.
		TimerCounterDown = Mathf.Min(120,TimerCounterDown);
		timeCounterdownText.text = TimerCounterDown+"s";
		timeCounterdownText.Commit();
		
		extraTimeText.text = "+"+segundosadd+"s";
		extraTimeText.Commit();
		
		
		Invoke("hideExtraTime",3);
	}
	private void hideExtraTime(){
		timeextraSMS.SetActive(false);
	}
	
	/// <summary>
	/// Also counts survival time. At zero it stops itself and the sniper, marks the zombie dead,
	/// drops it as a ragdoll with an upward push at centro and shows the end panel.
	/// </summary>
	private void counterdown(){
		TimerCounterDown --;
		TimeSurvive ++;
		
		if(TimerCounterDown<=0){
			
			CancelInvoke("counterdown");
			
			isDead = true;
			
			CancelInvoke("francotirador_dispara");
			
			activaBody(Vector3.up,centro.transform,centro.position);
			
			show_endpanel();
		}
		
		timeCounterdownText.text = TimerCounterDown+"s";
		timeCounterdownText.Commit();
		
	}
	
	public void booster_life(){
		if(!isDead){
			life +=25;
			life = Mathf.Min(100,life);
			
			updateprogressbar();
		}
	}
	
	/// <summary>
	/// Hides the bar at full health and shows it otherwise; Max keeps the value from going below 0
	/// after an overkill hit.
	/// </summary>
	private void updateprogressbar(){
		
		if(life>=100){
			progressBar.gameObject.SetActive(false);
		}else {
			if(!progressBar.gameObject.activeSelf)progressBar.gameObject.SetActive(true);
		}
		
		progressBar.Value = Mathf.Max(0,life/100);
		
	}
	
	public bool francotiradorActivado = false;
	/// <summary>
	/// Only the first call made during play schedules the sniper, because the flag is never
	/// cleared.
	/// </summary>
	public void activarFrancotirador(){
		if(isPlaying && !francotiradorActivado){
			francotiradorActivado = true;
			Invoke("francotirador_dispara",1);
		}
	}
	
	/// <summary>
	/// The warning level is the highest level_warning among the detectors, or 0 if the list is
	/// empty. Levels 0–4 map to spreads of 10, 8, 4, 1 and 0.5 m. Any other level keeps 10 and
	/// leaves the alert sprite as it was.
	/// </summary>
	public void francotirador_dispara(){
		
		int global_find_pos = 0;
		foreach(BeZombieDetectorHuman f in myhumandetectors){
			if(f.level_warning>global_find_pos)global_find_pos = f.level_warning;
		}
		
		bool playaudio = false;
		// At level 3 or higher the shot is heard even if it misses; playaudio stops a hit from
		// playing the clip a second time.
		if(global_find_pos>=3){
			fx_sound.PlayOneShot(disparo_clip,DeadHunter.effects_volumen * 0.5f);
			playaudio = true;
		}
		
		
		float area_precision = 10;
		
		switch(global_find_pos){
			case 0:
				area_precision = 10;
				alert_sniper_obj.SetActive(false);
				break;
			case 1:
				area_precision = 8;
				alert_sniper_obj.SetActive(false);
				break;
			case 2:
				area_precision = 4;
				alert_sniper_obj.SetActive(true);
				alert_sniper_sprite.color = new Color(1,1,0,0.3f);
				break;
			case 3:
				area_precision = 1;
				alert_sniper_obj.SetActive(true);
				alert_sniper_sprite.color = new Color(1,0.5f,0,0.5f);
				break;
			case 4:
				area_precision = 0.5f;
				alert_sniper_obj.SetActive(true);
				alert_sniper_sprite.color = new Color(1,0,0,0.7f);
				break;
				
		}
		
		// Example: at level 3 the aim point is within ±1 m horizontally of the zombie and 0.5–2.7
		// m above its root.
		Vector3 posible_position = tr.position+new Vector3(Random.Range(-1*area_precision,area_precision),Random.Range(0.5f,2.7f),Random.Range(-1*area_precision,area_precision));
		
		Vector3 direccion	= posible_position - francotiradorIA_position;
		
		RaycastHit temphit;
		// The ray goes from the sniper through the randomized point, only against the
		// francotiradorRaycast layers.
		if(Physics.Raycast(francotiradorIA_position,direccion.normalized,out temphit,100000,francotiradorRaycast.value)){
		   		
				BeZombieBodyParameter parameterBody = temphit.collider.transform.GetComponent<BeZombieBodyParameter>();
				
				
				
				// A collider carrying BeZombieBodyParameter counts as a body hit; damage is its
				// multiplier times 40, so a multiplier of 1.5 removes 60 life.
				if(parameterBody){
					float damagefrac = parameterBody.damage_multiplier *40;
					life-= damagefrac;
					
					if(!playaudio){
						fx_sound.PlayOneShot(disparo_clip,DeadHunter.effects_volumen * 0.5f);
						playaudio = true;
					}
					
					Debug.LogWarning("HITINFO:"+temphit.transform.name+"  life"+life,transform);
					
					
					updateprogressbar();
					
					GameObject blood = Instantiate(bloodSplatter,temphit.point,Quaternion.LookRotation(direccion.normalized)) as GameObject;
					
					// A fatal hit ragdolls the body at the struck part, pushed along the shot
					// direction; activaBody scales this force again by 35.
					if(life<=0){
						
						Debug.LogWarning("ESTAS MUERTO!");
						
						isDead = true;
						
						CancelInvoke("francotirador_dispara");
						
						activaBody(25*direccion.normalized,temphit.transform,temphit.point);
						
						show_endpanel();
					}else{
						anim.SetTrigger("zombiehit");
						fx_sound.PlayOneShot(zombie_dead,DeadHunter.effects_volumen * 0.5f);
					}
			}else{
				// Any other surface gets a concrete splatter oriented from its normal.
				Quaternion myrotation = Quaternion.LookRotation(temphit.normal,Vector3.down);
				GameObject concrete = Instantiate(concreteSplatter,temphit.point,myrotation) as GameObject;
			
			}
		}
				
		// Another shot follows 0.5–1 s later unless the zombie is both dead and playing.
		if(!isDead || !isPlaying){
			Invoke("francotirador_dispara",Random.Range(0.5f,1f));
		}
		
	}
	
	/// <summary>
	/// Swaps in the texture and mesh for cuerpo_id; it writes to materials[0] of bodyrenderer.
	/// </summary>
	public void updateBody(){
		bodyrenderer.materials[0].mainTexture = zombie_maintextures[cuerpo_id];
		
		meshrenderer.sharedMesh = human_bodies[cuerpo_id];
  	}
	
	private void paso1(){
		actualspeed = 3;
		anim.SetFloat ("speed", actualspeed);
	}
	
	/// <summary>
	/// Reaching humanos_maximo bites ends the round through show_endpanel.
	/// </summary>
	public void humano_mordido(){
		humanos_mordidos++;		
		update_humanos_mordidos_ui();
		if(humanos_mordidos >= humanos_maximo)show_endpanel();
	}
	
	private void update_humanos_mordidos_ui(){
		humanos_mordidos_ui.text = string.Empty+(humanos_maximo - humanos_mordidos);
		humanos_mordidos_ui.Commit();
	}
	
	
	/// <summary>
	/// A bite locks movement for 3 s through estamordiendo, stops running and adds 10 s to the
	/// clock.
	/// </summary>
	public void muerde(){
		if(!isDead){
			fx_sound.PlayOneShot(zombie_morder,DeadHunter.effects_volumen);
		anim.SetBool ("ataca", true);
			estamordiendo = true;
			dejar_correr();
			Invoke("dejamorder",3);
			addExtraTime(10);
			humano_mordido_signalUI.SetActive(true);
		}
	}
	
	private void dejamorder(){
			anim.SetBool ("ataca", false);
			estamordiendo = false;
			humano_mordido_signalUI.SetActive(false);
		}
	
	void andar() { avanzar = true; }
	
	void dejar_andar(){ avanzar = false;}
	
	bool esta_corriendo = false; 
	
	void correr() {avanzar = true; esta_corriendo = true; }
	
	void dejar_correr(){
		avanzar = false;
		esta_corriendo = false;
		}
	
	private float offsetMove = 0;
	void girar_izquierda() { offsetMove = -0.5f; }
	void girar_derecha() { offsetMove = 0.5f;}
	
	void dejar_girar(){
		offsetMove = 0;
	}
	
	public void rebote_moving(){
		}
	
	// Update is called once per frame
	void Update(){
		
		// Movement runs only while playing, alive, not biting and not ragdolled.
		if(!estamordiendo && !isDead && isPlaying && !isRigidbodyActivated){
			Vector2 joystatus = myjoystick.JoystickPosition;
			
			if(joystatus != Vector2.zero){
				avanzar = true;
				if(esta_corriendo){
					// Only forward tilt gives speed; pulling back clamps to 0. Example: y = 0.8
					// gives 2.4 walking or 3.6 running.
					actualspeed = Mathf.Max(0,4.5f*(joystatus.y));
				}else{
					actualspeed = Mathf.Max(0,3f*(joystatus.y));
				}
				
				
				// There is a 0.2 dead zone on each side; x = 0.6 gives an offset of (0.6 − 0.2) ×
				// 0.5 = 0.2.
				if(joystatus.x>0.2f){
					offsetMove = (joystatus.x - 0.2f)*0.5f;
				}else if(joystatus.x < -0.2f){
					offsetMove = (joystatus.x + 0.2f)*0.5f;
				}else{
					offsetMove = 0;
				}
				
			}else{
				offsetMove = 0;
				avanzar = false;
			}
			
			
			float speed = 1f;
			if(avanzar){
				
				if(esta_corriendo){
					// The target sits 10 m ahead, shifted sideways by offsetMove; turning comes
					// from rotating toward this point.
					actualtarget.position = tr.position+tr.forward*10 + tr.right*offsetMove;
				}else{
					actualtarget.position = tr.position+tr.forward*10 + tr.right*offsetMove;
				}	
			}else{
				// When idle the target is only 1 m ahead and rotation blends at 0.125 per frame
				// instead of snapping.
				actualspeed = 0;
				speed = 0.125f;
				actualtarget.position = tr.position+tr.forward + tr.right*offsetMove;
			}
			
			
				
			
			
			Vector3 dest = new Vector3(actualtarget.position.x, tr.position.y, actualtarget.position.z);
			
					
			if(avanzar){
				sqrDistmax = (actualtarget.position - tr.position).sqrMagnitude;
				
				if(sqrDistmax<0.2f){
					actualspeed = 0;
					anim.SetFloat ("speed", actualspeed);
				}
				
				dest = new Vector3(dest.x,posY,dest.z);
				// Moves at actualspeed units per second toward the target at ground height posY.
				tr.position = Vector3.MoveTowards(tr.position, dest, Time.deltaTime*actualspeed*multiplier_speed_transform);
				
				// A further lerp pulls y toward the ground at rate rapidezYaxis whenever it is off
				// by more than 0.05.
				if(Mathf.Abs(tr.position.y - posY)>0.05f){
					tr.position =  Vector3.Lerp(tr.position,new Vector3(tr.position.x,dest.y,tr.position.z), Time.deltaTime*rapidezYaxis);
				}
			}
			
			
			// With speed 1 the rotation snaps straight to the look direction.
			Quaternion tarR = Quaternion.LookRotation(dest-tr.position);
			tr.rotation = Quaternion.Lerp(tr.rotation,tarR,speed);
				
			// While walking, the animator speed parameter is capped at 1.5 and playback runs at
			// 1.5×; nothing here sets anim.speed back.
			if(avanzar && !esta_corriendo){
				anim.SetFloat ("speed", Mathf.Min(1.5f,actualspeed));
				anim.speed = 1.5f;
			}else anim.SetFloat ("speed", actualspeed);
		}
	}
	
	void rayYaxis(){
		// The probe starts 1 m above the root and reaches 100 m down, against the onlyRaycast
		// layers only.
		Ray ray = new Ray(tr.position+Vector3.up, -Vector3.up);
		RaycastHit hit = new RaycastHit();
		
		if(Physics.Raycast(ray, out hit,100,onlyRaycast.value)){
			Debug.DrawLine(ray.origin,hit.point,Color.red);
			// Hits within 0.15 m of the ray origin are ignored, and posY keeps its last value.
			if(hit.distance > 0.15f)posY = hit.point.y;
		}
	}
	
	/// <summary>
	/// The first call builds rigidbodies and CharacterJoints: hips and chest attach to centro, legs
	/// to hips, neck and shoulders to chest, arms to shoulders. It caches them in
	/// myzombierigidbodys, and later calls only make those bodies non-kinematic. The camera target
	/// is parented to centro so it follows the fall.
	/// </summary>
	public void activaBody(Vector3 fuerza, Transform objeto, Vector3 punto){
		
		if(!isRigidbodyActivated){
			
			targetCam.parent = centro;
			
			if(myzombierigidbodys ==null){
				myzombierigidbodys = new List<Rigidbody>();
				
				//RIGIDBODIES
				centro.gameObject.AddComponent("Rigidbody");
				
				cadera1.gameObject.AddComponent("Rigidbody");
				CharacterJoint cadera1join = cadera1.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				cadera1join.connectedBody = centro.rigidbody;
				myzombierigidbodys.Add(centro.rigidbody);
				myzombierigidbodys.Add(cadera1.rigidbody);
				
				cadera2.gameObject.AddComponent("Rigidbody");
				CharacterJoint cadera2join = cadera2.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				cadera2join.connectedBody = centro.rigidbody;
				myzombierigidbodys.Add(cadera2.rigidbody);
				
				pierna1.gameObject.AddComponent("Rigidbody");
				CharacterJoint pierna1join = pierna1.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				pierna1join.connectedBody = cadera1.rigidbody;
				myzombierigidbodys.Add(pierna1.rigidbody);
				
			
				pierna2.gameObject.AddComponent("Rigidbody");
				CharacterJoint pierna2join = pierna2.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				pierna2join.connectedBody = cadera2.rigidbody;
				myzombierigidbodys.Add(pierna2.rigidbody);
				
				pecho.gameObject.AddComponent("Rigidbody");
				CharacterJoint pechojoin = pecho.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				pechojoin.connectedBody = centro.rigidbody;
				myzombierigidbodys.Add(pecho.rigidbody);
				
				cuello.gameObject.AddComponent("Rigidbody");
				CharacterJoint cuellojoin = cuello.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				cuellojoin.connectedBody = pecho.rigidbody;
				myzombierigidbodys.Add(cuello.rigidbody);
				
				hombro1.gameObject.AddComponent("Rigidbody");
				CharacterJoint hombro1join = hombro1.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				hombro1join.connectedBody = pecho.rigidbody;
				myzombierigidbodys.Add(hombro1.rigidbody);
				
				hombro2.gameObject.AddComponent("Rigidbody");
				CharacterJoint hombro2join = hombro2.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				hombro2join.connectedBody = pecho.rigidbody;
				myzombierigidbodys.Add(hombro2.rigidbody);
				
				brazo1.gameObject.AddComponent("Rigidbody");
				CharacterJoint brazo1join = brazo1.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				brazo1join.connectedBody = hombro1.rigidbody;
				myzombierigidbodys.Add(brazo1.rigidbody);
				
				brazo2.gameObject.AddComponent("Rigidbody");
				CharacterJoint brazo2join = brazo2.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				brazo2join.connectedBody = hombro2.rigidbody;
				myzombierigidbodys.Add(brazo2.rigidbody);
				
			}else{
				foreach(Rigidbody r in myzombierigidbodys){
					r.isKinematic = false;
				}
			}
				
			
			
			
			progressBar.Value = 0;
			isRigidbodyActivated = true;
			
			Rigidbody temprigid = objeto.GetComponent<Rigidbody>();
			
			// The impulse, 35 × fuerza, is applied at punto only if objeto has its own rigidbody.
			if(temprigid)temprigid.AddForceAtPosition(35*fuerza,punto,ForceMode.Impulse);
			
			progressBar.gameObject.SetActive(false);
				
				
			anim.enabled = false;
		}
		
	}
	
	/// <summary>
	/// Recovery works only while alive and ragdolled, which guarantees myzombierigidbodys has been
	/// built. The root is placed 0.25 m below centro and the camera target is restored under
	/// centro's parent.
	/// </summary>
	public void DesactivaBody(){
		
		if(!isDead && isRigidbodyActivated){
			
			isDead = false;
			
			isRigidbodyActivated = false;
			foreach(Rigidbody r in myzombierigidbodys){
				r.isKinematic = true;
			}
			
			anim.enabled = true;
			
			tr.position = centro.position+new Vector3(0,-0.25f,0);
			
			targetCam.parent = centro.transform.parent;
			targetCam.localPosition = new Vector3(0,2.415f,0);
			targetCam.localRotation = new Quaternion(0,0,0,0);
			
			anim.SetTrigger("downzombie");
			
			anim.SetTrigger("upandzombie");
			
			if(life>0){
				
				progressBar.gameObject.SetActive(true);
				updateprogressbar();
			}
		}
	}
	
	List<Rigidbody> myzombierigidbodys;
	
	private bool isRigidbodyActivated = false;
	
	private int tiempo_booster = 10;
	/// <summary>
	/// The first call runs for 10 s; calling again while running adds 5 s. check_booster counts
	/// down once per second.
	/// </summary>
	public void booster(){
		
		if(!esta_corriendo){
			esta_corriendo = true;
			Invoke("check_booster",1);
			tiempo_booster = 10;
		}else tiempo_booster+=5;
	}
	
	private void check_booster(){
		tiempo_booster--;
		if(tiempo_booster<=0){
			esta_corriendo=false;
			tiempo_booster = 10;
		}else Invoke("check_booster",1);
		
	}
	
	public void activaTrampa(Vector3 direction, float multiplier, float desviacion){
		// The push is multiplier × direction plus a random offset of up to ±desviacion on each
		// axis.
		activaBody(multiplier*direction + new Vector3(Random.Range(-1*desviacion,desviacion),Random.Range(-1*desviacion,desviacion),Random.Range(-1*desviacion,desviacion)),centro.transform,centro.position);
		avanzar = false;
		actualspeed = 0;
		anim.SetFloat ("speed", actualspeed);
		
		// Recovery comes after 6 s when multiplier is 5 or more, otherwise after 5 s.
		if(multiplier>=5){
			Invoke("DesactivaBody",6);
		}else Invoke("DesactivaBody",5);
	}
	
	private bool unfinal = false;
	/// <summary>
	/// unfinal makes this run once per round. The message checks death, then timeout, then bites,
	/// and keeps its text if none apply. The prefab is loaded 3 s later.
	/// </summary>
	void show_endpanel(){
		
		if(!unfinal){
			JoystickOBJ.SetActive(false);
			
			// Fades the music to 0 over 2 s, only if a source exists and music volume is above 0.
			if((bool)music && DeadHunter.music_volumen>0)iTween.AudioTo(music.gameObject,iTween.Hash("volume",0,"time",2,"easetype",iTween.EaseType.linear));
			
			
			
			fx_sound.PlayOneShot(zombie_dead,DeadHunter.effects_volumen);
			
			unfinal = true;
			
			PreEndGame.SetActive(true);
			
			if(life <=0){
				PreEndGame_text.text = LoadLanguage.gettext("YOU DIED");
			}else if(TimerCounterDown <=0){
				PreEndGame_text.text = LoadLanguage.gettext("TIME OUT");
			}else if(humanos_maximo <= humanos_mordidos){
				PreEndGame_text.text = LoadLanguage.gettext("COMPLETED!");
			}
			
			PreEndGame_text.Commit();
			
			Invoke("show_endpanel_2",3f);
		}
	}
	
	void show_endpanel_2(){
		beZombieUI.SetActive(false);
		GameObject endmission = Instantiate(Resources.Load("Prefabs/UIFinalGameBeZombie")) as GameObject;
	}
	
	/// <summary>
	/// Clears both multiplayer mode flags before loading the "main" scene.
	/// </summary>
	private void salir(){
		DeadHunter.MODE_MULTIPLAYER = false;
		DeadHunter.MODE_MULTIPLAYER_ISZOMBIE = false;
     	Application.LoadLevel("main");
  	}
  	
  	private bool estamordiendo = false;
  	private bool avanzar = false;
 }
