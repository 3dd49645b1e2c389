using UnityEngine;

/// <summary>
/// The soldier shown in the main menu holding the selected weapon; MenuControl plays the weapon's
/// idle animation on its Animator.
/// </summary>
public class MainMenuAvatar : MonoBehaviour
{
	public Animator Anim
	{
		get { return GetComponent<Animator>(); }
	}
}
