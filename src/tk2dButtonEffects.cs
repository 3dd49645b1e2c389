/*
 * Periodically pulses a tk2d sprite using a random interval picked on each enable.
 * Self-rescheduling Invoke callbacks scale the object up and back, or tint it toward GlowColor and
 * back, and an optional fade lowers alpha step by step. iTween's ValueTo passes each interpolated
 * color to updateGlow, which writes it to the sprite. OnDisable stops tweens and cancels pending
 * callbacks.
 */
using System;

using UnityEngine;

using Boo.Lang.Runtime;

public class tk2dButtonEffects :  MonoBehaviour
                                                                  
{
    private tk2dSprite sprite2dd;

    private tk2dBaseSprite sprite2d;

    public float defaulttime = 5f;

    public bool effect_glow;

    public bool effect_scale;

    public bool effect_hide;

    public iTween.EaseType ScaleEase;

    private Color initialColor;

    private Color fromColor;

    private float timeloop;

    public Color GlowColor;

    private float alphacolor = 1f;

    private void Start()
    {
        // OnEnable runs before Start, so sprite2d is already set here; this color is where every
        // glow returns.
        initialColor = sprite2d.color;
    }

    private void OnEnable()
    {
        sprite2d = GetComponent<tk2dBaseSprite>();
        // With defaulttime 5 this is a random float from 5 to 9 seconds, reused by every repeat
        // until the next enable.
        timeloop = UnityEngine.Random.Range(defaulttime, defaulttime+4f);
        if (effect_scale)
        {
            Invoke("scaleON", timeloop);
        }
        if (effect_glow)
        {
            fromColor = sprite2d.color;
            Invoke("glowON", timeloop);
        }
        if (effect_hide)
        {
            // Fading starts from the sprite's current alpha rather than from 1.
            alphacolor = sprite2d.color.a;
            HideON();
        }
    }

    private void OnDisable()
    {
        iTween.Stop(gameObject);
        CancelInvoke("scaleON");
        CancelInvoke("glowON");
        CancelInvoke("HideON");
    }

    private void HideON()
    {
        // From alpha 1 this takes about 20 steps, 0.02 seconds apart, to reach zero.
        alphacolor = alphacolor - 0.05f;
        sprite2d.color = new Color(sprite2d.color.r, sprite2d.color.g, sprite2d.color.b, alphacolor);
        if (alphacolor > 0)
        {
            Invoke("HideON", 0.02f);
        }
    }

    private void scaleON()
    {
        iTween.ScaleTo(gameObject, iTween.Hash(new object[] { "x", 1.05f, "y", 1.05f, "time", 0.5f, "easetype", ScaleEase, "looptype", iTween.LoopType.none }));
        // The delay matches the first tween's time, so shrinking starts as growing ends.
        iTween.ScaleTo(gameObject, iTween.Hash(new object[] { "x", 1f, "y", 1f, "time", 0.5f, "delay", 0.5f, "easetype", ScaleEase, "looptype", iTween.LoopType.none }));
        Invoke("scaleON", timeloop);
    }

    private void glowON()
    {
        iTween.ValueTo(gameObject, iTween.Hash(new object[] { "from", fromColor, "to", GlowColor, "time", 0.5f, "OnUpdate", "updateGlow", "easetype", "linear", "looptype", iTween.LoopType.none }));
        iTween.ValueTo(gameObject, iTween.Hash(new object[] { "from", GlowColor, "to", initialColor, "time", 0.5f, "delay", 0.5f, "OnUpdate", "updateGlow", "easetype", "linear", "looptype", iTween.LoopType.none }));
        Invoke("glowON", timeloop);
    }

    private void updateGlow(Color newcolor)
    {
        // Keeping the latest color makes the next glow start from wherever the last tween left the
        // sprite.
        fromColor = newcolor;
        sprite2d.color = fromColor;
    }

    private void Update()
    {
    }
}
