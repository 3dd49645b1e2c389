/*
 * Checks the language, shows the translated loading text, calls the ad SDK's fakeInit, then loads
 * the "intro" scene.
 */
using UnityEngine;

public class Intro : MonoBehaviour {

   public tk2dTextMesh loading_text;

    void Start()
    {
        Adunion4Unity.Instance.fakeInit();

        LoadLanguage.check_language();
        loading_text.text = LoadLanguage.gettext("LOADING") + "...";
        loading_text.Commit();

        Application.LoadLevel("intro");
        
    }
	
	// Update is called once per frame
	void Update () {
	}

}
