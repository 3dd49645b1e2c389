/*
 * Drives one character: it walks toward a target, plays animations chosen by its type, and shows
 * accumulated damage on a progress bar. Start caches the clip names and applies the setup for
 * person_actual_type. activaBody adds up hit damage. Once a hit would bring the total to 100 or
 * more, it turns the bone transforms into a jointed ragdoll and pushes the hit object. It then
 * freezes the bodies after four seconds and destroys the object three seconds after that.
 */
using UnityEngine;

public class PersonControl : MonoBehaviour {



	public int person_actual_type;

	public Transform targetOfthePerson;
	public float speed=2F;
	public float damage;
	/// <summary>
	/// Indices into animations_names, which follows the Animation component's enumeration order.
	/// </summary>
	private int[] default_anims_type_0={1,3,5};

	public bool ishuman;
	public bool isdead;
	private Animation anim;
	private string[] animations_names;
	public Transform centro;
	public Transform cadera1;
	public Transform cadera2;
	public Transform pierna1;
	public Transform pierna2;
	public Transform pecho;
	public Transform cuello;
	public Transform hombro1;
	public Transform hombro2;
	private Transform tr;
	public bool isRigidbodyActivated;
	
	public tk2dUIProgressBar progressBar;

	// Use this for initialization
	void Start () {

		tr=transform;
		anim = GetComponent<Animation> ();
		animations_names = new string[anim.GetClipCount ()];

		int counter = 0;
		// Clip names are stored in enumeration order, so the indices in default_anims_type_0
		// depend on that order.
		foreach (AnimationState state in anim) {

			animations_names [counter] = state.name;
			counter++;
		}

		progressBar.Value = 1F;

		progressBar.gameObject.SetActive (false);


		check_person_type ();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Dead characters stop moving and turning.
		if (targetOfthePerson!=null && !isdead) {

			if(targetOfthePerson!=null){

				// The target's height is replaced by the character's own, so movement and facing
				// stay horizontal.
				Vector3 targetPos= new Vector3(targetOfthePerson.position.x,tr.position.y,targetOfthePerson.position.z);

			transform.position = Vector3.MoveTowards (transform.position, targetPos, (speed*Time.deltaTime));

				transform.LookAt(targetPos);
			}
		}

		if (person_actual_type == 0) {


			if(!isdead){
				if(!anim.isPlaying){
				

				// The integer Random.Range excludes its upper bound, giving 0 to 2 and thus one of
				// clips 1, 3 or 5, queued only when nothing is playing.
				int randomAnim = Random.Range(0,default_anims_type_0.Length);
				int _actualAnim = default_anims_type_0[randomAnim];

				anim.PlayQueued (animations_names [_actualAnim]);
				}
			
			}
			
		}
	}

	void check_person_type(){
		
		// Type 0 stands still and is marked human, type 1 stands still with fixed clips, and type
		// 2 walks at 0.5.
		switch (person_actual_type) {
		case 0:
			speed=0F;
			ishuman=true;
			break;
			
		case 1:
			speed=0F;
			anim.Play("humano_cabezazombie");
			anim.PlayQueued("idle");
			break;
		case 2:
			speed=0.5F;
			anim.Play("zombie_anda");
			break;

		}
	}



	void changespeed(float newspeed){
		speed = newspeed;
	}

	public void tellme(string mytext){
		Debug.Log ("Herido en: " + mytext);
	}

	/// <summary>
	/// Sets the movement speed and applies one playback speed to every clip.
	/// </summary>
	public void changeSpeedAndAnimation(float newspeed, float speedanimation ) {
		changespeed (newspeed);
		
		foreach(AnimationState state in anim) {
			state.speed = speedanimation;
		}

	}





	void desactivaBody(){

		Rigidbody[] childrenRB = this.gameObject.GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody child in childrenRB){
			child.transform.rigidbody.Sleep();
			child.transform.rigidbody.isKinematic=true;
			
		}

		// The object is destroyed three seconds after the bodies are frozen.
		Invoke ("hidemutante", 3);
	}

	void hidemutante(){
		Destroy (this.gameObject);
	}

	public void activaBody(float damageShoot, float multiplier,Vector3 fuerza, Transform objeto, Vector3 punto){
		// The total is checked before being stored; for example, damage 30 plus 1.5 times 20 gives
		// 60, below 100, so the bar shows 1 minus 0.6, which is 0.4.
		float myDamage = multiplier * damageShoot + damage;
		if (myDamage < 100) {
						damage += (multiplier * damageShoot);
			progressBar.gameObject.SetActive(true);
			
			progressBar.Value=1F-(damage*0.01F);
				} else {
			
			progressBar.Value=0F;
			// This flag ensures the ragdoll is built only once, even if further hits arrive.
			if(!isRigidbodyActivated){
				isRigidbodyActivated=true;
				centro.gameObject.AddComponent("Rigidbody");
				
				cadera1.gameObject.AddComponent("Rigidbody");
				CharacterJoint cadera1Joint=cadera1.gameObject.AddComponent("CharacterJoint")as CharacterJoint;
				// Each joint links a bone to its parent: hips, chest and shoulders to centro, legs
				// to their hips, and neck to chest.
				cadera1Joint.connectedBody=centro.rigidbody;
				
				cadera2.gameObject.AddComponent("Rigidbody");
				CharacterJoint cadera2Joint=cadera2.gameObject.AddComponent("CharacterJoint")as CharacterJoint;
				cadera2Joint.connectedBody=centro.rigidbody;
				
				pierna1.gameObject.AddComponent("Rigidbody");
				CharacterJoint pierna1Joint=pierna1.gameObject.AddComponent("CharacterJoint")as CharacterJoint;
				pierna1Joint.connectedBody=cadera1.rigidbody;
				
				pierna2.gameObject.AddComponent("Rigidbody");
				CharacterJoint pierna2Joint=pierna2.gameObject.AddComponent("CharacterJoint")as CharacterJoint;
				pierna2Joint.connectedBody=cadera2.rigidbody;
				
				
				pecho.gameObject.AddComponent("Rigidbody");
				CharacterJoint pechoJoint=pecho.gameObject.AddComponent("CharacterJoint")as CharacterJoint;
				pechoJoint.connectedBody=centro.rigidbody;
				
				cuello.gameObject.AddComponent("Rigidbody");
				CharacterJoint cuelloJoint=cuello.gameObject.AddComponent("CharacterJoint")as CharacterJoint;
				cuelloJoint.connectedBody=pecho.rigidbody;
				
				
				hombro1.gameObject.AddComponent("Rigidbody");
				CharacterJoint hombro1Joint=hombro1.gameObject.AddComponent("CharacterJoint")as CharacterJoint;
				hombro1Joint.connectedBody=centro.rigidbody;
				
				
				hombro2.gameObject.AddComponent("Rigidbody");
				CharacterJoint hombro2Joint=hombro2.gameObject.AddComponent("CharacterJoint")as CharacterJoint;
				hombro2Joint.connectedBody=centro.rigidbody;
				
				
				// The hit object's body receives an impulse of 20 times the given force at the
				// impact point.
				objeto.rigidbody.AddForceAtPosition(20*fuerza,punto,ForceMode.Impulse);
			
				anim.Stop ();
				isdead=true;

				// The ragdoll falls freely for four seconds before desactivaBody freezes it.
				Invoke("desactivaBody",4F);	
			}
		}
		}
}
