/*
 * Builds a fly-by camera shot when the scene starts. It places visible copies of a zombie marker
 * and a human marker at every spawn transform known to the scene's createmutantes object. It then
 * picks one random zombie and rewrites the first points of a Bezier camera path around it. If an
 * AutoFireCS exists, the path also gets a point most of the way toward the player's spawn. Half a
 * second later the path animator plays. Everything depends on createmutantes having filled its
 * zombie lists before this Start runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZombieCamPath : MonoBehaviour
{
	public ZombieCamPath()
	{
	}

	private void Start()
	{
		// The templates are hidden so only their clones show. Instantiate copies the inactive
		// state, so each clone is switched on by hand.
		this.zombie_layer_template.SetActive(false);
		this.human_layer_template.SetActive(false);
		// Replaces whatever was assigned in the inspector.
		this.mycreatemutantes = UnityEngine.Object.FindObjectOfType<createmutantes>();
		this.create_points();
	}

	private void Update()
	{
	}

	private void create_points()
	{
		foreach (Transform transform in this.mycreatemutantes.zombiestr)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.zombie_layer_template, transform.position, transform.rotation) as GameObject;
			// The clone is parented under the template's parent and then detached. The parent
			// setter keeps the world pose, so the clone ends at the hierarchy root, at the spawn
			// transform's position and rotation.
			gameObject.transform.parent = this.zombie_layer_template.transform.parent;
			gameObject.SetActive(true);
			gameObject.transform.parent = null;
		}
		// The integer Range excludes its upper bound, so the index falls in 0..Count-1.
		int index = UnityEngine.Random.Range(0, this.mycreatemutantes.zombiesPersonControl.Count);
		PersonControl2 personControl = this.mycreatemutantes.zombiesPersonControl[index];
		// If the chosen zombie is null or destroyed, no path is built, no human markers are
		// spawned and the animator is never started.
		if (personControl)
		{
			this.positions = new List<Vector3>();
			// The first two waypoints are fixed world offsets from the zombie: 2 up and 5 along z,
			// then 10 along x and 10 up.
			this.positions.Add(personControl.transform.position + new Vector3(0f, 2f, 5f));
			this.positions.Add(personControl.transform.position + new Vector3(10f, 10f, 0f));
			AutoFireCS autoFireCS = UnityEngine.Object.FindObjectOfType<AutoFireCS>();
			if (autoFireCS)
			{
				GameObject gameObject2 = GameObject.Find("SpawnsPlayer");
				SpawnPlayerValues[] array = new SpawnPlayerValues[gameObject2.transform.childCount];
				int num = 0;
				foreach (object obj in gameObject2.transform)
				{
					array[num] = ((Transform)obj).GetComponent<SpawnPlayerValues>();
					num++;
				}
				// LoadMission.SpawnPlayerID indexes the children of "SpawnsPlayer" in hierarchy
				// order.
				Vector3 position = array[LoadMission.SpawnPlayerID].transform.position;
				// Takes the point 85% of the way from the zombie to the player spawn, at a fixed
				// height of 5. Example: zombie at (0,0,0) and spawn at (20,0,10) give (17,0,8.5),
				// which becomes (17,5,8.5).
				Vector3 vector = personControl.transform.position + (position - personControl.transform.position) * 0.85f;
				vector = new Vector3(vector.x, 5f, vector.z);
				this.positions.Add(vector);
			}
			this.ZombieCamTransform.position = personControl.transform.position;
			this.camerapath.target = personControl.transform;
			bool flag = false;
			foreach (Transform transform2 in this.mycreatemutantes.humanstr)
			{
				GameObject gameObject3 = UnityEngine.Object.Instantiate(this.human_layer_template, transform2.position, transform2.rotation) as GameObject;
				gameObject3.transform.parent = this.human_layer_template.transform.parent;
				gameObject3.SetActive(true);
				gameObject3.transform.parent = null;
				float num2 = Vector3.Distance(this.ZombieCamTransform.position, transform2.position);
				if (num2 < 2f)
				{
					flag = true;
				}
			}
			bool flag2 = true;
			if (this.positions.Count == 1)
			{
				this.positions.Add(personControl.transform.position + new Vector3(0.5f, 0.5f, 0f));
				flag2 = false;
			}
			// Six steps cover path points 0 to 5. Each index that has a waypoint moves that point
			// to the waypoint lifted 1 unit. Every other step deletes the point at index
			// positions.Count, so later points shift down into that slot. With 3 waypoints, three
			// deletions at index 3 trim the path to three points.
			for (int i = 0; i <= 5; i++)
			{
				if (i < this.positions.Count)
				{
					if (i == 1 && !flag2)
					{
						this.camerapath.ChangePositionAndRotation(i, this.positions[i] + new Vector3(0f, 1f, 0f), personControl.transform.rotation);
					}
					else
					{
						this.camerapath.ChangePosition(i, this.positions[i] + new Vector3(0f, 1f, 0f));
					}
				}
				else
				{
					this.camerapath.DeletePoint(this.positions.Count, true);
				}
			}
			// Called by name, so renaming nextPoint silently stops the camera from playing.
			base.Invoke("nextPoint", 0.5f);
		}
	}

	private void nextPoint()
	{
		this.cameranimator.Play();
	}

	public CameraPathBezierAnimator cameranimator;

    public CameraPathBezier camerapath;

    public List<Vector3> positions;

    public CameraPathBezierControlPoint mysecondcontrolpoint;

    public createmutantes mycreatemutantes;

    public Transform ZombieCamTransform;

    private int actual_index;

    public GameObject zombie_layer_template;

    public GameObject human_layer_template;
}
