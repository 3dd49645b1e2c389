/*
 * Moves a dog toward a target transform while active, first walking through an ordered list of
 * intermediate waypoints, and keeps its height on the ground found by a repeating downward
 * raycast. Speed eases toward a target speed, and freezing and unfreezing save and restore it.
 * activatedog plays a bite; after DeadHunter.action_dog_time, deactivatedog stops the dog, and
 * three seconds later it is hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class dogControl : MonoBehaviour {
	
	Transform tr;
	public SphereCollider dogcollider;
	public Animation doganimation;
	public bool isActive;
	public bool irse;

	public Transform initialpos;
	public Transform targetOfthePerson;

	/// <summary>
	/// Current speed in units per second, easing toward targetspeed at 0.5 per second in Update.
	/// </summary>
	private float actualspeed = 3f;
	private float targetspeed = 3f;

	private float old_anim_speed=0f;

	public List<Transform> waypoints_intermedios;
	/// <summary>
	/// Squared distance to the current waypoint or final target, recomputed on each active frame.
	/// </summary>
	private float sqrDistmax = 10f;

	/// <summary>
	/// Ground height from the last accepted raycast hit; the movement target's y is pinned to it.
	/// </summary>
	float posY;
	public LayerMask onlyRaycast;
	public Transform dog_raycast;
	
	// Use this for initialization
	void Start () {
		
		tr = transform;
		doganimation.Play("run");


		// Samples the ground height at once, then every 1.5 seconds after a 1 second delay.
		InvokeRepeating("rayYaxis",1f,1.5f);
		rayYaxis();
	}
	
	// Update is called once per frame
	void Update () {

		if (isActive){
						
						if(targetOfthePerson == null){
							targetspeed = 0f;
							return;
						}

						// Example: easing from 3 toward 0 drops the speed by 0.5 per second, so it
						// reaches 0 after 6 seconds.
						actualspeed = Mathf.MoveTowards(actualspeed,targetspeed,0.5f*Time.deltaTime);
						Vector3 target = new Vector3(targetOfthePerson.position.x,tr.position.y,targetOfthePerson.position.z);

						if (waypoints_intermedios.Count > 0) {

								sqrDistmax = ( waypoints_intermedios[0].position - tr.position ).sqrMagnitude;

								// A waypoint counts as reached within about 0.71 units (squared
								// 0.5) and is dropped, so the next one becomes current.
								if (sqrDistmax < 0.5f) {
										waypoints_intermedios.RemoveAt(0);
								}

						} else {
								sqrDistmax = ( targetOfthePerson.position - tr.position ).sqrMagnitude;
								
								// The final target counts as reached within about 0.45 units
								// (squared 0.2); clearing it stops all movement from the next
								// frame.
								if (sqrDistmax < 0.2f){
										targetOfthePerson=null;
										targetspeed = 0f;
								}
						}

						if(waypoints_intermedios.Count > 0){
								target = new Vector3(waypoints_intermedios[0].position.x,tr.position.y,waypoints_intermedios[0].position.z);
						}
						
						
						target = new Vector3(target.x,posY,target.z);
						tr.position = Vector3.MoveTowards(tr.position,target,Time.deltaTime*actualspeed*1.0f);
						if(Mathf.Abs(tr.position.y - posY) > 0.05f)
						tr.position = Vector3.Lerp(tr.position,new Vector3(tr.position.x,target.y,tr.position.z),Time.deltaTime*1.0f);
				
						Vector3 targetrot = target - tr.position;
						Quaternion rotation = Quaternion.LookRotation(targetrot);
						// The lerp factor is actualspeed*0.5, so at a speed of 2 or more the
						// rotation snaps straight to the look direction.
						tr.rotation = Quaternion.Lerp(tr.rotation, rotation,actualspeed*0.5f);
	}
		
	}
	

	public void freeze_animation(){
		if (doganimation) {
				// Stores targetspeed rather than actualspeed, so unfreezing resumes at the
				// intended speed, not at a mid-ease value.
				old_anim_speed = targetspeed;
				actualspeed = 0f;
				doganimation.Stop ();
				isActive = false;
						}
	}

	public void unfreeze_animation(){
		if (doganimation) {
				targetspeed = old_anim_speed;
				actualspeed = old_anim_speed;
				
				isActive = true;
				doganimation.Play ();
			}
	}

	public void update_speed(bool activate){
		if (activate) {
			doganimation.Play();
		}else{
			doganimation.Stop();
		}
	
	}

	#region RAYCAST
	void rayYaxis(){

		Ray ray = new Ray(dog_raycast.position+Vector3.up,-Vector3.up);
		RaycastHit hit = new RaycastHit();


		if(Physics.Raycast(ray, out hit,100.0f,onlyRaycast)){

			Debug.DrawLine(ray.origin, hit.point,Color.red);
			
			// Hits closer than 0.15 units below the ray origin, which is one unit above
			// dog_raycast, leave posY unchanged.
			if(hit.distance > 0.15f)
				posY = hit.point.y;
		}
	}
	#endregion

	public void activatedog(){

		doganimation.Play("bite");
		
		// deactivatedog runs after DeadHunter.action_dog_time seconds.
		Invoke("deactivatedog", DeadHunter.action_dog_time);

		targetspeed = 0f;
		actualspeed = 0f;
		
	}
	
	void deactivatedog(){

		dogcollider.enabled = false;
		irse = true;
		waypoints_intermedios.Clear();
		
		doganimation.Play("idle");
		doganimation.GetClip("idle").wrapMode = WrapMode.Once;
		
		isActive = false;
		
		// With the collider off, waypoints cleared and speeds zeroed, the object is hidden three
		// seconds later.
		Invoke("delete_dog2", 3.0f);

		targetspeed = 0f;
		actualspeed = 0f;
		
	}
	
	void delete_dog(){
		isActive=false;
	
		targetspeed = 0f;
		actualspeed = 0f;

		Invoke ("delete_dog2", 3.0f);
	}	
	
	
	void delete_dog2(){
		if (gameObject)
			gameObject.SetActive(false);
	}



}
