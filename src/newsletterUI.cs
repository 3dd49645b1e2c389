/*
 * Collects an email address for a newsletter sign-up. Accepting starts a one-time request with the
 * typed address, stores it, unlocks and equips secondary weapon 2, and clears the UI-window flag.
 * When the request finishes, the shop scene loads showing that weapon. Declining just closes the
 * window.
 */
using System;
using System.Collections;
using System.Net.Mail;
using UnityEngine;

public class newsletterUI : MonoBehaviour
{
    public newsletterUI()
    {
    }

    private void Start()
    {
        DeadHunter.is_ui_window_opened = true;
    }

    private void Update()
    {
    }

    private void aceptar()
    {
        // The coroutine yields while the request is in progress, so the reward lines below run at
        // once, not after the server answers.
        this.StartCoroutine(this.SendEmail());
        PlayerPrefs.SetString("emailnews", this.emailtext = this.textinput.Text);
        SaveLoadData.saveInt("id_arma_secundaria", 2, false);
        SaveLoadData.saveInt("weapon_2_unlocked", 1, false);
        WeaponsManager.id_arma_secundaria = 2;
        DeadHunter.is_ui_window_opened = false;
    }

    private void rechazar()
    {
        DeadHunter.is_ui_window_opened = false;
        base.gameObject.SetActive(false);
    }

    private void update_levelname()
    {
        Debug.Log(string.Concat(new object[]
        {
            "textinput:",
            this.textinput.inputLabel.text,
            " is valid?",
            this.IsEmail(this.textinput.Text)
        }));
    }

    /// <summary>
    /// An address counts as valid if MailAddress accepts it; a parse exception means it does not.
    /// update_levelname only logs this result.
    /// </summary>
    private Boolean IsEmail(String text)
    {
        try
        {
            MailAddress mailAddress = new MailAddress(text);
            return true;
        }
        catch
        {
            return false;
        }
    }

    public IEnumerator SendEmail()
    {
        // sendOne keeps a second press of accept from sending another request.
        if (this.sendOne)
        {
            yield break;
        }
        this.sendOne = true;
        String myurl = "http://newsletter.example/saveEmail.php?e=" + WWW.EscapeURL(this.textinput.Text ?? string.Empty);
        Debug.Log("email newsletter url:" + myurl);
        this.w = new WWW(myurl);
        yield return this.w;
        // The shop scene loads whether the request succeeded or failed.
        this.cargaescena();
        if (this.w.error != null)
        {
            Debug.Log("Error attempting to load email server txt: " + this.w.error);
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                yield break;
            }
        }
        else
        {
            Debug.Log("Hay respuesta! email server txt: " + this.w.text);
        }
        yield break;
    }

    public tk2dUITextInput textinput;

    private String emailtext;

    private Boolean sendOne;

    private WWW w;

    private void cargaescena()
    {
        DeadHunter.shop_show_id_weapon = 2;
        Application.LoadLevel("tienda");
    }
}
