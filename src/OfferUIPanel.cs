using UnityEngine;


/// <summary>

/// Hace toda la gestion que tiene q ver con la vista, y recibe por parametro el modelo

/// </summary>

public class OfferUIPanel : MonoBehaviour {

	public RotateStar TweenAnimation;
	private iTween anim;
	
	/// <summary>
	///  Para cuando termine el stiker ej: descongelar los controles
	/// </summary>
	public void OnHide()
	{
	}

	/// <summary>
	///  Para cuando se muestra el panle, ej: Congelar los controles y ejecutar todas las animaciones
	/// </summary>
	public void OnShow()
	{
		if (TweenAnimation)
		{
			// The iTween component is looked up once and then cached.
			if (!anim) anim = TweenAnimation.GetComponent<iTween>();
			// An animation that is already running is left alone. It restarts only when
			// NeedToRestart reports true.
			if (anim && !anim.isRunning && anim.NeedToRestart()) anim.isRunning = true;
		}
	}
	
}
