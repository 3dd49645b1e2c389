/*
 * Drives an AI car toward a chain of waypoints taken from the child transforms of a container
 * object. Awake fixes engine torque and max RPM at 425, then ModoConduccion raises them when the
 * stored ModeRacing preference is 1. Start lowers the rigidbody's center of mass and builds the
 * waypoint list, which Update needs before it runs. Each frame, while arranca and activo are both
 * true, Update aims at the current waypoint, derives engine RPM from the front wheels, picks a
 * gear, and applies torque and steering to the front wheels only. In this class, arranca is set
 * only by cuentatres, one second after that coroutine starts.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

public class AICar_Script : MonoBehaviour
{
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider BackLeftWheel;
    public WheelCollider BackRightWheel;
    int ModeRacing;

    /// <summary>
    /// CurrentGear indexes GearRatio every frame, so the array must be non-empty and its entries
    /// nonzero, because torque is divided by the ratio.
    /// </summary>
    public float[]  GearRatio;
    public int      CurrentGear;

    public float EngineTorque = 600.0f;
    public float MaxEngineRPM = 3000.0f;
    public float MinEngineRPM = 1000.0f;
    private float EngineRPM;

    public GameObject  waypointContainer;
    private Array     waypoints;
    private int     currentWaypoint;
    public int     initialWaypoint;
    private float	inputSteer;
    private float	inputTorque;
    public bool		sentidocontrario;
    public bool		pingpongpath;
    public bool		arranca;
    public bool		activo = true;

    private float IACar_engine;
    private float IACar_MaxRPM;
    private bool Levels = true;

    public virtual void Awake() {
        if (Levels) {
            IACar_engine = 425.0f;
            IACar_MaxRPM = 425.0f;
            if (IACar_engine > 0 && IACar_MaxRPM > 0) {
                EngineTorque = IACar_engine;
                MaxEngineRPM = IACar_MaxRPM;
            }
        }
        // This runs after the override, so racing mode's +400 lands on 425 and gives 825.
        ModoConduccion();
    }

    public virtual void activar() {
        Debug.Log("activar coche!");
        activo=true;
    }


    public virtual void desactivar() {
        activo=false;
    }


    public virtual void Start() {
        float altura = -1.5f;
        Vector3 v = rigidbody.centerOfMass;
        v.y = altura;
        rigidbody.centerOfMass = v;

        currentWaypoint = initialWaypoint;
        GetWaypoints();
    }


    public virtual IEnumerator cuentatres() {
        yield return new WaitForSeconds(1);
        arranca=true;
    }

    public virtual void Update() {
        if (arranca && activo) {
            rigidbody.drag = rigidbody.velocity.magnitude / 250.0f;

            NavigateTowardsWaypoint();
            
            // The wheel average is scaled by the gear ratio: wheels at 300 and 320 rpm with ratio
            // 4 give 1240.
            EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 * GearRatio[CurrentGear];
            ShiftGears();
            
            FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * inputTorque;
            FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * inputTorque;
            
            FrontLeftWheel.steerAngle = 25*inputSteer;
            FrontRightWheel.steerAngle = 25*inputSteer;

        }
    }

    public virtual void ShiftGears() {
        // Upshift takes the lowest index whose ratio times the left wheel rpm stays under the max.
        // At 500 rpm with ratios {4, 2.5, 1.5} and max 1500, 2000 fails and 1250 passes, so gear 1
        // is chosen. If no index passes, the gear is kept.
        if ( EngineRPM >= MaxEngineRPM ) {
            int AppropriateGear = CurrentGear;        
            
            for ( int i = 0; i < GearRatio.Length; i ++ ) {
                if ( FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM ) {
                    AppropriateGear = i;
                    break;
                }
            }
            
            CurrentGear = AppropriateGear;
        }
        
        // Downshift scans from the highest index for the first ratio that lifts rpm above the
        // minimum.
        if ( EngineRPM <= MinEngineRPM ) {
            int AppropriateGear2;
            AppropriateGear2 = CurrentGear;
            
            for ( int j = GearRatio.Length-1; j >= 0; j -- ) {
                if ( FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM ) {
                    AppropriateGear2 = j;
                    break;
                }
            }
            
            CurrentGear = AppropriateGear2;
        }
    }


    public virtual void GetWaypoints() {
        // The result includes the container's own transform, which is why it is skipped below.
        Component[] array = waypointContainer.GetComponentsInChildren(typeof(Transform));
        waypoints = new Array();
        foreach (Transform obj in array) {
            if (obj != waypointContainer.transform) {
                waypoints[waypoints.length] = obj;
            }
        }
        if (sentidocontrario)
            waypoints.Reverse();
    }


    public virtual void NavigateTowardsWaypoint() {
        Transform tPoint = (Transform)waypoints[currentWaypoint];
        // The target is moved to the car's own height so that a vertical offset does not affect
        // steering. In local space, x points right and z points forward.
        Vector3 relative = transform.InverseTransformPoint(new Vector3(tPoint.transform.position.x, transform.position.y, tPoint.transform.position.z));
        // The sideways share is tripled. For relative (2,0,10), steer is about 0.59 and torque is
        // 10/10.2 − 0.59 ≈ 0.39. A target behind the car gives negative torque.
        inputSteer = relative.x / relative.magnitude * 3;
        if (Mathf.Abs(inputSteer) < 1.0f)
            inputTorque = relative.z / relative.magnitude - Mathf.Abs(inputSteer);
        else
            inputTorque = 0.5f;


        if (relative.magnitude < 10) {
            currentWaypoint++;

            // After a ping-pong reverse, index 0 is the waypoint just reached, so the next frame
            // usually advances past it.
            if (currentWaypoint >= waypoints.length) {
                if (pingpongpath)
                    waypoints.Reverse();
                currentWaypoint = 0;
            }
        }
    }

    public virtual void ModoConduccion() { 	
   		// The value is 0 when the key is unset, which keeps the normal values.
   		ModeRacing = PlayerPrefs.GetInt("ModeRacing");
		
		if (ModeRacing==1) { 
            EngineTorque += 400;
            MaxEngineRPM += 400;
            MinEngineRPM += 300;
		}		
   }   
		
}
