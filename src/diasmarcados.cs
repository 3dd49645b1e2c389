using UnityEngine;

public class diasmarcados : MonoBehaviour {

	
	public tk2dTextMesh diatext;
	
	public GameObject marcado;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// A completed day hides the number text and shows the marker; otherwise the marker is hidden
	/// and the text is set and committed.
	/// </summary>
	public void marcar(string dia, bool diacumplido){
		
		if (diacumplido) {
			diatext.gameObject.SetActive(false);
			marcado.SetActive(true);
		}else{
			marcado.SetActive(false);
			diatext.text = dia;
			diatext.Commit();
		}	
		
	}
}
