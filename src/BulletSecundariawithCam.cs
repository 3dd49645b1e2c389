/*
 * Drives a bullet-cam shot. disparo tweens the bullet with iTween from its spawn point to
 * targetpoint over lifeTime seconds while its meshes spin. When time runs out or the bullet comes
 * within 2 units of distance, it hides the bullets one by one, detaches and fades the trails,
 * flies on to nexttarget if one is set, and tells bulletCam to destroy itself after CamTime;
 * destroyobject then restores the time scale. Start calls disparo itself only when no MainCam is
 * set, and slows time to 0.4 first.
 */
using UnityEngine;
using System.Collections;

public class BulletSecundariawithCam : MonoBehaviour
{

    public bool isActive = true; 

    public float speed = 50f;
    public float lifeTime = 0.5f;
    public float CamTime=1.5f;
    public Camera MainCam;
    public Transform[] bulletobjs;
    public Transform zombieobj;

    private Transform tr;
    private Vector3 initialpoint;
    public Vector3 targetpoint;
    private float spawnTime;
    public Transform bulletCam;
    private Vector3 initialCamPos;
    public float distance;
    public float ActualDistance = -1;
    private bool iscamseparated;
    public GameObject[] trails;
    public Camera nexttarget;
    /**Efecto**/
    public Material trails_sharedMaterial;
    public GameObject efectoaire;
    public AudioSource soundfx;

    private float alpha = 1;

    // Use this for initialization
    void Start()
    {
        // The trail material is shared, so its alpha is set back to full here and in destroyobject
        // after hide_trails fades it.
        trails_sharedMaterial.color = new Color(1, 1, 1, 1);
        tr = transform;
        //Caso especial cuando NO hay camara, se realiza Slow Motion en dispara
        if (!MainCam) {
            Time.timeScale = 0.4f;
            disparo();
        }
    }

    void OnUpdateTimeScale(float newtimescale)
    {
        Time.timeScale = newtimescale;
    }

    void disparo()
    {  
        initialpoint = tr.position;
        spawnTime = Time.time;    
        if (soundfx) {
            soundfx.volume = DeadHunter.effects_volumen;
            // Sound starts 0.2 s after the flight would end, but never sooner than 0.1 s; with
            // lifeTime 0.5 that is 0.7 s.
            float m_delay = Mathf.Max(0.1f, lifeTime + 0.2f);
            
            soundfx.PlayDelayed(m_delay);
        }
        iTween.MoveTo(gameObject, iTween.Hash("position", targetpoint, "time", lifeTime, "delay", 0.1f, "easetype", "linear"));
    }

    void changeFoV()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (isActive) {
            foreach (Transform bulletobj in bulletobjs) {
                bulletobj.Rotate(Vector3.forward, Random.Range(-10f, -15f));
            }
            ActualDistance = Vector3.Distance(tr.position, initialpoint);
            // Ends the flight on timeout or near the target distance; iscamseparated keeps this
            // block to a single run.
            if ((Time.time > (spawnTime + lifeTime)) || ((ActualDistance + 2) >= distance)) {     
                if (!iscamseparated) {
                    iscamseparated = true;
                    if (efectoaire)
                        efectoaire.SetActive(false);
                    StartCoroutine("hide_bullets");
                    if (nexttarget) {
                        UnityEngine.Debug.Log("NEXT TARGET!!!!!!");
                        // Doubled before use, so bulletCam's destroy delay and the destroyobject
                        // call both wait longer, 1.5 s becoming 3 s.
                        CamTime *= 2;
                        iTween.MoveTo(gameObject, iTween.Hash("position", nexttarget.transform.position, "time", 1, "delay", 0.1f, "easetype", "linear"));                
                        iTween.RotateTo(gameObject, iTween.Hash("rotation", nexttarget.transform, "time", 0.5f, "delay", 0.1f, "easetype", iTween.EaseType.easeInOutQuad));
                    }
                    StartCoroutine("hide_trails");
                    bulletCam.SendMessage("destroyOnTime", CamTime);
                    speed = 0.0f;
                    Invoke("destroyobject", CamTime);
                }  
            } 
        }
    }

    void destroyobject()
    {
        UnityEngine.Debug.Log("destruyebala");
        trails_sharedMaterial.color = new Color(1, 1, 1, 1);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Hides one bullet mesh every 0.025 s of scaled time.
    /// </summary>
    IEnumerator hide_bullets()
    {
        foreach (Transform bulletobj in bulletobjs) {
            bulletobj.renderer.enabled = false;
            yield return new WaitForSeconds(0.025f);
        }
    }

    IEnumerator hide_trails()
    {
        // Unparenting leaves the trails where they are while this object keeps moving.
        foreach (GameObject trail in trails) {
            trail.transform.parent = null;
        }
        // Alpha drops by 0.05 every 0.02 s, so about 20 steps, or 0.4 s of scaled time, pass
        // before the trails are deactivated.
        while (alpha > 0) {
            alpha -= 0.05f;
            trails_sharedMaterial.color = new Color(1, 1, 1, alpha);
            yield return new WaitForSeconds(0.02f);
        }
        foreach (GameObject trail in trails) {
            trail.SetActive(false);
        } 
    }
}
