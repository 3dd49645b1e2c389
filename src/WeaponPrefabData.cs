using UnityEngine;

/// <summary>
/// just a class that we can attach to our weapon_prefabs, and store information on this weapon as a collection of refPoints, frames and etc, 
/// so it makes it easier for us to determine if this weapon can be attached to our hands and if it can be attached what is it attached?
/// <para>
/// We would really want to remove the requirement that we assign these refPoint, weaponRoot and whatnot all by design, and instead have them be found automatically
/// and cached, but unfortunately, it is instructed by the design contract to have these data maintained from the editor,
/// which implies that we can only very rigidly take the approach to use reference assignments over trying to use gameObject.find()
/// </para>
/// </summary>
public class WeaponPrefabData : MonoBehaviour
{
    public const string DEFAULT_ANIM = "idle_rifle_1";
    public string AnimName; // all the weaponPrefabData hold an assigned string animation name, this animation is used to swap out with the default animation of the player
    public Transform refPoint; // the root of where the weapon should be classified and parented to be
    public Transform weaponRoot; // reference to the weaponRoot
    bool pooled; // flag to specify if this weapon data object is pooled, if it is then we would not want to destroy this instance

    /// <summary>
    /// Setting true also calls DontDestroyOnLoad, so the object survives scene loads. Setting false
    /// later only clears the flag and does not undo that.
    /// </summary>
    public bool Pooled { set { pooled = value; if (pooled) DontDestroyOnLoad(gameObject); } get { return pooled; } }

    /// <summary>
    /// utility function to snap the position of the weapon data to the ref point
    /// </summary>
    public void SynchWithAvatar()
    {
        // Copies local values, so weaponRoot lands on refPoint only when both share the same
        // parent space. Both references must be assigned in the editor.
        weaponRoot.transform.localPosition = refPoint.localPosition;
        weaponRoot.transform.localRotation = refPoint.localRotation;
        weaponRoot.transform.localScale = refPoint.localScale;
    }
    /// <summary>
    /// Logs true for non-pooled instances.
    /// </summary>
    void OnDestroy() { Debug.Log("Destroying the weapon data, is it possible? " + !Pooled); }
}
