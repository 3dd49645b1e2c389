/*
 * Editor-pack purchase popup that goes through PaymentTool: purchase_pack starts the payment and
 * passes pack4PayCallback as its callback. The callback stores "Z" under editorplus, which makes
 * Start deactivate this popup on later loads. It also sets the extra-hearts and paid-user flags,
 * then reloads the ServerMaps scene. Start marks a UI window as open, and close_purchasepack
 * clears that flag, hides the master panel and destroys this object.
 */
using UnityEngine;
using System;

public class DHStoreKit_pack4 : MonoBehaviour
{
    string preciotext;

    public GameObject precioobj;
    public GameObject master;
    bool canMakePayments;
    public tk2dTextMesh precioenpantalla;

    public GameObject banner;
    private int ga_amount;
    private string ga_currency = "USD";
    private string ga_signature = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
    private string productidentifier = "com.zombiesurvival.fpssnipergame.editorpack";

    // Use this for initialization
    void Start()
    {
        this.precioobj.SetActive(false);
        DeadHunter.is_ui_window_opened = true;
        // "A" is the default for a missing key; only "Z", which pack4PayCallback writes, hides the
        // popup.
        string desbloquear = PlayerPrefs.GetString("editorplus", "A");
        if (desbloquear == "Z")
        {
            gameObject.SetActive(false);
        }
        else
        {
            if (!IAPManager.IAPlist_PRE_loaded)
                IAPManager.Load_IAPs();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void open_purchasepack()
    {
        DeadHunter.is_ui_window_opened = true;
        master.SetActive(true);
    }

    void close_purchasepack()
    {
        DeadHunter.is_ui_window_opened = false;
        master.SetActive(false);

        // The object is destroyed rather than only hidden, so this popup must be created again to
        // be shown again.
        Destroy(this.gameObject);
    }

    void purchase_pack()
    {
        Debug.Log("+++ DHStoreKit_pack4.purchasepack,if(productidentifier==" + productidentifier + ")");

        // pack4PayCallback is handed to PaymentTool together with this popup's product identifier.
        PaymentTool.PurchaseProduct(this.productidentifier, -1, 999, this.pack4PayCallback, null);
    }

    /// <summary>
    /// All reward flags are written before LoadLevel, because loading ServerMaps replaces the
    /// current scene.
    /// </summary>
    public void pack4PayCallback(String payString)
    {
        PlayerPrefs.SetString("editorplus", "Z");
        // De momento solo corazones extras
        PlayerPrefs.SetInt("extraHearts", 1);
        // Salva la informacion del jugador
        SaveLoadData.saveInt("usuarioPago", 1, false);

        // Saltamos de nuevo al servidor
        Application.LoadLevel("ServerMaps");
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

        // One identifier per pack index is stored and logged; with NumPacks at 0 the loop does
        // nothing.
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
}
