/*
 * Fades out a radar overlay once the game status becomes 2. Update triggers the fade once, hides
 * an optional object and schedules Removing after 0.5 s. Removing lowers the material alpha over
 * 20 steps 0.2 s apart, then deactivates and unparents this object.
 */
using System;
using UnityEngine;

public class initialdetector : MonoBehaviour
{
    public initialdetector()
    {
    }

    private void Start()
    {
        if (this.RadarMaterial)
        {
            Color color = this.RadarMaterial.color;
            Color color2 = this.RadarMaterial.color;
            Color color3 = this.RadarMaterial.color;
            this.RadarMaterial.color = new UnityEngine.Color(color.r, color2.g, color3.b, 255f);
        }
    }

    private void Update()
    {
        // activar latches, so the fade starts once even though the status stays 2 on later frames.
        if (DeadHunter.status_game == 2 && !this.activar)
        {
            this.activar = true;
            base.Invoke("Removing", 0.5f);
            if (this.objecttohide)
            {
                this.objecttohide.SetActive(false);
            }
        }
    }

    private void Removing()
    {
        if (this.RadarMaterial)
        {
            if (this.counterRadar > 0)
            {
                this.counterRadar--;
                base.Invoke("Removing", 0.2f);
                // Alpha follows the counter: the first step sets counterRadar to 19, giving 0.95,
                // and the 20th step reaches 0, about four seconds after the fade starts.
                Single a = this.counterRadar * 0.05f;
                Material radarMaterial = this.RadarMaterial;
                Color color = this.RadarMaterial.color;
                Color color2 = this.RadarMaterial.color;
                Color color3 = this.RadarMaterial.color;
                radarMaterial.color = new UnityEngine.Color(color.r, color2.g, color3.b, a);
            }
            else
            {
                base.gameObject.SetActive(false);
                base.transform.parent = null;
            }
        }
    }

    public Material RadarMaterial;

    private Boolean activar;

    public GameObject objecttohide;

    private Int32 counterRadar = 20;
}
