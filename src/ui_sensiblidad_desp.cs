/*
 * Lets the player step the movement sensitivity up or down in fixed increments, from a minimum up
 * to nine steps above it. The current level is shown as a row of lit child renderers, saved, and
 * pushed to the scene's AutoFireCS.
 */
using UnityEngine;

public class ui_sensiblidad_desp : MonoBehaviour {

	public Transform sensibilidad_container;
	float sensi;

	// Use this for initialization
	void Start () {
		sensi = SaveLoadData.loadFloat("move_sensibilidad",DeadHunter.move_sensibilidad_default);
		update_sensibilidad(sensi);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void aumenta_sensibilidad()
    {
        // Capped at the minimum plus 9 steps, which gives ten levels, numbered 0 to 9.
        sensi = Mathf.Min(sensi + DeadHunter.move_sensibilidad_scalon, DeadHunter.move_sensibilidad_min + DeadHunter.move_sensibilidad_scalon * 9);
        update_sensibilidad(sensi);
    }

    void reduce_sensiblidad()
    {
        sensi = Mathf.Max(sensi - DeadHunter.move_sensibilidad_scalon, DeadHunter.move_sensibilidad_min);
        update_sensibilidad(sensi);
    }

    void update_sensibilidad(float counter)
    {
        // Converts the value to a step index. For example, the minimum plus 3 steps gives 3, which
        // lights the first four children (indices 0 to 3).
        counter = Mathf.Round((counter - DeadHunter.move_sensibilidad_min) / DeadHunter.move_sensibilidad_scalon);
        int i=0;
        foreach (Transform obj in sensibilidad_container)
        {
            if (counter >= i)  obj.renderer.enabled=true;
            else obj.renderer.enabled = false;
            i++;
        }

        // Saves the raw sensi value, not the step index.
        SaveLoadData.saveFloat("move_sensibilidad", sensi,false);
        AutoFireCS mycontrol = AutoFireCS.FindObjectOfType(typeof(AutoFireCS)) as AutoFireCS;
        if (mycontrol)
        {
            mycontrol.move_sensibilidad = sensi;
        }

        
        Debug.Log("sensi:" + sensi);
    }
}
