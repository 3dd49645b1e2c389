/*
 * Hides ui on start; if checkOnStart is set and DeadHunter.CriticalHit is true, it shows ui for
 * 1.5 seconds.
 */
using UnityEngine;

public class CriticalHitUI : MonoBehaviour
{
	public bool checkOnStart;
	public GameObject ui;
		
	// Use this for initialization
	void Start ()
    {
        if (ui) ui.SetActive(false);
        Debug.Log("check critial:" + DeadHunter.CriticalHit);
        if (checkOnStart && DeadHunter.CriticalHit) show();
	}
	
	// Update is called once per frame
	void Update ()
    {	
	}

	public void show()
    {
        ui.SetActive(true);
        // Invoke finds hide by its name, so renaming hide stops the timed hide.
        Invoke("hide",1.5f);
	}

    private void hide ()
    {
        if (ui) ui.SetActive(false);
    }
}
