/*
 * Pulses a material's "_TintColor" alpha in one of two preset colours as a timed effect, then
 * hides its own GameObject. activared and activafreeze pick the red or the freeze colour and
 * restart the same timers: updating runs every 0.05 s, and cancelfreeze fires after
 * DeadHunter.tiempo_para_consumibles seconds.
 */
using UnityEngine;

public class fxfreezeloop : MonoBehaviour
{

    public fxfreezeloop()
    {
    }

    private void Start()
    {
    }

    private void activared()
    {
        // Clearing every pending invoke first lets a repeat activation restart the full duration
        // rather than stack a second pulse loop and an earlier cancelfreeze.
        this.CancelInvoke();
        this.InvokeRepeating("updating", 0.05f, 0.05f);
        this.Invoke("cancelfreeze", DeadHunter.tiempo_para_consumibles);
        this.myfinalcolor = this.myredcolor;
    }

    private void activafreeze()
    {
        this.CancelInvoke();
        this.InvokeRepeating("updating", 0.05f, 0.05f);
        this.Invoke("cancelfreeze", DeadHunter.tiempo_para_consumibles);
        this.myfinalcolor = this.myfreezecolor;
    }

    private void updating()
    {
        // With factor 1, |sin(t)| rises from 0 to 1 and back every π seconds, so at t = 1.57 s the
        // tint is almost fully opaque.
        this.valor = Mathf.Abs(Mathf.Sin((float)(Time.time * this.factor)));
        Color color = new UnityEngine.Color(this.myfinalcolor.r, this.myfinalcolor.g, this.myfinalcolor.b, this.valor);
        this.mymaterial.SetColor("_TintColor", color);
    }

    private void cancelfreeze()
    {
        this.CancelInvoke("updating");
        base.gameObject.SetActive(false);
    }

    private void Update()
    {
    }


    public Material mymaterial;

    private float valor;

    private Color myfinalcolor;

    public Color myfreezecolor;

    public Color myredcolor;

    private int factor = 1;

    private int signo = 1;
}
