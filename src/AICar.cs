/*
 * Drives a car along a waypoint route chosen by LoadMission.CarPathId, using WheelColliders for
 * steering and front-wheel drive. Each Update, while both arranca and activo are true, it steers
 * toward the current waypoint, picks a gear from wheel rpm and applies torque. Reaching the end of
 * the route checks whether any live zombie is still aboard and, if so, ends the game through
 * AutoFireCS. Other scripts drive it through the public start, stop, pause, slow-motion and audio
 * methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class AICar : MonoBehaviour
{
	public Transform[] posicionesNacimiento;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;

	private float EngineTorque = 300f;
	public float[] GearRatio;
	private int CurrentGear;
	private float EngineRPM;
	private float MaxEngineRPM = 300;
	private float MinEngineRPM = 100;

	public GameObject[] waypointContainers;
	private GameObject waypointContainer;
	private Transform[] waypoints;
	private int currentWaypoint;
	public bool arranca = true;
	private int initialWaypoint;
	private float inputSteer;
	private float inputTorque;
	private float multiplier_slowmotion = 1f;

	public bool activo;

	//PARA AUDIO
	public AudioSource myaudio;
	private float old_timescale;

	//lista de los zombies que habrá que comprobar
	public List<PersonControl2> zombies_subidos = new List<PersonControl2>();
	bool ultimopunto;

	void Start()
	{
		//Colocamos el coche en la posición de nacimiento del trayecto
		if (LoadMission.CarPathId != 0 && posicionesNacimiento.Length > 0) {
			// CarPathId counts from 1, so spawn point N is at index N-1; when it is 0 the car
			// keeps its scene placement.
			transform.position = posicionesNacimiento [LoadMission.CarPathId-1].position;
			transform.rotation = posicionesNacimiento [LoadMission.CarPathId-1].rotation;
		}

		// Lowering the centre of mass keeps the car from rolling over in turns.
		rigidbody.centerOfMass = new Vector3(0, -1.5f, 0);

		// GetWaypoints indexes waypointContainers with CarPathId-1, and uses the first route when
		// CarPathId is 0.
		currentWaypoint = initialWaypoint;
		GetWaypoints();
	}

	void Update () {
		if (arranca && activo) {
			// Drag grows with speed: at 50 units/s it is 0.2, and ten times that in slow motion.
			rigidbody.drag = multiplier_slowmotion * rigidbody.velocity.magnitude/250;

			NavigateTowardsWaypoint();	//VA A LOS PUNTOS MARCADOS
			// Engine rpm is the mean of the two driven front wheels times the current gear ratio.
			EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
			ShiftGears();
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * inputTorque;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * inputTorque;
			FrontLeftWheel.steerAngle = 25 * inputSteer;
			FrontRightWheel.steerAngle = 25 * inputSteer;
		}
	}

	/// <summary>
	/// Upshifting takes the lowest gear whose ratio keeps the left front wheel under MaxEngineRPM.
	/// Downshifting scans from the highest gear for one above MinEngineRPM. If no gear fits, the
	/// gear stays.
	/// </summary>
	void ShiftGears() {
		int AppropriateGear = CurrentGear;
		
		if (EngineRPM >= MaxEngineRPM) {
			for (int i = 0; i < GearRatio.Length; i ++) {
				if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM) {
					AppropriateGear = i;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
		
		if (EngineRPM <= MinEngineRPM) {
			AppropriateGear = CurrentGear;
			
			for (int j = GearRatio.Length-1; j >= 0; j --) {
				if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM) {
					AppropriateGear = j;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
	}

	public void start_car_game()
	{
		activo = true;
	}

	public void stop_car()
	{
		if (DeadHunter.effects_volumen > 0f && myaudio)
			myaudio.Stop ();

		activo = false;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}

	void GetWaypoints()
	{
		//PATH
		int ruta = Mathf.Max(LoadMission.CarPathId-1, 0);
		// GetComponentsInChildren includes the container itself, so the array ends with one empty
		// slot. Stopping at Length-1 further down keeps the index off that slot.
		Transform[] potentialWaypoints = waypointContainers[ruta].GetComponentsInChildren<Transform>();
		waypoints = new Transform[potentialWaypoints.Length];
		int i=0;
		foreach (Transform potentialWaypoint in potentialWaypoints)
			if (potentialWaypoint != waypointContainers[ruta].transform)
			{
				waypoints[i] = potentialWaypoint;
				i++;
			}
	}

	void NavigateTowardsWaypoint() {
		Transform nextWaypoint = waypoints[currentWaypoint];
		
		Vector3 waypointPosition = new Vector3(nextWaypoint.transform.position.x,
		                                       transform.position.y,
		                                       nextWaypoint.transform.position.z);
		
		Vector3 localWaypoint = transform.InverseTransformPoint(waypointPosition);

		// For a waypoint at local (0.2, 0, 1), steer is 0.2/1.02·3 ≈ 0.59 and torque is 0.98-0.59
		// ≈ 0.39. For a sharper turn, such as (1, 0, 2), steer is about 1.34, so torque falls back
		// to 0.5.
		inputSteer = localWaypoint.x / localWaypoint.magnitude * 3;
		if(Mathf.Abs(inputSteer) < 1) inputTorque = localWaypoint.z / localWaypoint.magnitude - Mathf.Abs(inputSteer);
		else inputTorque =  0.5f;
		// A waypoint counts as reached within 5 units. Height is ignored because y was copied from
		// the car.
		if (localWaypoint.magnitude < 5) {		//LLEGA CERCA DEL WAYPOINT

			currentWaypoint ++;
			if (currentWaypoint >= waypoints.Length-1) {
				Debug.Log("final: " + currentWaypoint);

				final_trayecto();
				currentWaypoint = 0;
			}


		}
	}

	void final_trayecto()
	{
		bool zombi_atacando = false;
		//comprobamos si el zombie soltó el coche
		foreach (PersonControl2 pc2 in zombies_subidos) 
		{
			// A destroyed zombie tests false, so only zombies that still exist and are not dead
			// count.
			if(pc2)
				if(!pc2.isdead)
					if(!zombi_atacando) zombi_atacando = true;
		}

		if(zombi_atacando)
		{
			Debug.Log ("existe zombie en el coche!");
			//Activamos final con damage
			AutoFireCS autofire_script = FindObjectOfType<AutoFireCS>();
			if(autofire_script) autofire_script.final(false);
		}
		else
			Debug.Log ("NO existe zombie en el zombie!");
	}

	//AUDIO
	public void start_audio()
	{
		if(DeadHunter.effects_volumen > 0f && myaudio)
		{
			myaudio.volume = DeadHunter.effects_volumen * 0.75f;
			myaudio.Play();
		}
	}
	public void pause_audio()
	{
		if(DeadHunter.effects_volumen > 0f && myaudio)
			myaudio.Pause ();
	}
	public void audio_slowly_off()
	{
		if(DeadHunter.effects_volumen > 0f && myaudio)
			iTween.AudioTo(this.gameObject, iTween.Hash("volume", 0, "time", 1, "easetype", iTween.EaseType.linear));
	}

	public void slowmotion_ON()
	{
		Debug.Log ("enga a ver si quiere pararase....");
		multiplier_slowmotion = 10f;
		// Turning slow motion on and then off leaves a tenth of the original velocity, since 0.05
		// × 2 = 0.1. Slow motion off sets 250 for torque and max rpm, not the starting 300.
		rigidbody.velocity = rigidbody.velocity * 0.05f;
		rigidbody.angularVelocity = rigidbody.angularVelocity * 0.05f;

		EngineTorque = 100f;
		MaxEngineRPM = 100f;
		MinEngineRPM = 50f;

		if(myaudio) myaudio.pitch = 0.5f;
	}
	public void slowmotion_OFF()
	{
		multiplier_slowmotion = 1f;
		rigidbody.velocity = rigidbody.velocity * 2;
		rigidbody.angularVelocity = rigidbody.angularVelocity * 2;

		EngineTorque = 250f;
		MaxEngineRPM = 250f;
		MinEngineRPM = 100f;

		if(myaudio) myaudio.pitch = 1f;
	}

	public void pause_car(bool pausar)
	{
		if(pausar)
		{
			rigidbody.Sleep();
			pause_audio();
		}
		else
		{
			rigidbody.WakeUp();
			start_audio();
		}
	}
}
