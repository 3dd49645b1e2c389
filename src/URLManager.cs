/*
 * Stays alive across scene loads and logs custom URLs passed to OnCustomURL, except while
 * isloadingScene is set. reset clears that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class URLManager : MonoBehaviour {

    bool isloadingScene = false;
	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(this);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void reset()
    {
        isloadingScene = false;
    }


    void OnEnable() {
        CheckForRelaunchFromLink();
        Debug.Log("ONENABLE OnCustomURL");
    }

    public void OnCustomURL(string url) {
        if(!isloadingScene) 
            Debug.Log("OnCustomURL = " + url); 
    }

    void CheckForRelaunchFromLink() {
    }
}
