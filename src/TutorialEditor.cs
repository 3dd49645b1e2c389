/*
 * Runs a guided walkthrough of the level editor. At start it hides most editor controls. Each step
 * then shows one panel from steps_tutorial, reveals a control and waits for the player in one of
 * two ways: it attaches the next step to a button's tk2dUIItem.OnRelease, or it polls every 0.1 s
 * until a given spawn point appears in the editor's selected points. Only one button handler is
 * held at a time in button_item. Each step detaches it before the next step attaches a new one.
 */
using UnityEngine;

public class TutorialEditor : MonoBehaviour {

    public GameObject btn_addzombie;
    public GameObject btn_addhuman;
    public GameObject btn_savecharacter;
    
    /// <summary>
    /// Set in Start. The step methods read its buttons, panels and spawn_container directly, so
    /// they need an editor to exist in the scene.
    /// </summary>
    ModeEditorLocal myeditor;
    /// <summary>
    /// Button whose OnRelease currently leads to the next step. It is nulled after each
    /// unsubscribe, so at most one step handler is attached at a time.
    /// </summary>
    tk2dUIItem button_item;
    /// <summary>
    /// Panels shown one at a time. The steps use indices 0 to 9, so the array needs at least ten
    /// entries.
    /// </summary>
    public GameObject[] steps_tutorial;
    public GameObject	step0a;


