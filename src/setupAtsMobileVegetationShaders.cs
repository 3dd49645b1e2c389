/*
 * Configures global vegetation shader values and camera culling once at start, then animates the
 * wind every frame. Start sets the frame-rate target, per-layer cull distances and constant
 * translucency and shadow values. Update rewrites _Wind and _GrassWind each frame from the same
 * Wind vector, with a separate frequency for each.
 */
using System;
using UnityEngine;

[Serializable]
public class setupAtsMobileVegetationShaders : MonoBehaviour
{
    public Color VertexLitTranslucencyColor;

    public float ShadowStrength;

    public Vector4 Wind;

    public float WindFrequency;

    public float GrassWindFrequency;

    public int TreeDistance;

    public int MediumDetailsDistance;

    public setupAtsMobileVegetationShaders()
    {
        // These are the starting values a newly added component holds in its fields.
        VertexLitTranslucencyColor = new Color(0.73f, 0.85f, 0.4f, 1f);
        ShadowStrength = 0.8f;
        Wind = new Vector4(0.85f, 0.075f, 0.4f, 0.5f);
        WindFrequency = 0.75f;
        GrassWindFrequency = 1.5f;
        TreeDistance = 500;
        MediumDetailsDistance = 5;
    }

    public virtual void Start()
    {
        Application.targetFrameRate = 100;
        Shader.SetGlobalColor("_Wind", Wind);
        Shader.SetGlobalColor("_GrassWind", Wind);
        // One entry per camera layer (32 in total); only layers 8 and 9 get distances (500 and 5
        // by default), and a 0 leaves a layer at the camera's far clip distance.
        float[] array = new float[32]
        {
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            TreeDistance,
            MediumDetailsDistance,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f,
            0f
        };
        // Without a main camera the cull distances are skipped, but the shader globals below are
        // still set.
        if ((UnityEngine.Object) Camera.main != null)
        {
            Camera.main.layerCullDistances = array;
        }

        Shader.SetGlobalColor("_TranslucencyColor", VertexLitTranslucencyColor);
        Shader.SetGlobalFloat("_TranslucencyViewDependency", 0.65f);
        Shader.SetGlobalFloat("_ShadowStrength", ShadowStrength);
        Shader.SetGlobalFloat("_ShadowOffsetScale", 1f);
    }

    public virtual void Update()
    {
        // Wind is scaled by a sine, so each component swings between -Wind and +Wind. With
        // WindFrequency 0.75 one cycle lasts about 8.4 seconds, and with GrassWindFrequency 1.5
        // about 4.2 seconds.
        Color color = (Color) (Wind*Mathf.Sin(Time.realtimeSinceStartup*WindFrequency));
        // The alpha channel is held at Wind.w instead of oscillating with the others.
        color.a = Wind.w;
        Color color2 = (Color) (Wind*Mathf.Sin(Time.realtimeSinceStartup*GrassWindFrequency));
        color2.a = Wind.w;
        Shader.SetGlobalColor("_Wind", color);
        Shader.SetGlobalColor("_GrassWind", color2);
    }

    public virtual void Main()
    {
    }
}
