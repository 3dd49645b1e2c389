/*
 * Drives one store pack entry: updateText fills its on-screen title, price, item count, icons and
 * pack-specific contents, and press_button hands the pack's currency, parsed price and product
 * identifier to a DHStorekit to start the purchase. When storekit_loaded is false, a fixed price
 * string chosen by IAPProductsList_index is shown. When it is true, the formatted price already
 * stored is kept and the buy button is shown. For starter packs, updateText looks up the
 * starterpack_counterdown, and Update then copies that counter's text every frame, so no countdown
 * appears until updateText has run. Start finds a DHStorekit in the scene when none is assigned,
 * since press_button calls into it.
 */
using UnityEngine;

public class DHStoreKit_Item : MonoBehaviour
{
    //informacion para la compra
    public bool storekit_loaded;
    public string storekit_loaded_title;
    public string storekit_loaded_formattedPrice;
    /// <summary>
    /// Parsed as a double in press_button; an empty or unparseable value sends a price of 0.
    /// </summary>
    public string storekit_price;
    public string storekit_moneda;
    public DHStorekit storekit;


    //informacion para mostrar los packs
    public int IAPProductsList_index;
    public string productidentifier;
    /// <summary>
    /// Selects which currency icon updateText shows: 2 shows money, 1 shows gold, 3 shows neither
    /// and hides the item count; other values leave the icons as they are.
    /// </summary>
    public int type_product;

    public tk2dTextMesh pack_text;
    public tk2dTextMesh button_text;
    public tk2dTextMesh item_text;
    public tk2dTextMesh level_text;
    public tk2dTextMesh level2_text;
    public GameObject icon_money;
    public GameObject icon_gold;

    public bool starterpack;
    public GameObject starter_counter_obj;
    public tk2dTextMesh starterpack_countertext;
    /// <summary>
    /// Assigned by updateText for starter packs; Update reads its countertext each frame only while
    /// this is set.
    /// </summary>
    public starterpack_counterdown starter_script;
    public tk2dTextMesh starterPack_power1_uds_text;
    public tk2dTextMesh starterPack_power2_uds_text;
    public tk2dTextMesh starterPack_power3_uds_text;

    public bool specialpack;
    public int special_pack_weapon_primary_id;
    public int special_pack_weapon_secundary_id;
    public int special_pack_weapon_level;
    public int special_pack_spankys;
    public int special_pack_hollowbullets;
    public int special_pack_radar;
    public int special_pack_dogs;
    public int special_pack_rockets;
    public int special_pack_gold;
    public int special_pack_money;


    public bool doublepack;

    public bool dailyconsumiblespack;
    public GameObject[] packs_icons;
    public tk2dTextMesh powerpack_1_text;
    public tk2dTextMesh powerpack_2_text;
    public tk2dTextMesh powerpack_3_text;
    /// <summary>
    /// Only the value 1 shows dealicon; any other value hides it.
    /// </summary>
    public int isDeal;
    public GameObject dealicon;
    /// <summary>
    /// Shown as a percent label when above zero, e.g. 25 becomes "25%"; zero or less hides
    /// porcentageobj.
    /// </summary>
    public int porcentaje;
    public GameObject porcentageobj;
    public tk2dTextMesh porcentaje_value;

    public GameObject btn_buy;

    public bool isNEWSurvivalPack;
    public tk2dTextMesh ABvalue_money;
    public tk2dTextMesh ABvalue_gold;

    void Start()
    {
        if (!storekit)
            storekit = GameObject.FindObjectOfType<DHStorekit>();
    }

    void Update()
    {
        if (starterpack)
        {
            if (starter_script)
            {
                // Once the last-chance flag is set or the starterlastoffer preference is 1, the
                // countdown is pinned at zero instead of mirroring the shared counter.
                if (DeadHunter.starterlastopportunidad || PlayerPrefs.GetInt("starterlastoffer", 0) == 1)
                {
                    starterpack_countertext.text = "00:00:00";
                }
                else
                {
                    starterpack_countertext.text = starter_script.countertext.text;
                }
                // Commit applies the changed text to the tk2dTextMesh so the new string is rebuilt
                // on screen.
                starterpack_countertext.Commit();
            }
        }
    }


