/*
 * Repeatedly pulses a tk2d sprite at a fixed interval. Start fetches the sprite, records its
 * starting color and schedules scaleON and glowON after timeloop seconds. Each callback
 * reschedules itself, and animationtime sets each tween's length. iTween's ValueTo passes
 * interpolated colors to updateGlow, which writes them to the sprite. OnDisable stops tweens and
 * cancels pending callbacks.
 */
using UnityEngine;

using Boo.Lang.Runtime;

public class tk2dButtonParpadeo :  MonoBehaviour
                                                                  
{
    private tk2dSprite sprite2dd;

    private tk2dBaseSprite sprite2d;

    public float timeloop = 3f;

    public float animationtime = 1f;

    public bool effect_glow;

    public bool effect_scale;

    public iTween.EaseType ScaleEase;

    private Color initialColor;

    private Color fromColor;

    public Color GlowColor;

    private float alphacolor = 1f;

    private void Start()
    {
        sprite2d = GetComponent<tk2dBaseSprite>();
        // Every glow tweens back to this color at the end of its cycle.
        initialColor = sprite2d.color;
        if (effect_scale)
        {
            Invoke("scaleON", timeloop);
        }
        if (effect_glow)
        {
            fromColor = sprite2d.color;
            Invoke("glowON", timeloop);
        }
    }

    private void OnDisable()
    {
        iTween.Stop(gameObject);
        CancelInvoke("scaleON");
        CancelInvoke("glowON");
    }

    private void scaleON()
    {
        iTween.ScaleTo(gameObject, iTween.Hash(new object[] { "x", 1.05f, "y", 1.05f, "time", animationtime, "easetype", ScaleEase, "looptype", iTween.LoopType.none }));
        iTween.ScaleTo(gameObject, iTween.Hash(new object[] { "x", 1f, "y", 1f, "time", animationtime, "delay", 0.5f, "easetype", ScaleEase, "looptype", iTween.LoopType.none }));
        // With timeloop 3, a pulse starts every 3 seconds regardless of animationtime.
        Invoke("scaleON", timeloop);
    }

    private void glowON()
    {
        iTween.ValueTo(gameObject, iTween.Hash(new object[] { "from", fromColor, "to", GlowColor, "time", animationtime, "OnUpdate", "updateGlow", "easetype", "linear", "looptype", iTween.LoopType.none }));
        iTween.ValueTo(gameObject, iTween.Hash(new object[] { "from", GlowColor, "to", initialColor, "time", animationtime, "delay", 0.5f, "OnUpdate", "updateGlow", "easetype", "linear", "looptype", iTween.LoopType.none }));
        Invoke("glowON", timeloop);
    }

    private void updateGlow(Color newcolor)
    {
        // Storing the latest color makes the next cycle's first tween start from the sprite's
        // current tint.
        fromColor = newcolor;
        sprite2d.color = fromColor;
    }

    private void Update()
    {
    }
}
