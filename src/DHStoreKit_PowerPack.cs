/*
 * Power-pack offer popup. Start logs its opening when the logger is enabled, hides the price
 * object and loads the IAP list unless IAPManager reports it already preloaded. The billing
 * handlers record in canMakePayments whether payments are possible and log each pack identifier or
 * error. purchase_Weapon adds units of a weapon to its saved count, and reiniciar_partida closes
 * the popup and restarts through a ui_resultado found in the scene.
 */
using UnityEngine;

public class DHStoreKit_PowerPack : MonoBehaviour
{
    string preciotext;

    public GameObject precioobj;
    bool canMakePayments;
    public tk2dTextMesh precioenpantalla;

    private int ga_amount;
    private string ga_currency = "USD";
    private string ga_signature = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
    private string productidentifier = "com.landeria.fpssnipergame.powerpack";

    // Use this for initialization
    void Start()
    {
        if (DeadHunter.ALLOW_LOGGER)
            ScreenCapture.logger_add_line("SE ABRE OFERTA DE POWERUP DE COMPRA DIRECTA");

        this.precioobj.SetActive(false);
        if (!IAPManager.IAPlist_PRE_loaded)
        {
            IAPManager.Load_IAPs();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void purchase_pack()
    {
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void billingSupportedEvent()
    {
        Debug.Log("billingSupportedEvent");
        canMakePayments = true;

        // One entry per pack index from 0 to NumPacks - 1, each logged; with zero packs nothing is
        // logged.
        string[] skus = new string[IAPManager.NumPacks];
        for (int i = 0; i < IAPManager.NumPacks; i++)
        {
            skus[i] = IAPManager.GetId(i);
            Debug.Log("GoogleIAB SKU:" + skus[i]);
        }
    }

    void billingNotSupportedEvent(string error)
    {
        canMakePayments = false;
        Debug.Log("billingNotSupportedEvent: " + error);
    }

    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }

    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
    }

    void purchaseFailedEvent(string error, int response)
    {
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);

    }

    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }

    void purchase_Weapon(int ID_WEAPON, int cantidad, int level)
    {
        // The saved count is keyed by the weapon's prefab name, e.g. 2 stored plus a cantidad of 3
        // saves 5; a missing key starts from 0.
        int cuantasunidades_tenemos_actual = SaveLoadData.loadInt(WeaponsManager.arma_prefab_name[ID_WEAPON], 0);
        cuantasunidades_tenemos_actual = cuantasunidades_tenemos_actual + cantidad;
        SaveLoadData.saveInt(WeaponsManager.arma_prefab_name[ID_WEAPON], cuantasunidades_tenemos_actual, false);
    }

    void reiniciar_partida()
    {
        DeadHunter.is_ui_window_opened = false;

        ui_resultado _ui_resultado = GameObject.FindObjectOfType<ui_resultado>();
        gameObject.SetActive(false);

        // The popup is hidden and the window flag cleared whether or not a ui_resultado was found;
        // only the restart depends on it.
        if (_ui_resultado)
            _ui_resultado.reiniciar();
    }

}
