/*
 * Switches between three login panels so that showing one hides the other two, while HideAll turns
 * all three off.
 */
using UnityEngine;

public class FBLoginUI : MonoBehaviour {
	public GameObject FirstLoginUI;
	public GameObject NotConnectedUI;
	public GameObject LoginUI;
	

	void Start () {
	
	}
	
	public void HideAll()
	{
		FirstLoginUI.SetActive(false);
		LoginUI.SetActive(false);
		NotConnectedUI.SetActive(false);
	}
	
	/// <summary>
	/// Calling with false hides only this panel and leaves the other two as they are; only true
	/// forces the others off.
	/// </summary>
	public void ShowFirstLogin(bool visibility)
	{
		if (FirstLoginUI)
			FirstLoginUI.SetActive(visibility);
		
		if (visibility)
		{
			LoginUI.SetActive(false);
			NotConnectedUI.SetActive(false);
		}
	}
	
	public void ShowNotConnectedUI(bool visibility)
	{
		if (NotConnectedUI)
			NotConnectedUI.SetActive(visibility);
		
		if (visibility)
		{
			FirstLoginUI.SetActive(false);
			LoginUI.SetActive(false);
		}
	}
	
	public void ShowLoginUI(bool visibility)
	{
		if (LoginUI)
			LoginUI.SetActive(visibility);
		
		if (visibility)
		{
			FirstLoginUI.SetActive(false);
			NotConnectedUI.SetActive(false);
		}
	}
}
