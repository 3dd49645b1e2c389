/*
 * On start, enables the glow script myscript when DeadHunter.show_GLOW_EFFECTS is set, then sends
 * it a preset message chosen from the mission's weather and map.
 */
using UnityEngine;

/// <summary>
/// Enables the glow effect and sets its values for the mission's weather and map.
/// </summary>
public class BloomControl : MonoBehaviour
{
    public MonoBehaviour myscript;
    private Camera mycam;

    void Awake()
    {
        mycam = GetComponent<Camera>();
    }

    void Start()
    {
        check_glow();
    }

    void Update()
    {
    }

    void check_glow()
    {
        if (DeadHunter.show_GLOW_EFFECTS) {
            myscript.enabled = true;
            // A sunny map 2 or 3 gets valuesSunnyHard and any other sunny map gets
            // valuesSunnySoft; every other weather gets valuesNight. DontRequireReceiver means a
            // missing handler raises no error.
            if (LoadMission.weather == "sunny") {
                switch (LoadMission.mission_map) {
                case 1:
                    myscript.SendMessage("valuesSunnySoft", SendMessageOptions.DontRequireReceiver);
                    break;
                case 2:
                    myscript.SendMessage("valuesSunnyHard", SendMessageOptions.DontRequireReceiver);
                    break;
                case 3:
                    myscript.SendMessage("valuesSunnyHard", SendMessageOptions.DontRequireReceiver);
                    break;
                default:
                    myscript.SendMessage("valuesSunnySoft", SendMessageOptions.DontRequireReceiver);
                    break;
                }
            } else {
                myscript.SendMessage("valuesNight", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
