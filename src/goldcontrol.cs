/*
 * Shows the saved "gold" count on its tk2dTextMesh and animates changes to it. sumacoins reloads
 * the stored value, adds the amount and saves it, then counts the display up in steps of one fifth
 * of the amount until finalsuma shows the exact total. The overload with a frequency also pulses
 * the text scale. restacoins subtracts from the in-memory count and updates the text at once.
 */
using System;
using System.Collections;
using UnityEngine;

public class goldcontrol : MonoBehaviour
{
    public goldcontrol()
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

    private void OnDisable()
    {
        // Cancelling here stops sumandoCoins and finalsuma from running on a disabled counter.
        base.CancelInvoke();
    }

    public void updatecoins()
    {
        this.actual_coins = SaveLoadData.loadInt("gold", 0);
        this.diference_coins = 0;
        this.money_text.text = this.actual_coins + string.Empty;
        this.money_text.Commit();
    }

    public void sumacoins(Int32 counter, Boolean guardar)
    {
        // Reloading from storage before adding picks up gold that changed elsewhere since the last
        // read.
        this.actual_coins = SaveLoadData.loadInt("gold", 0);
        this.temp_coins = this.actual_coins;
        this.actual_coins += counter;
        SaveLoadData.saveInt("gold", this.actual_coins, guardar);
        // This is integer division: adding 100 gives steps of 20, so five ticks reach the total.
        // Amounts below 5 give a step of 0, so the text waits for finalsuma.
        this.diference_coins = counter / 5;
        base.InvokeRepeating("sumandoCoins", 0.05f, 0.05f);
        // finalsuma runs after one second and shows the exact total even if the steps have not
        // reached it.
        base.Invoke("finalsuma", 1f);
    }

    public void sumacoins(Int32 counter, Boolean guardar, Single frequency)
    {
        this.actual_coins = SaveLoadData.loadInt("gold", 0);
        this.temp_coins = this.actual_coins;
        this.actual_coins += counter;
        SaveLoadData.saveInt("gold", this.actual_coins, guardar);
        this.diference_coins = counter / 5;
        base.InvokeRepeating("sumandoCoins", 0.05f, frequency);
        // The end time of 1 + 5 × frequency seconds leaves room for five steps at that interval;
        // with frequency 0.2 the count ends after 2 seconds.
        base.Invoke("finalsuma", 1f + 5f * frequency);
        // The text grows to 1.5 times its size over 2.5 × frequency seconds, then shrinks back
        // over the same time.
        base.StartCoroutine(this.scaleTweenPingPong(2.5f * frequency, 1.5f));
    }

    private void finalsuma()
    {
        base.CancelInvoke("sumandoCoins");
        this.diference_coins = 0;
        this.money_text.text = this.actual_coins + string.Empty;
        this.money_text.Commit();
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
            this.finalsuma();
        }
    }

    public void restacoins(Int32 counter)
    {
        this.restacoins(counter, true);
    }

    public void restacoins(Int32 counter, Boolean guardar)
    {
        // Unlike sumacoins, this starts from the cached count and does not reload from storage.
        this.temp_coins = this.actual_coins;
        this.actual_coins -= counter;
        SaveLoadData.saveInt("gold", this.actual_coins, guardar);
        this.money_text.text = this.actual_coins + string.Empty;
        this.money_text.Commit();
    }

    /// <summary>
    /// The scale moves linearly from original to original × factor as timeLeft falls to 0, then
    /// returns the same way. After each loop the end value is set directly, so leftover from uneven
    /// frame times does not remain.
    /// </summary>
    private IEnumerator scaleTweenPingPong(Single time, Single factor)
    {
        Single timeLeft = time;
        Vector3 final = this.money_text.scale * factor;
        Vector3 original = this.money_text.scale;
        while (timeLeft > 0f)
        {
            Vector3 lerp = Vector3.Lerp(original, final, 1f - Mathf.Clamp01(timeLeft / time));
            this.money_text.scale = lerp;
            timeLeft -= Time.deltaTime;
            yield return 0;
        }
        this.money_text.scale = final;
        timeLeft = time;
        while (timeLeft > 0f)
        {
            Vector3 lerp2 = Vector3.Lerp(final, original, 1f - Mathf.Clamp01(timeLeft / time));
            this.money_text.scale = lerp2;
            timeLeft -= Time.deltaTime;
            yield return 0;
        }
        this.money_text.scale = original;
        yield break;
    }

    private tk2dTextMesh money_text;

    private Int32 diference_coins;

    private Int32 temp_coins;

    public Int32 actual_coins;
}
