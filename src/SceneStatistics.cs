/*
 * Starts a timer in Awake and, when the object is destroyed, ends it and passes sceneName,
 * nextUIName and the timer's duration to SwiftSDK.pageU3dToPage.
 */
using UnityEngine;

public class SceneStatistics : MonoBehaviour {

    public string sceneName;
    public string nextUIName;

    private Timer timerScene;

	// Use this for initialization
    void Awake()
    {
        timerScene = new Timer();
        timerScene.Start();
	}
	
    void OnDestroy()
    {
        if (timerScene != null)
        {
            timerScene.End();
            SwiftSDK.pageU3dToPage(sceneName, nextUIName, timerScene.GetDurTime());
        }
    }
}
