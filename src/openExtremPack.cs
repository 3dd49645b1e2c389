/*
 * Opens the in-app purchase window. It reuses the "uiIAPurchases" object if one exists or creates
 * it from a prefab, then asks its DHStorekit to preload store entry 3. The press is logged only
 * when logging is allowed.
 */
using System;
using UnityEngine;

public class openExtremPack : MonoBehaviour
{
    public openExtremPack()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void show_extreme_pack()
    {
        GameObject gameObject = GameObject.Find("uiIAPurchases");
        if (!gameObject)
        {
            gameObject = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/uiIAPurchases")) as GameObject);
            // Naming the new instance lets the GameObject.Find above reuse it on the next press.
            gameObject.name = "uiIAPurchases";
        }
        DHStorekit component = gameObject.GetComponent<DHStorekit>();
        if (component)
        {
            component.pre_load_store(3, null);
        }
        if (!DeadHunter.ALLOW_LOGGER)
        {
            return;
        }
        ScreenCapture.logger_add_line("HAS PULSADO EL BANNER LATERAL DEL EXTREME PACK DEL MENU PRINCIPAL");
    }
}
