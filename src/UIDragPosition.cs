/*
 * Converts its object's position into CameraUI viewport coordinates, which run 0 to 1 across the
 * view. It saves x and y under ui_name keys that UICONFIGURATOR deletes or overwrites. An empty
 * ui_name logs but saves nothing.
 */
using UnityEngine;

public class UIDragPosition : MonoBehaviour {

    public string ui_name;
    public Camera CameraUI;

    // Use this for initialization
    void Start () {
    }
	
    // Update is called once per frame
    void Update() {
    }

    void updatePos()
    {
        Vector3 posicion = CameraUI.WorldToViewportPoint(transform.position);
        Debug.Log(ui_name + "_x:" + posicion.x);
        Debug.Log(ui_name + "_y:" + posicion.y);
        if (ui_name.Length > 0) {
            SaveLoadData.saveFloat(ui_name + "_x", posicion.x);
            SaveLoadData.saveFloat(ui_name + "_y", posicion.y);
        }
    }
}
