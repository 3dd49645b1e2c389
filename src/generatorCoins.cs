/*
 * Drives a bonus-event banner on a six-hour cooldown, stored as seconds in PlayerPrefs
 * "lastgencoins". Activar hides both banners and starts the once-a-second Updating check only when
 * "newnewRewards" is 1 and a previous time is saved. Once the cooldown has passed, Updating slides
 * the banner to pointB and finds or creates a scene loader; until then it shows the time
 * remaining. GetCoins saves the new time, turns on bonus mode and loads "room" through that
 * loader.
 */
using System;
using UnityEngine;

public class generatorCoins : MonoBehaviour
{
    public generatorCoins()
    {
    }

    private void Start()
    {
        this.Activar();
    }

    public void Activar()
    {
        // Parking the banner at pointA gives the later tween toward pointB a known starting point.
        this.master.transform.position = this.pointA.position;
        this.master.SetActive(false);
        this.masterRem.SetActive(false);
        Int32 @int = PlayerPrefs.GetInt("newnewRewards", 0);
        if (@int == 1 && PlayerPrefs.HasKey("lastgencoins"))
        {
            // The HasKey check above ensures a saved value exists, so the default here is only a
            // fallback.
            this.lasttimeget = PlayerPrefs.GetInt("lastgencoins", (Int32)ConvertTime.convert_seconds(DateTime.Now));
            base.InvokeRepeating("Updating", 0.1f, 1f);
        }
    }

    /// <summary>
    /// Checked every second from 0.1 s after Activar against a 21600-second (six hour) cooldown.
    /// </summary>
    private void Updating()
    {
        Int32 num = (Int32)ConvertTime.convert_seconds(DateTime.Now);
        Int32 num2 = num - this.lasttimeget;
        Int32 num3 = 21600;
        // onPointB keeps the slide-in and the loader lookup from repeating on later ticks once the
        // banner is up.
        if (num2 >= num3 && !this.onPointB)
        {
            this.master.SetActive(true);
            iTween.MoveTo(this.master, iTween.Hash(new object[]
            {
                "y",
                this.pointB.position.y,
                "time",
                1,
                "delay",
                0.1f,
                "easetype",
                iTween.EaseType.easeInBack
            }));
            this.onPointB = true;
            this.myloader = UnityEngine.Object.FindObjectOfType<ui_loading_scene>();
            if (!this.myloader)
            {
                this.myloader = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/UI_LOADING_SCENE")) as GameObject).GetComponent<ui_loading_scene>();
            }
        }
        if (num2 < num3)
        {
            this.masterRem.SetActive(true);
            // Integer division happens before the cast: with 5000 seconds left, num4 = 1 hour and
            // num5 = (5000 - 3600) / 60 = 23 minutes.
            Int32 num4 = Mathf.FloorToInt((Single)((num3 - num2) / 3600));
            Int32 num5 = Mathf.FloorToInt((Single)((num3 - num2 - num4 * 3600) / 60));
            this.remembertext.text = LoadLanguage.gettext("PLAY A BONUS EVENT EVERY 6 HOURS") + " ( " + num4 + "h " + num5 + "' " + LoadLanguage.gettext("LEFT") + " )";
            this.remembertext.Commit();
        }
    }

    public void GetCoins()
    {
        this.lasttimeget = (Int32)ConvertTime.convert_seconds(DateTime.Now);
        PlayerPrefs.SetInt("lastgencoins", this.lasttimeget);
        // If no loader was found, the time is still saved, but no scene loads and the banner does
        // not move.
        if (this.myloader)
        {
            DeadHunter.MODE_BONUS = true;
            this.myloader.LoadScene("room");
            iTween.MoveTo(this.master, iTween.Hash(new object[]
            {
                "y",
                this.pointA.position.y,
                "time",
                1,
                "delay",
                0.1f,
                "easetype",
                iTween.EaseType.easeOutBack
            }));
            this.onPointB = false;
        }
    }

    public tk2dTextMesh coinstext;

    public tk2dTextMesh remembertext;

    private Int32 lasttimeget;

    private Int32 monedas_actuales;

    public Transform pointA;

    public Transform pointB;

    public GameObject master;

    public GameObject masterRem;

    private Boolean onPointB;

    private ui_loading_scene myloader;

    private Int32 multiplierCoins = 10;

    private Int32 MAXCoins = 3000;

    private Single coinsRateMinute = 1f;
}