    ////
    //// actualiza todos los textos en pantalla
    ////
    public void updateText()
    {
        Debug.Log("+++ DHStoreKit_Item:updateText " + storekit_loaded_title + " \n id== " + IAPProductsList_index);

        if (!storekit_loaded)
        {
            storekit_loaded_title = IAPManager.GetTitle(IAPProductsList_index);

            // Indexes 13 and 15, anything above 16 and negatives fall to default, which keeps
            // whatever formatted price was already stored.
            switch (IAPProductsList_index)
            {
                case 0:
                    storekit_loaded_formattedPrice = "2.99";
                    break;
                case 1:
                    storekit_loaded_formattedPrice = "1.99";
                    break;

                case 2:
                    storekit_loaded_formattedPrice = "4.99";
                    break;
                case 3:
                    storekit_loaded_formattedPrice = "9.99";
                    break;
                case 4:
                    storekit_loaded_formattedPrice = "19.99";
                    break;
                case 5:
                    storekit_loaded_formattedPrice = "39.99";
                    break;
                case 6:
                    storekit_loaded_formattedPrice = "69.99";
                    break;


                case 7:
                    storekit_loaded_formattedPrice = "4.99";
                    break;
                case 8:
                    storekit_loaded_formattedPrice = "9.99";
                    break;
                case 9:
                    storekit_loaded_formattedPrice = "19.99";
                    break;
                case 10:
                    storekit_loaded_formattedPrice = "39.99";
                    break;


                case 11:
                    storekit_loaded_formattedPrice = "9.99";
                    break;
                case 12:
                    storekit_loaded_formattedPrice = "19.99";
                    break;


                case 14:
                    storekit_loaded_formattedPrice = "29.99";
                    break;


                case 16:
                    storekit_loaded_formattedPrice = "5.99";
                    break;

                default:
                    break;
            }

            // Titulo pack
            SetLanguageText _langtext = pack_text.GetComponent<SetLanguageText>();
            if (_langtext)
            {
                _langtext.textKey = storekit_loaded_title;
                _langtext.updatetext();
            }
            else
                pack_text.text = LoadLanguage.gettext(storekit_loaded_title);
        }
        else
        {
            // Titulo pack
            SetLanguageText _langtext = pack_text.GetComponent<SetLanguageText>();
            if (_langtext)
            {
                _langtext.textKey = IAPManager.GetTitle(IAPProductsList_index);
                _langtext.updatetext();
            }
            else
                pack_text.text = LoadLanguage.gettext(IAPManager.GetTitle(IAPProductsList_index));

            // The buy button is only turned on in the loaded branch; the fallback branch leaves
            // its state as it is.
            if (btn_buy)
                btn_buy.SetActive(true);
        }

        // Precio
        button_text.text = storekit_loaded_formattedPrice;
        button_text.Commit();

        // The stored level is shown plus one, e.g. a special_pack_weapon_level of 2 displays the
        // translated LEVEL word followed by 3; a level of 0 skips both labels.
        if (this.specialpack && level_text && level2_text && this.special_pack_weapon_level != 0)
        {
            level_text.text = LoadLanguage.gettext("LEVEL") + " " + (this.special_pack_weapon_level + 1);
            level2_text.text = LoadLanguage.gettext("LEVEL") + " " + (this.special_pack_weapon_level + 1);
            level_text.Commit();
            level2_text.Commit();
        }

        // While no nIAP preference exists, the three power-up counts are forced to 20 in both the
        // fields and the labels so the two agree.
        if (this.specialpack && powerpack_1_text != null && !PlayerPrefs.HasKey("nIAP"))
        {
            this.special_pack_spankys = 20;
            this.special_pack_radar = 20;
            this.special_pack_hollowbullets = 20;
            powerpack_1_text.text = "20";
            powerpack_1_text.Commit();

            powerpack_2_text.text = "20";
            powerpack_2_text.Commit();

            powerpack_3_text.text = "20";
            powerpack_3_text.Commit();
        }

        if (this.starterpack)
        {
            // Looked up again on every call; a null result hides the counter object and also stops
            // Update from mirroring a countdown.
            this.starter_script = GameObject.FindObjectOfType<starterpack_counterdown>();

            if (this.starter_script)
            {
                if (this.starter_counter_obj)
                    this.starter_counter_obj.SetActive(true);

                // Same nIAP check as for the special pack, but the starter pack labels show 10 and
                // no count fields are changed.
                if (!PlayerPrefs.HasKey("nIAP") && this.starterPack_power1_uds_text)
                {
                    starterPack_power1_uds_text.text = "10";
                    starterPack_power1_uds_text.Commit();

                    starterPack_power2_uds_text.text = "10";
                    starterPack_power2_uds_text.Commit();

                    starterPack_power3_uds_text.text = "10";
                    starterPack_power3_uds_text.Commit();
                }
            }
            else if (this.starter_counter_obj)
                this.starter_counter_obj.SetActive(false);
        }

        // When the nPack preference exists, the new survival pack's labels and its gold and money
        // fields are overridden together, to 10 gold and 1500 money.
        if (this.specialpack && this.isNEWSurvivalPack && PlayerPrefs.HasKey("nPack"))
        {
            ABvalue_money.text = "+1500";
            ABvalue_gold.text = "+10";
            ABvalue_money.Commit();
            ABvalue_gold.Commit();

            special_pack_gold = 10;
            special_pack_money = 1500;
        }


        // Only packs that are neither special nor double get a coin count, currency icon, pack
        // icon, deal icon and discount label.
        if (!this.specialpack && !this.doublepack)
        {
            item_text.text = IAPManager.GetCoins(IAPProductsList_index) + string.Empty;
            item_text.Commit();

            switch (type_product)
            {
                case 2:
                    icon_money.SetActive(true);
                    icon_gold.SetActive(false);
                    item_text.textureGradient = 0;
                    item_text.Commit();
                    break;

                case 1:
                    icon_money.SetActive(false);
                    icon_gold.SetActive(true);
                    item_text.textureGradient = 7;
                    item_text.Commit();
                    break;

                case 3:
                    icon_money.SetActive(false);
                    icon_gold.SetActive(false);
                    item_text.gameObject.SetActive(false);
                    break;
            }


            // GetIcon is 1-based: 3 activates packs_icons[2]. Zero, negatives or values past the
            // array length activate nothing, and icons already active are never turned off here.
            int ID_ICON_IAP = IAPManager.GetIcon(IAPProductsList_index);
            if (ID_ICON_IAP > 0 && ID_ICON_IAP <= this.packs_icons.Length)
                this.packs_icons[ID_ICON_IAP - 1].SetActive(true);

            if (isDeal == 1)
            {
                if (dealicon)
                    dealicon.SetActive(true);
            }
            else
            {
                if (dealicon)
                    dealicon.SetActive(false);
            }
            if (porcentaje > 0)
            {
                if (porcentageobj)
                {
                    porcentageobj.SetActive(true);
                    porcentaje_value.text = porcentaje + "%";
                    porcentaje_value.Commit();
                }
            }
            else
            {
                if (porcentageobj)
                    porcentageobj.SetActive(false);
            }
        }
    }


    ////
    //// Iniciar Compra
    ////
    public void press_button()
    {
        // Currency and price are written into the DHStorekit's temp fields before buyproduct is
        // called, so they are in place when the purchase starts.
        this.storekit.temp_compra_moneda = this.storekit_moneda;
        double _precio = 0;
        double.TryParse(this.storekit_price, out _precio);
        this.storekit.temp_compra_preciofinal = _precio;
        this.storekit.buyproduct(this.productidentifier);
    }

}
