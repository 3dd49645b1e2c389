/*
 * Lets the player reset or apply preset positions for draggable controls. Positions are stored
 * through SaveLoadData under each control's ui_name plus "_x" and "_y". After any change, every
 * AdjustPos on the listed controls is told to reapply. While this object is enabled, othercam is
 * hidden; close shows it again and disables this object.
 */
using UnityEngine;

public class UICONFIGURATOR : MonoBehaviour {

    public UIDragPosition[] uis;
    public GameObject othercam;

    // Use this for initialization
    void Start () {
	
    }

    void OnEnable()
    {
        othercam.SetActive(false);
    }
    // Update is called once per frame
    void Update () {
	
    }

    /// <summary>
    /// Deleting the saved keys for each control and then refreshing makes the controls fall back to
    /// whatever AdjustPos uses when no value is stored.
    /// </summary>
    void reset_positions()
    {
        foreach (UIDragPosition myui in uis) {
            SaveLoadData.deleteKey(myui.ui_name + "_x");
            SaveLoadData.deleteKey(myui.ui_name + "_y");
        }
        updatePositions();
    }

    void close()
    {
        othercam.SetActive(true);
        gameObject.SetActive(false);
    }

    void config1()
    {
        // Examples: 1024x768 gives 1.333, which takes the first preset. 960x640 gives exactly 1.5,
        // which also takes the first preset. 1920x1080 gives 1.777, which takes the second. A 1.6
        // screen such as 1280x800 writes nothing, though updatePositions still runs.
        float ar = ((float)Screen.width)/((float)Screen.height);
        Debug.Log("aspect ratio:" + ar);

        if ((ar > 1.3f && ar < 1.34f) || ar == 1.5f) {
            SaveLoadData.saveFloat("btn_fire_x", 1.009f);
            SaveLoadData.saveFloat("btn_fire_y", 0.025f);
            SaveLoadData.saveFloat("btn_swap_x", 0.992f);
            SaveLoadData.saveFloat("btn_swap_y", 0.178f);

            SaveLoadData.saveFloat("btn_zoom_x", 0.443f);
            SaveLoadData.saveFloat("btn_zoom_y", -0.108f);
            SaveLoadData.saveFloat("btn_extras_x", 0.655f);
            SaveLoadData.saveFloat("btn_extras_y", 0.047f);

            SaveLoadData.saveFloat("btn_slider_x", 0.714f);
            SaveLoadData.saveFloat("btn_slider_y", 0.504f);

            SaveLoadData.saveFloat("ui_panelbalas_x", 1.011f);
            SaveLoadData.saveFloat("ui_panelbalas_y", 0.025f);
        } 
        else if (ar > 1.7f && ar < 1.8f)
        {

            SaveLoadData.saveFloat("btn_fire_x", 0.997f);
            SaveLoadData.saveFloat("btn_fire_y", -0.005f);
            SaveLoadData.saveFloat("btn_swap_x", 1.006f);
            SaveLoadData.saveFloat("btn_swap_y", -0.01f);

            SaveLoadData.saveFloat("btn_zoom_x", 0.361f);
            SaveLoadData.saveFloat("btn_zoom_y", -0.117f);
            SaveLoadData.saveFloat("btn_extras_x", 0.641f);
            SaveLoadData.saveFloat("btn_extras_y", -0.005f);

            SaveLoadData.saveFloat("btn_slider_x", 0.682f);
            SaveLoadData.saveFloat("btn_slider_y", 0.492f);

            SaveLoadData.saveFloat("ui_panelbalas_x", 0.994f);
            SaveLoadData.saveFloat("ui_panelbalas_y", 0.004f);
        }

        updatePositions();
    }

    void updatePositions()
    {
        Debug.Log("updatepositions");
        foreach (UIDragPosition myui in uis)
        {
            AdjustPos ajuste = myui.transform.GetComponent<AdjustPos>();
            // Controls without an AdjustPos are skipped.
            if ((bool)ajuste) ajuste.resetUpdateAdjust();
        }
    }
}
