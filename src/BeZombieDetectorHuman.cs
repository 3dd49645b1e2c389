/*
 * Runs on a human player and each frame turns the distance to the zombie player into a warning
 * level from 0 to 4, shown by the warnings objects. The level depends on distance and on whether
 * the zombie is roughly in front of this human; at level 3 or higher the zombie control's
 * activarFrancotirador is called. When the human dies, humano_mordido is called once and the
 * warnings are cleared. The alpha of the human's radar material also follows the distance.
 */
using UnityEngine;

public class BeZombieDetectorHuman : MonoBehaviour
{
    private ZombieMultiplayerControl myzombieControl;
    public GameObject[] warnings;
    public int level_warning;
    private Transform tr;
    public LayerMask HitLayers;
    public PersonControl2 myhumancontrol;
    private bool isDead;

    void Start()
    {
        tr = transform;
        check_warnings(0);
        myzombieControl = FindObjectOfType<ZombieMultiplayerControl>();
        if (myzombieControl)
            Debug.Log("ENCONTRADO CONTROL" + transform.name);
        myhumancontrol.beZombieAddRadarMaterial();
    }

    /// <summary>
    /// Needs at least four warnings entries; level n turns on the first n objects, so level 2 shows
    /// warnings 0 and 1.
    /// </summary>
    void check_warnings(int level)
    {
        warnings[0].SetActive(false);
        warnings[1].SetActive(false);
        warnings[2].SetActive(false);
        warnings[3].SetActive(false);
        if (level >= 1)
            warnings[0].SetActive(true);
        if (level >= 2)
            warnings[1].SetActive(true);
        if (level >= 3)
            warnings[2].SetActive(true);
        if (level >= 4)
            warnings[3].SetActive(true);
        level_warning = level;
    }

    // Update is called once per frame
    void Update()
    {
        if (myzombieControl != null) {
            if (myhumancontrol.isdead) {
                // isDead limits the bite report to one call; on later frames the method returns
                // early.
                if (!isDead) {
                    myzombieControl.humano_mordido();
                    isDead = true;
                    check_warnings(0);
                }
                return;
            } 
            float m_distance_total = Vector3.Distance(tr.position, myzombieControl.tr.position);
            float m_distancia = m_distance_total;
            if (m_distance_total < 3.0f)
                m_distancia = 0.0f;
            else
                m_distancia = m_distance_total - 3.0f;
            // Alpha rises by 0.02 per unit of distance and caps at 0.5 from 25 units; at 10 units
            // it is 0.2.
            float m_alpha = Mathf.Min(0.5f, 0.02f * m_distance_total);
            myhumancontrol.beZombieRadarMaterialAt(m_alpha);

            Debug.DrawLine(tr.position + Vector3.up, myzombieControl.tr.position, Color.magenta);
            Vector3 m_direccionFuture = tr.TransformDirection(Vector3.forward);
            float m_InFrontOf = Vector3.Dot(m_direccionFuture, (myzombieControl.tr.position - tr.position).normalized);
            bool m_isFocus = false;
            // A dot product above 0.1 means the zombie is within about 84 degrees of this human's
            // forward direction.
            if (m_InFrontOf > 0.1f)
                m_isFocus = true;
            if (m_isFocus) {
                if (m_distance_total < 8.0f)
                    check_warnings(4);
                else if (m_distance_total < 10.0f)
                    check_warnings(3);
                else if (m_distance_total < 15.0f)
                    check_warnings(2);
                else if (m_distance_total < 20.0f)
                    check_warnings(1);
                else
                    check_warnings(0);
            } else {
                // When the zombie is not in front, warnings begin only within 5 units and reach at
                // most 3; in front they begin within 20 units and reach 4 under 8.
                if (m_distance_total < 2.0f) {
                    check_warnings(3);
                } else if (m_distance_total < 3.0f) {
                    check_warnings(3);
                } else if (m_distance_total < 4.0f) {
                    check_warnings(2);
                } else if (m_distance_total < 5.0f) {
                    check_warnings(1);
                } else
                    check_warnings(0);
            }
            if (level_warning >= 3)
                myzombieControl.activarFrancotirador();
        }
    }
}
