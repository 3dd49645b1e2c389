using UnityEngine;
using UnityEngine.UI;

public class SelectNameCtrl : MonoBehaviour {

    public Text inputedText;

    public GameObject btnOkObj;

	// Use this for initialization
	void Start () {
        btnOkObj.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        // OK appears once text is entered and is never hidden again, even if the text is cleared.
        if (inputedText.IsActive() && inputedText.text != string.Empty)
        {
            if (!btnOkObj.activeSelf)
            {
                btnOkObj.SetActive(true);
            }
        }
	}
}
