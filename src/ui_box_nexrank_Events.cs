/*
 * Plays a rewarded video via AdTool; its completion callback adds goldCount (8) gold, hides this
 * panel and clears DeadHunter.is_ui_window_opened.
 */
using UnityEngine;

public class ui_box_nexrank_Events : MonoBehaviour
{
    private int goldCount = 8;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void showX5RewardVideo()
    {
        AdTool.Instance.ShowAdAndVideo(AdTool.AdShowType.UnlockMapVideo, 999, addRankGoldX5, null);
    }
    void addRankGoldX5()
    {
        AdTool.Instance.addGoldInAdtoolVideo(goldCount);
        gameObject.SetActive(false);
        DeadHunter.is_ui_window_opened = false;
    }
}