    // Use this for initialization
    void Start () {
        GetComponentes();
        // The flag is written as soon as the tutorial opens, not when its last step is reached.
        PlayerPrefs.SetInt("hidetutEditor", 1);
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    void GetComponentes() {
        myeditor = FindObjectOfType<ModeEditorLocal>();      

        // Unity's bool conversion is false when no ModeEditorLocal was found. In that case the
        // three button fields come from hierarchy paths and nothing is hidden.
        if ((bool)myeditor)
        {
            btn_addzombie = myeditor.btn_addzombie;
            btn_addhuman = myeditor.btn_addhuman;
            btn_savecharacter = myeditor.btn_savecharacter;

            myeditor.btn_addzombie.SetActive(false);
           	myeditor.btn_addhuman.SetActive(false);
            myeditor.btn_savemission.SetActive(false);
            myeditor.ui_infopanel.SetActive(false);
            myeditor.btn_back.SetActive(false);


            myeditor.ui_player_parameters.SetActive(false);
            myeditor.ui_zombielist_parameters.SetActive(false);

        } else
        {
            btn_addzombie = GameObject.Find("MODE_EDITOR/CameraGUIEditor/ui/upperleft/btn_newzombie");
            btn_addhuman = GameObject.Find("MODE_EDITOR/CameraGUIEditor/ui/upperleft/btn_newhuman");
            btn_savecharacter = GameObject.Find("MODE_EDITOR/CameraGUIEditor/ui/uidownright/ui_CHARACTER/btn_savezombie");
        }
    }

    /// <summary>
    /// Leaves exactly one spawn clickable. Every child of spawn_container must be named as an
    /// integer, since int.Parse throws on any other name. For example, with 106 a child named "106"
    /// keeps its collider and one named "26" loses it.
    /// </summary>
    void desactivarSpawnsMenos(int activarspawn)
    {
        int valor;
        foreach (Transform myhg in myeditor.spawn_container) {
            valor = int.Parse(myhg.name);
            if (valor != activarspawn) myhg.collider.enabled = false; else myhg.collider.enabled = true;
        }
    }

    /// <summary>
    /// Restores clicking on every spawn and undoes desactivarSpawnsMenos.
    /// </summary>
    void activarSpawns()
    {
        foreach (Transform myhg in myeditor.spawn_container)  myhg.collider.enabled = true;        
    }

 
    void tutorial_1() {
        step0a.SetActive(false);
        steps_tutorial[0].SetActive(true);
        myeditor.btn_addhuman.SetActive(true);

        myeditor.CamEditorTBPan.FlyTo(new Vector3(0, 0, 0));

        // Uses the local field, which is the editor's own add-human button when the editor was
        // found.
        button_item = btn_addhuman.GetComponentInChildren<tk2dUIItem>();
        button_item.OnRelease += tutorial_2;
    }

    void tutorial_2()
    {
        button_item.OnRelease -= tutorial_2;
        button_item = null;
        steps_tutorial[0].SetActive(false);
        steps_tutorial[1].SetActive(true);
        desactivarSpawnsMenos(106);
        // First check runs after 0.1 s, then every 0.1 s, until checkpoints_selected_0 sees point
        // 106 selected.
        InvokeRepeating("checkpoints_selected_0", 0.1f, 0.1f);
    }



    /// <summary>
    /// On a match it cancels its own repeat before advancing, so later ticks do not call tutorial_3
    /// again.
    /// </summary>
    void checkpoints_selected_0()
    {
        foreach (int peyes in myeditor.points_selected)
        {
            Debug.Log("puntos:" + peyes);
            
            if (peyes == 106) {
                CancelInvoke("checkpoints_selected_0");
                tutorial_3();
            }
        }
    }

    void tutorial_3()
    {
        steps_tutorial[1].SetActive(false);
        steps_tutorial[2].SetActive(true);
        myeditor.btn_cancelsavecharacter.SetActive(false);
        // If the save button was never found, no handler is attached and the walkthrough cannot
        // move past this step.
        if ((bool)btn_savecharacter)
        {
            button_item = btn_savecharacter.GetComponentInChildren<tk2dUIItem>();
            button_item.OnRelease += tutorial_4;
        }
        myeditor.btn_addhuman.SetActive(false);
    }


    void tutorial_4()
    {
        button_item.OnRelease -= tutorial_4;
        button_item = null;
        steps_tutorial[2].SetActive(false);
        steps_tutorial[3].SetActive(true);
        myeditor.btn_addzombie.SetActive(true);
        // The add-human button is hidden again 0.02 s later through tutorial_4b, rather than in
        // this call.
        Invoke("tutorial_4b", 0.02f);

        // button_item was just cleared and is reused here for the add-zombie button.
        button_item = btn_addzombie.GetComponentInChildren<tk2dUIItem>();
        button_item.OnRelease += tutorial_5;
    }
    void tutorial_4b()
    {
        myeditor.btn_addhuman.SetActive(false);
    }

    void tutorial_5()
    {
        myeditor.CamEditorTBPan.FlyTo(new Vector3(-13, 0, 10));

        button_item.OnRelease -= tutorial_5;
        button_item = null;
        steps_tutorial[3].SetActive(false);
        steps_tutorial[4].SetActive(true);
        // Hides the character parameter panel's parent while spawns are picked. tutorial_8 shows
        // it again.
        myeditor.ui_character_parameters.transform.parent.gameObject.SetActive(false);
        // Only spawn 219 stays clickable. The next poll waits for it.
        desactivarSpawnsMenos(219);
        InvokeRepeating("checkpoints_selected_1", 0.1f, 0.1f);
    }

    void checkpoints_selected_1()
    {
        foreach (int peyes in myeditor.points_selected)
        {
            Debug.Log("puntos:" + peyes);
            if (peyes == 219) {
                CancelInvoke("checkpoints_selected_1");
                tutorial_6();
            }
        }
    }

    void tutorial_6()
    {
        myeditor.btn_cancelsavecharacter.SetActive(false);
        steps_tutorial[4].SetActive(false);
        steps_tutorial[5].SetActive(true);

        // Same pattern with spawn 26, then with 106 again in tutorial_7.
        desactivarSpawnsMenos(26);
        InvokeRepeating("checkpoints_selected_2", 0.1f, 0.1f);
    }

    void checkpoints_selected_2()
    {
        foreach (int peyes in myeditor.points_selected)
        {
            Debug.Log("puntos:" + peyes);
            if (peyes == 26) {
                CancelInvoke("checkpoints_selected_2");
                tutorial_7();
            }
        }
    }

    void tutorial_7()
    {
        steps_tutorial[5].SetActive(false);
        steps_tutorial[6].SetActive(true);
        desactivarSpawnsMenos(106);
        InvokeRepeating("checkpoints_selected_3", 0.1f, 0.1f);
    }

    void checkpoints_selected_3()
    {
        foreach (int peyes in myeditor.points_selected)
        {
            Debug.Log("puntos:" + peyes);
            if (peyes == 106) {
                CancelInvoke("checkpoints_selected_3");
                tutorial_8();
            }
        }
    }

    void tutorial_8()
    {
        myeditor.ui_character_parameters.transform.parent.gameObject.SetActive(true);

        steps_tutorial[6].SetActive(false);
        steps_tutorial[7].SetActive(true);
        // The cancel button loses its collider as well as being hidden. tutorial_9 re-enables the
        // collider.
        myeditor.btn_cancelsavecharacter.collider.enabled = false;
        myeditor.btn_cancelsavecharacter.SetActive(false);
        if ((bool)btn_savecharacter)
        {
            button_item = btn_savecharacter.GetComponentInChildren<tk2dUIItem>();
            button_item.OnRelease += tutorial_9;
        }     
    }

    void tutorial_9()
    {
        myeditor.btn_cancelsavecharacter.collider.enabled = true;
        button_item.OnRelease -= tutorial_9;
        button_item = null;
        // Shows the two parameter panels that GetComponentes hid.
        myeditor.ui_player_parameters.SetActive(true);
        myeditor.ui_zombielist_parameters.SetActive(true);


        steps_tutorial[7].SetActive(false);
        steps_tutorial[8].SetActive(true);
    }
    /// <summary>
    /// Shows the remaining editor buttons hidden in GetComponentes and moves to panel 9.
    /// </summary>
    void tutorial_10()
    {
        myeditor.btn_back.SetActive(true);
        myeditor.btn_addzombie.SetActive(true);
        myeditor.btn_addhuman.SetActive(true);
        myeditor.btn_savemission.SetActive(true);
        steps_tutorial[8].SetActive(false);
        steps_tutorial[9].SetActive(true);
    }

    /// <summary>
    /// Final step: re-enables every spawn and the info panel, and hides the last panel without
    /// showing another.
    /// </summary>
    void tutorial_11()
    {
        activarSpawns();
        myeditor.ui_infopanel.SetActive(true);
        steps_tutorial[9].SetActive(false);
    }

}
