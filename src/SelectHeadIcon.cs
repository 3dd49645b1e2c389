/*
 * Hides the OK button at start; clicking an icon shows the button and leaves only the clicked
 * icon's selection sign active.
 */
using UnityEngine;

public class SelectHeadIcon : MonoBehaviour {

    public GameObject[] SelectedSignsObj;
    public GameObject okBtnObj;

	// Use this for initialization
	void Start () {
        okBtnObj.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnClickHeadIcon(GameObject targetSignObj)
    {
        okBtnObj.SetActive(true);

        // A target that is not in the array deactivates every sign.
        foreach (GameObject theObj in SelectedSignsObj)
        {
            if (targetSignObj == theObj)
            {
                theObj.SetActive(true);
            }
            else
            {
                theObj.SetActive(false);
            }
        }
    }
}
