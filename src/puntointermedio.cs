/*
 * Shows a list of unique strings in one text mesh, each prefixed with one of two color codes
 * chosen by its zombie flag. addtexto and deletetexto edit two parallel lists, and update_text
 * rebuilds the whole text from them.
 */
using UnityEngine;
using System.Collections.Generic;

public class puntointermedio : MonoBehaviour {
	public tk2dTextMesh mytext;

	public List<string> mistextos;
	public List<bool> mistextos_iszombie;
	
	string textototal=string.Empty;
	
	// Use this for initialization
	void Start () {
	}

	void Update () {
	}
	public void addtexto (string nuevotexto,bool zombie){

		// The text is empty at first and again once every entry has been removed, so the lists are
		// recreated at those times.
		if(textototal==string.Empty){
			mistextos = new List<string>();
			mistextos_iszombie = new List<bool>();
		}
		// Duplicates are ignored, so a string appears only once whatever its flag.
		if(!mistextos.Contains(nuevotexto)){
			mistextos.Add(nuevotexto);
			mistextos_iszombie.Add(zombie);
			update_text();
		}

	}
	
	public void deletetexto(string textoborrar, bool zombie){

		if(mistextos.Contains(textoborrar)){
			// Both lists share indices, so the flag is removed at the same position as its string.
			int indice = mistextos.IndexOf(textoborrar);
			mistextos.RemoveAt(indice);
			mistextos_iszombie.RemoveAt(indice);
			update_text();
		}
	}
	
	private void update_text(){
		textototal=string.Empty;
		for(int i = 0;i<mistextos.Count;i++){
			if(mistextos_iszombie[i]) textototal+="^c9009"+mistextos[i]+" ";
			else textototal+="^c0909"+mistextos[i]+" ";
		}
		mytext.text = textototal;
		mytext.Commit();
	}
}
