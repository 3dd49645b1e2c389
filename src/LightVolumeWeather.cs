using UnityEngine;

/// <summary>
/// 
/// Purpose: script that controls what the weather is changing into
/// Reads the current mission weather and moves the trigger light and sets the shadow color to match it
/// 
/// </summary>
public class LightVolumeWeather : MonoBehaviour {


    /// <summary>
    /// Only ShadowColor is written; black with alpha 0.3 gives darker shadows when sunny, 0.2
    /// lighter ones at night or in rain.
    /// </summary>
    public ShadowVolumeSource shadow_volume; // Params of the ShadowVolumeSource script to pass it to the paramaiter by Weather changing
    public Transform trlight; // Params of the trlight to move the transform by Weather changing
    /// <summary>
    /// Index 0 is sunny, 1 night, 2 rain; at least three entries are needed or the matching case
    /// throws.
    /// </summary>
    public Transform[] weathers_pos; // Weathers location

    
    void Start () {
        
        // Matching is exact and case-sensitive; any other weather string leaves the light and
        // shadow as placed in the scene.
        switch (LoadMission.weather)
        {
            case "sunny":

                trlight.transform.position = weathers_pos[0].position;
                trlight.transform.rotation = weathers_pos[0].rotation;
                shadow_volume.ShadowColor = new Color(0, 0, 0, .3f);
                
                break;
            case "night":

                trlight.transform.position = weathers_pos[1].position;
                trlight.transform.rotation = weathers_pos[1].rotation;
                shadow_volume.ShadowColor = new Color(0, 0, 0, .2f);
               
                break;
            case "rain":

                trlight.transform.position = weathers_pos[2].position;
                trlight.transform.rotation = weathers_pos[2].rotation;
                shadow_volume.ShadowColor = new Color(0, 0, 0, .2f);
                break;
        }      
    }

    void Update()
    {  
    }
}
