/*
 * A missile blast that grows a sphere trigger until it reaches a radius set by the selected
 * weapon's capacity, counting the people it touches and pushing their bodies away. Once the sphere
 * is full size, it waits one physics step and scores the blast once. Any human hit ends the game
 * as a loss; otherwise the zombies hit are added to mission counters and statistics, and reaching
 * the mission target ends the game as a win. The collider is then disabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MisilTrigger : MonoBehaviour
{
    public SphereCollider col;
    public AutoFireCS myautofire;
    Transform mytr;
    /// <summary>
    /// Set on the first scoring pass so that check_resultado can score only once.
    /// </summary>
    bool unavez;
    int humanos_alcanzados;
    int zombies_alcanzados;

    /// <summary>
    /// Zombies already counted, so a zombie whose colliders enter several times still counts once.
    /// </summary>
    List<PersonControl2> zombies_control;
    public ParticleSystem[] ondasystem;
    float radio_onda = 5f;
    float ratio_crecimiento = 0.5f;
    void Start()
    {
        mytr = transform;
        zombies_control = new List<PersonControl2>();
        myautofire = FindObjectOfType<AutoFireCS>();     
        // Only the particle size uses this multiplier, and it is at least 1; the radius uses the
        // actual capacity, so a capacity of 4 gives a target radius of 3.
        int multip = Mathf.Max(1, WeaponsManager.selected_status_upgrade_capacity);
        Debug.Log("muliplier_bomba:" + WeaponsManager.selected_actual_capacity);
       radio_onda = WeaponsManager.selected_actual_capacity * 0.75f;
        foreach (ParticleSystem ps in ondasystem)
            ps.startSize *= multip;
        

        // Each call adds 0.5 to the radius, so growing from 0 to a radius of 3 takes six calls.
        InvokeRepeating("grow",0.01f, 0.025f);

    }

    void grow()
    {
        col.radius += ratio_crecimiento;
        // Using >= also stops growth when a step overshoots the target radius.
        if (col.radius  >= radio_onda)
        {
            CancelInvoke("grow");
            // The result is checked before the collider is disabled, after the next physics step
            // has raised every trigger entry up to the final radius.
            StartCoroutine(check_tras_fisica());
        }

    }

    private IEnumerator check_tras_fisica()
    {
        yield return new WaitForFixedUpdate();
        check_resultado();
        col.enabled = false;
    }
    void check_resultado()
    {
        Debug.Log("check_resultaod" + zombies_alcanzados);
        if (!unavez)
        {
            unavez = true;
               
            // Humans take priority: if a human is hit, zombies hit by the same blast are not
            // scored.
            if (humanos_alcanzados > 0)
            {
                DeadHunter.has_disparado_humano = true;
                Debug.Log("HAS ALCANZADO  A UN HUMANO CON EL MISIL!!");
                myautofire.final(false);
                myautofire.endgame = true;
            }
            else if (zombies_alcanzados > 0)
            {
                DeadHunter.zombies_objetivo +=zombies_alcanzados;
                DeadHunter.zombies_died += zombies_alcanzados;
                // Clamps the target counter at the mission objective, while zombies_died keeps the
                // full count.
                DeadHunter.zombies_objetivo = Mathf.Min(DeadHunter.zombies_objetivo, LoadMission.mission_zombies_objetive);
                Metricas.estadisticas_saveIntIncremental("zombies_killed_bymissiles",  zombies_alcanzados);         
                Metricas.estadisticas_saveIntIncremental("zombies_killed",  zombies_alcanzados);
                SaveLoadData.saveIntIncremental("zombies_killed", zombies_alcanzados);
                myautofire.alerta_panel_zombies();

                // The endgame check keeps final from being called again once the game has already
                // ended.
                if (DeadHunter.zombies_objetivo >= LoadMission.mission_zombies_objetive && !myautofire.endgame)
                {
                    myautofire.endgame = true;
                    myautofire.CancelInvoke("disparar");
                    Debug.Log("OBJETIVO ALCANZADO CON MISILES");
                    myautofire.final(true);
                }

            }

        }

    }



    void OnTriggerEnter(Collider other)
    {
        // The person is looked up on the root object, so a hit on any child collider counts.
        if (other.gameObject.layer == 13)
        {
            PersonControl2 pc = other.transform.root.GetComponent<PersonControl2>();
            if (pc)
            {
                // Adding 5 on the y axis gives the push an upward component before it is
                // normalised.
                Vector3 direccionall = other.transform.position - mytr.position + new Vector3(0, 5, 0);
                float distan = direccionall.magnitude;
                Vector3 normald = direccionall / distan;
                 if (!pc.isdead)
                {
                    if (!pc.ishuman && !zombies_control.Contains(pc))
                    {
                        zombies_control.Add(pc);
                        zombies_alcanzados++;
                    }
                    else if (pc.ishuman)
                    {
                        if (!myautofire.endgame)
                            humanos_alcanzados++;
                    }

                }

                // The push is applied to every person hit, including dead ones and zombies that
                // were already counted.
                pc.activaBody(WeaponsManager.selected_actual_power, 2f, 1.5f * WeaponsManager.forceShoot[WeaponsManager.id_arma_selected] * normald, pc.pecho, mytr.position, 3);
            }

        }
    }

    void Update()
    {

    }
}
