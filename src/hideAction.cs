/*
 * Closes its window by clearing the UI-window-open flag and deactivating its own GameObject.
 */
using UnityEngine;

public class hideAction : MonoBehaviour
{
    public hideAction()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void hide()
    {
        DeadHunter.is_ui_window_opened = false;
        base.gameObject.SetActive(false);
    }
}
