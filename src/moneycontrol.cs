/*
 * Shows the stored "money" count on its text mesh and animates changes in either direction.
 * sumacoins reloads, adds and saves, then counts the display up in about ten steps every 0.05 s.
 * restacoins subtracts from the cached count and counts down in about thirty steps every 0.02 s.
 * In level-test mode nothing is saved; only the display and the in-memory count change.
 */
using System;
using UnityEngine;

public class moneycontrol : MonoBehaviour
{
    public moneycontrol()
    {
    }

    private void Start()
    {
        this.money_text = base.GetComponent<tk2dTextMesh>();
        this.updatecoins();
    }

    private void Update()
    {
    }

    public void updatecoins()
    {
        this.actual_coins = SaveLoadData.loadInt(this.variabletoload, 0);
        this.diference_coins = 0;
        this.money_text.text = this.actual_coins + string.Empty;
        this.money_text.Commit();
    }

    public void sumacoins(Int32 counter, Boolean guardar = true)
    {
        this.actual_coins = SaveLoadData.loadInt(this.variabletoload, 0);
        this.temp_coins = this.actual_coins;
        this.actual_coins += counter;
        if (!DeadHunter.MODE_LEVEL_TEST)
        {
            SaveLoadData.saveInt(this.variabletoload, this.actual_coins, guardar);
        }
        // The step rounds up and is at least 1: adding 25 gives steps of 3. When a step would pass
        // the total, the text jumps to the total and the timer stops.
        this.diference_coins = Mathf.Max(1, Mathf.CeilToInt((Single)counter / 10f));
        base.InvokeRepeating("sumandoCoins", 0.05f, 0.05f);
    }

    private void sumandoCoins()
    {
        this.temp_coins += this.diference_coins;
        if (this.temp_coins <= this.actual_coins)
        {
            this.money_text.text = this.temp_coins + string.Empty;
            this.money_text.Commit();
        }
        else
        {
            this.money_text.text = this.actual_coins + string.Empty;
            this.money_text.Commit();
            this.diference_coins = 0;
            base.CancelInvoke("sumandoCoins");
        }
    }

    public void restacoins(Int32 counter)
    {
        this.restacoins(counter, true);
    }

    public void restacoins(Int32 counter, Boolean guardar)
    {
        this.temp_coins = this.actual_coins;
        this.actual_coins -= counter;
        if (!DeadHunter.MODE_LEVEL_TEST)
        {
            SaveLoadData.saveInt(this.variabletoload, this.actual_coins, guardar);
        }
        // This is integer division with a minimum of 1: subtracting 100 gives steps of 3, so about
        // 33 ticks.
        this.diference_coins = Mathf.Max(1, counter / 30);
        base.InvokeRepeating("restandoCoins", 0.02f, 0.02f);
    }

    private void restandoCoins()
    {
        this.temp_coins -= this.diference_coins;
        // The count stops at or below the target and then shows the exact value, so the display
        // never goes past it.
        if (this.temp_coins > this.actual_coins)
        {
            this.money_text.text = this.temp_coins + string.Empty;
            this.money_text.Commit();
        }
        else
        {
            this.money_text.text = this.actual_coins + string.Empty;
            this.money_text.Commit();
            this.diference_coins = 0;
            base.CancelInvoke("restandoCoins");
        }
    }

    private tk2dTextMesh money_text;

    private Int32 diference_coins;

    private Int32 temp_coins;

    public Int32 actual_coins;

    private String variabletoload = "money";
}
