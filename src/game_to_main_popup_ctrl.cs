/*
 * When enabled, schedules a reward popup two seconds later if three conditions hold: the player
 * has passed level 3, arrived from the game UI, and more than 300 seconds have passed since the
 * popup last showed. Showing the popup flags a UI window as open, stores the time in
 * "G2M_LAST_TIME" and clears isFromGameUI. The reward-video callback credits money or gold and
 * then hides the popup.
 */
using System;
using UnityEngine;

public class game_to_main_popup_ctrl : MonoBehaviour
{
    public game_to_main_popup_ctrl()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnEnable()
    {
        Debug.Log("+++ Left Time== " + (AdTool.Instance.getSystemTime_Seconds() - PlayerPrefs.GetInt("G2M_LAST_TIME", -300)) + "\nisFrom Game== " + AdTool.Instance.isFromGameUI);
        // Because the stored time defaults to -300, the elapsed time is now + 300, so a first
        // check passes whenever the system time in seconds is above 0.
        if (PlayerPrefs.GetInt("HAS_PASS_LEVEL_3", 0) == 1 && AdTool.Instance.isFromGameUI && AdTool.Instance.getSystemTime_Seconds() - PlayerPrefs.GetInt("G2M_LAST_TIME", -300) > 300L)
        {
            Debug.Log("+++ Show Game To Main popup");
            base.Invoke("showGameToMainPopup", 2f);
        }
    }

    public void showGameToMainPopup()
    {
        DeadHunter.is_ui_window_opened = true;
        if (this.shouldShowMoneyNotGold)
        {
            this.popUpMain_Money.SetActive(true);
        }
        else
        {
            this.popUpMain_Gold.SetActive(true);
        }
        // Storing the time when the popup opens, not when it closes, starts the 300-second
        // cooldown from display.
        PlayerPrefs.SetInt("G2M_LAST_TIME", (Int32)AdTool.Instance.getSystemTime_Seconds());
        AdTool.Instance.isFromGameUI = false;
    }

    public void hideGameToMainPopup()
    {
        if (this.shouldShowMoneyNotGold)
        {
            this.popUpMain_Money.SetActive(false);
        }
        else
        {
            this.popUpMain_Gold.SetActive(false);
        }
        DeadHunter.is_ui_window_opened = false;
    }

    public void showPopupRewardVideo()
    {
        // The popup is not hidden here; it closes in rewardCallback once AdTool calls back.
        AdTool.Instance.ShowAdAndVideo(AdTool.AdShowType.Result2MainVideo, 999, new Action(this.rewardCallback), null);
    }

    private void rewardCallback()
    {
        if (this.shouldShowMoneyNotGold)
        {
            AdTool.Instance.addMoneyInAdtoolVideo(2000);
            this.hideGameToMainPopup();
        }
        else
        {
            AdTool.Instance.addGoldInAdtoolVideo(10);
            this.hideGameToMainPopup();
        }
    }

    public GameObject popUpMain_Money;

    public GameObject popUpMain_Gold;

    private Boolean shouldShowMoneyNotGold;
}
