/*
 * Drives an intro sequence of UI panels: a timed opening panel, a simulated loading bar built from
 * tweened steps, a start button that sends the player into a weapon trial scene, an optional login
 * panel, and a series of story images the player taps through. Coroutines provide the fixed waits.
 * DOTween chains the loading steps through OnComplete callbacks. The Timer fields measure how long
 * each page stays up, and the measured strings go to SwiftSDK.pageU3dToPage together with from and
 * to labels. Start loads the "intro0" scene as soon as the object starts; the other paths are
 * entered through coroutines and public click handlers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class StoryControl : MonoBehaviour
{
    [Header("八荣八耻显示时间")]
    public float baRongTime = 2;
    [Header("加载到剧情模式的时间")]
    public float loadToStoryTime = 1.0f;
    [Header("加载到登陆界面的时间")]
    public float loadToLoginTime = 1.0f;
    [Header("弹出框时间")]
    public float popupTipsTime = 2;
    [Header("登陆框上浮时间")]
    public float popupUpTime = 1;
    [Header("显示出来的时间")]
    public float showTime = 0.5f;
    [Header("隐去的时间")]
    public float hideTime = 0.5f;
    [Header("剧情按钮失效时间")]
    public float storyInvalidTime = 2;
    [Header("模拟加载时间")]
    public float loadingTime = 10;

    public GameObject baRongBaChi;
    public GameObject loadToGameObj;
    public GameObject loadToStoryObj;
    [Header("是否显示登录界面")]
    public bool shouldShowLoginUI = false;
    /// <summary>
    /// Set true when the login or skip path heads for the story, and false when the start button
    /// heads for the trial; ClickLoading picks its click label from it.
    /// </summary>
    private bool isLoadToStory = false;

    /// <summary>
    /// Which list GetData prefers next: 0 takes from loadProcessList first, 1 takes from
    /// delayTimeList first; each successful take flips it.
    /// </summary>
    private int state = 0;

    [Header("Login")]
    public GameObject loginObj;
    public Transform popup;
    public GameObject PopupTips;
    public GameObject startBtn;
    public Toggle SureToggle;

    /// <summary>
    /// Snapshots of the two step lists, taken by ResetList, so that ResetList02 can refill the
    /// lists GetData empties during each loading round.
    /// </summary>
    private List<RandomLoad> oldLoadProcessList = new List<RandomLoad>();
    private List<RandomLoad> oldDelayTimeList = new List<RandomLoad>();
    public GameObject loadingProcessBg;

    [Header("Story")]
    public GameObject storyObj;
    public Image StorySprite;
    [Header("要显示的剧情图片")]
    public List<Sprite> StorySprites;
    public GameObject nextObj;
    /// <summary>
    /// Index into StorySprites of the image on screen; ClickStoryBtn advances it and also uses it
    /// to choose which page labels to report.
    /// </summary>
    private int _curStoryIndex = 0;

    [Header("LoadingTips")]
    public GameObject bg;

    public Ease Ease;

    public Image loading_Image;
    [Header("加载提示(填几个提示就会有几次loading条)")]
    public List<string> loadingTips;
    public Text loadingTips_Text;
    public Text loadingProcessNum_Text;
    public GameObject loadingTipsObj;
    /// <summary>
    /// Index of the loading round in progress; each entry of loadingTips gives one full pass of the
    /// step lists, so with three tips the bar runs from zero three times.
    /// </summary>
    private int _curTipIndex = 0;
    private float _perTipTime;

    Tweener tweener;

    [Header("模拟加载的进度(loadProcessList要比delayTimeList多)")]
    public List<RandomLoad> loadProcessList;
    [Header("模拟延迟的时间")]
    public List<RandomLoad> delayTimeList;

    public Text loadingRes_Text;
    private string _tips;


    [Header("资源大小")]
    public float MaxResNum = 20;
    /// <summary>
    /// One Timer per page label; each is started as its page begins and ended right before its
    /// duration is passed to SwiftSDK.pageU3dToPage with the label of the page that follows.
    /// </summary>
    private Timer I_timer = new Timer();
    private Timer J_timer = new Timer();
    private Timer K_timer = new Timer();
    private Timer L_timer = new Timer();
    private Timer M_timer = new Timer();
    private Timer N_timer = new Timer();
    private Timer O_timer = new Timer();
    private Timer P_timer = new Timer();
    private Timer Q_timer = new Timer();
    private Timer S_timer = new Timer();
    private Timer T_timer = new Timer();
    private Timer U_timer = new Timer();
    [Header("加载何种武器")]
    public int weaponTrialNum = 21;
    [Header("加载哪个演示区域")]
    public int previewSceneNum = 2;

    private void Awake()
    {
        // Awake runs before Start, so the SDK init call comes before the scene load that Start
        // requests.
        SwiftSDK.initU3dSdk();
    }

    private void Start()
    {
        // Marks both first-run scenes as passed before loading intro0, the same settings
        // BaRongBaChiDelay applies when the openallmodes preference is 1.
        DeadHunter.HasPassFirstPreviewScene = true;
        DeadHunter.HasPassFirstWeaponTrialScene = true;

        Application.LoadLevel("intro0");
    }

    public void ClickLoadingTips()
    {
        SwiftSDK.pageU3dClick("LD5");
        Debug.Log("+++++++++++++++++++++++LD5++++++++++++++++++++++");
    }

    public void ClickBa()
    {
        SwiftSDK.pageU3dClick("LD1");
        Debug.Log("+++++++++++++++++++++++LD1++++++++++++++++++++++");
    }

    public void ClickLoading()
    {
        // Sends LD3 while heading to the story and LD2 otherwise; isLoadToStory starts false, and
        // only the login and skip paths set it true.
        SwiftSDK.pageU3dClick(isLoadToStory ? "LD3" : "LD2");
        Debug.Log(isLoadToStory ? "+++++++++++++++++++++++LD3++++++++++++++++++++++" : "+++++++++++++++++++++++LD2++++++++++++++++++++++");
    }

    public void ClickLoading02()
    {
        SwiftSDK.pageU3dClick("LD4");
        Debug.Log("+++++++++++++++++++++++LD4++++++++++++++++++++++");
    }

    private void ResetList()
    {
        // Appends copies of the current step references rather than replacing them;
        // ShowLoadingTips calls it before GetData removes anything, so the old lists hold the full
        // configured sequence.
        for (int i = 0; i < delayTimeList.Count; i++)
        {
            oldDelayTimeList.Add(delayTimeList[i]);
        }
        for (int i = 0; i < loadProcessList.Count; i++)
        {
            oldLoadProcessList.Add(loadProcessList[i]);
        }

    }
    private void ResetList02()
    {
        // Appends the snapshot back; a round only ends when GetData finds both lists empty, so
        // after this call each list again holds exactly the configured entries in their original
        // order.
        for (int i = 0; i < oldDelayTimeList.Count; i++)
        {
            delayTimeList.Add(oldDelayTimeList[i]);
        }
        for (int i = 0; i < oldLoadProcessList.Count; i++)
        {
            loadProcessList.Add(oldLoadProcessList[i]);
        }

    }
    public IEnumerator BaRongBaChiDelay()
    {
        // Once the opening panel has been up for baRongTime seconds, an openallmodes value of 1
        // marks both first scenes as passed and goes to intro0. Otherwise a passed weapon trial
        // also goes to intro0, and only a first-time player reaches the preview path and the
        // simulated loading.
        yield return new WaitForSeconds(baRongTime);
        if (PlayerPrefs.GetInt("openallmodes", 0) == 1)
        {
            DeadHunter.HasPassFirstPreviewScene = true;
            DeadHunter.HasPassFirstWeaponTrialScene = true;
            Application.LoadLevel("intro0");

        }
        else
        {
            if (DeadHunter.HasPassFirstWeaponTrialScene)
            {
                Application.LoadLevel("intro0");
            }
            else
            {
                //演示区域
                load_scenepreview();
                // load_scenepreview may already have requested a scene load, but the statements
                // after it still run once it returns, hiding the panel and starting the loading
                // tips.
                baRongBaChi.SetActive(false);
                ShowLoadingTips();
                Debug.Log("++++++++++++++dadadadadadad++++++++++++++++++");
            }
        }

    }
    /// <summary>
    /// 加载哪个list是由state决定的
    /// </summary>
    /// <returns>The data.</returns>
    private RandomLoad GetData()
    {
        // With loadProcessList [p1, p2, p3], delayTimeList [d1, d2] and state 0, successive calls
        // return p1, d1, p2, d2, p3, then null. When the preferred list is empty the other list is
        // used, and a null return leaves state as it was. state is not reset between rounds, so
        // after that sequence, which leaves state at 1, the next round opens with d1.
        if (state == 1)
        {
            if (delayTimeList.Count > 0)
            {
                // Always takes the head at index 0, so entries are consumed in inspector order.
                int i = 0;
                var randomLoad = delayTimeList[i];
                delayTimeList.RemoveAt(i);
                state = 0;
                return randomLoad;
            }
            else if (loadProcessList.Count > 0)
            {
                int i = 0;
                var randomLoad = loadProcessList[i];
                loadProcessList.RemoveAt(i);
                state = 0;
                return randomLoad;
            }
            else
            {
                return null;
            }
        }
        else
        {
            if (loadProcessList.Count > 0)
            {
                int i = 0;
                var randomLoad = loadProcessList[i];
                loadProcessList.RemoveAt(i);
                state = 1;
                return randomLoad;
            }
            else if (delayTimeList.Count > 0)
            {
                int i = 0;
                var randomLoad = delayTimeList[i];
                delayTimeList.RemoveAt(i);
                state = 1;
                return randomLoad;
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// 开始显示提示时间（模拟loading）
    /// </summary>
    private void ShowLoadingTips()
    {
        loadingTipsObj.SetActive(true);

        // Shows the first round's tip and takes the snapshot before GetData removes anything, then
        // starts the first step; if both lists are empty no tween starts and no later round is
        // reached.
        loadingTips_Text.text = loadingTips[_curTipIndex];
        ResetList();
        var randomLoad = GetData();
        if (randomLoad != null)
        {
            SimulateLoad(randomLoad);
            // J_timer starts with the first round; the handoff in SimulateLoad ends it when round
            // index 1 begins.
            J_timer.Start();
        }
    }


    /// <summary>
    /// 模拟加载
    /// </summary>
    /// <param name="randomLoad"></param>
    private void SimulateLoad(RandomLoad randomLoad)
    {

        // A zero or negative addProcess makes the step a pause: the tween runs from fillAmount to
        // the same value, so the bar and percentage stay put for duration seconds before the next
        // step.
        if (randomLoad.addProcess <= 0)
        {
            float duration = randomLoad.duration;
            tweener = DOTween.To(() =>
            loading_Image.fillAmount,
            (x) =>
            {
                loading_Image.fillAmount = x;
                // The percentage text is the tweened value with two decimals, so 0.4567 becomes
                // "45.67%".
                loadingProcessNum_Text.text = (x * 100).ToString("f2") + "%";
            },
            loading_Image.fillAmount, duration)
                .OnComplete(() =>
                {
                    // Each completed step pulls the next one, so a round is a chain of tweens
                    // linked through OnComplete rather than a loop.
                    var randomLoad1 = GetData();
                    if (randomLoad1 != null)
                    {
                        SimulateLoad(randomLoad1);
                    }
                    else
                    {
                        // Both lists are exhausted, so the round is over and the tip index moves
                        // on.
                        _curTipIndex++;
                        if (_curTipIndex >= loadingTips.Count)
                        {
                            // After the last round the start button replaces the bar, tip,
                            // percentage and resource text, and the M page time is sent as the
                            // flow moves to N.
                            startBtn.SetActive(true);
                            loadingProcessBg.SetActive(false);
                            loading_Image.gameObject.SetActive(false);
                            loadingTips_Text.gameObject.SetActive(false);
                            loadingProcessNum_Text.gameObject.SetActive(false);
                            loadingRes_Text.gameObject.SetActive(false);
                            M_timer.End();
                            SwiftSDK.pageU3dToPage("M", "N", M_timer.GetDurTime());
                            N_timer.Start();
                        }
                        else
                        {
                            // For another round the bar restarts from empty, with the next tip and
                            // a fresh copy of the steps.
                            loading_Image.fillAmount = 0;
                            loadingTips_Text.text = loadingTips[_curTipIndex];
                            ResetList02();
                            randomLoad1 = GetData();
                            if (randomLoad1 != null)
                            {
                                SimulateLoad(randomLoad1);
                                // Page timing follows round indexes 1 to 3 only, handing J to K, K
                                // to L and L to M.
                                switch (_curTipIndex)
                                {
                                    case 1:
                                        J_timer.End();
                                        SwiftSDK.pageU3dToPage("J", "K", J_timer.GetDurTime());
                                        K_timer.Start();
                                        break;
                                    case 2:
                                        K_timer.End();
                                        SwiftSDK.pageU3dToPage("K", "L", K_timer.GetDurTime());
                                        L_timer.Start();
                                        break;
                                    case 3:
                                        L_timer.End();
                                        SwiftSDK.pageU3dToPage("L", "M", L_timer.GetDurTime());
                                        M_timer.Start();
                                        break;
                                }
                            }
                        }
                    }
                });
        }
        else
        {
            // The target is relative to the fill when the step starts: fill 0.3 plus addProcess
            // 0.2 tweens to 0.5 over duration with the inspector Ease, and the step's tips text is
            // shown while it runs.
            float addprocess = loading_Image.fillAmount + randomLoad.addProcess;
            float duration = randomLoad.duration;
            tweener = DOTween.To(() =>
                                   loading_Image.fillAmount, (x) =>
                                   {
                                       loading_Image.fillAmount = x;
                                       loadingProcessNum_Text.text = (x * 100).ToString("f2") + "%";
                                       loadingRes_Text.text = randomLoad.tips;
                                   }, addprocess, duration)
                      .OnComplete(() =>
                                  {
                                      // Same round handling as the pause branch: the next step,
                                      // the next round, or the start button.
                                      var randomLoad1 = GetData();
                                      if (randomLoad1 != null)
                                      {
                                          SimulateLoad(randomLoad1);
                                      }
                                      else
                                      {
                                          _curTipIndex++;
                                          if (_curTipIndex >= loadingTips.Count)
                                          {
                                              startBtn.SetActive(true);
                                              loadingProcessBg.SetActive(false);
                                              loading_Image.gameObject.SetActive(false);
                                              loadingTips_Text.gameObject.SetActive(false);
                                              loadingProcessNum_Text.gameObject.SetActive(false);
                                              loadingRes_Text.gameObject.SetActive(false);
                                              M_timer.End();
                                              SwiftSDK.pageU3dToPage("M", "N", M_timer.GetDurTime());
                                              N_timer.Start();
                                          }
                                          else
                                          {
                                              loading_Image.fillAmount = 0;
                                              loadingTips_Text.text = loadingTips[_curTipIndex];
                                              ResetList02();
                                              randomLoad1 = GetData();
                                              if (randomLoad1 != null)
                                              {
                                                  SimulateLoad(randomLoad1);
                                                  switch (_curTipIndex)
                                                  {
                                                      case 1:
                                                          J_timer.End();
                                                          SwiftSDK.pageU3dToPage("J", "K", J_timer.GetDurTime());
                                                          K_timer.Start();
                                                          break;
                                                      case 2:
                                                          K_timer.End();
                                                          SwiftSDK.pageU3dToPage("K", "L", K_timer.GetDurTime());
                                                          L_timer.Start();
                                                          break;
                                                      case 3:
                                                          L_timer.End();
                                                          SwiftSDK.pageU3dToPage("L", "M", L_timer.GetDurTime());
                                                          M_timer.Start();
                                                          break;
                                                  }
                                              }
                                          }
                                      }
                                  })
                      .SetEase(Ease);
        }
    }

    public void ClickStartBtn()
    {
        // Leaves the loading panel for the load-to-story panel, closes the N page timing, then
        // requests the trial scene through load_scene_trial.
        isLoadToStory = false;
        loadingTipsObj.SetActive(false);
        loadToStoryObj.SetActive(true);
        N_timer.End();
        SwiftSDK.pageU3dToPage("N", "O", N_timer.GetDurTime());
        SwiftSDK.btnU3dClick("N1", "N");
        load_scene_trial();
    }

    /// <summary>
    /// 延迟显示登录界面
    /// </summary>
    /// <returns></returns>
    IEnumerator DelayShowLogin()
    {
        // After loadToLoginTime the transition panel closes. With shouldShowLoginUI off, the login
        // is skipped straight into the story; otherwise the popup slides to world y 0 over
        // popupUpTime and O_timer starts.
        yield return new WaitForSeconds(loadToLoginTime);
        loadToStoryObj.SetActive(false);
        if (!shouldShowLoginUI)
        {
            skipLoginUI();
        }
        else
        {
            loginObj.SetActive(true);
            popup.transform.DOMoveY(0, popupUpTime);
            O_timer.Start();
        }
    }

    /// <summary>
    /// 延迟显示剧情
    /// </summary>
    /// <returns></returns>
    IEnumerator DelayShowStory()
    {

        // Waits loadToStoryTime, shows the image at _curStoryIndex, locks the story button for
        // storyInvalidTime and starts P_timer, which ClickStoryBtn ends on the first tap.
        yield return new WaitForSeconds(loadToStoryTime);
        storyObj.SetActive(true);
        ShowStory(_curStoryIndex);
        StartCoroutine(StoryBtnDelay());
        P_timer.Start();
    }

    /// <summary>
    /// 点击toggle
    /// </summary>
    public void ClickToggle()
    {
        // Only logs the toggle state and sends the O2 click; ClickLoginBtn reads the toggle's
        // value later.
        Debug.Log(SureToggle.isOn);
        SwiftSDK.btnU3dClick("O2", "O");
    }

    /// <summary>
    /// 点击登录界面的加入游戏按钮
    /// </summary>
    public void ClickLoginBtn()
    {
        SwiftSDK.btnU3dClick("O1", "O");
        // Entry needs SureToggle on; otherwise a tip pops up, and the activeSelf check keeps
        // repeated clicks from starting extra Delay coroutines while the tip is showing.
        if (SureToggle.isOn)
        {
            isLoadToStory = true;
            loginObj.SetActive(false);
            loadToStoryObj.SetActive(true);
            //延迟显示剧情
            StartCoroutine(DelayShowStory());
            O_timer.End();
            SwiftSDK.pageU3dToPage("O", "P", O_timer.GetDurTime());
        }
        else
        {
            if (!PopupTips.activeSelf)
            {
                PopupTips.SetActive(true);
                StartCoroutine(Delay());
            }
        }
    }

    private void skipLoginUI()
    {
        // Same path as an accepted login, but without ending O_timer or sending the O to P page
        // change.
        isLoadToStory = true;
        loginObj.SetActive(false);
        loadToStoryObj.SetActive(true);
        //延迟显示剧情
        StartCoroutine(DelayShowStory());
    }

    IEnumerator Delay()
    {
        // Hides the tip after popupTipsTime; only then can ClickLoginBtn show it again.
        yield return new WaitForSeconds(popupTipsTime);
        PopupTips.SetActive(false);
    }

    /// <summary>
    /// 点击剧情图片
    /// </summary>
    public void ClickStoryBtn()
    {
        // Each of the first six taps sends its click label and closes the current page timer; the
        // sixth sends U to a and starts no timer, and taps past index 5 send nothing.
        switch (_curStoryIndex)
        {
            case 0:
                SwiftSDK.btnU3dClick("P1", "P");
                P_timer.End();
                SwiftSDK.pageU3dToPage("P", "Q", P_timer.GetDurTime());
                Q_timer.Start();
                break;
            case 1:
                SwiftSDK.btnU3dClick("Q1", "Q");
                Q_timer.End();
                SwiftSDK.pageU3dToPage("Q", "I", Q_timer.GetDurTime());
                I_timer.Start();
                break;
            case 2:
                SwiftSDK.btnU3dClick("I1", "I");
                I_timer.End();
                SwiftSDK.pageU3dToPage("I", "S", I_timer.GetDurTime());
                S_timer.Start();
                break;
            case 3:
                SwiftSDK.btnU3dClick("S1", "S");
                S_timer.End();
                SwiftSDK.pageU3dToPage("S", "T", S_timer.GetDurTime());
                T_timer.Start();
                break;
            case 4:
                SwiftSDK.btnU3dClick("T1", "T");
                T_timer.End();
                SwiftSDK.pageU3dToPage("T", "U", T_timer.GetDurTime());
                U_timer.Start();
                break;
            case 5:
                SwiftSDK.btnU3dClick("U1", "U");
                U_timer.End();
                SwiftSDK.pageU3dToPage("U", "a", U_timer.GetDurTime());
                break;
        }
        // With three sprites, taps one and two fade to images 1 and 2 and tap three loads intro0;
        // the end check uses StorySprites.Count, not the six reporting cases.
        _curStoryIndex++;
        if (_curStoryIndex >= StorySprites.Count)
        {
            storyObj.SetActive(false);
            loadToGameObj.SetActive(true);
            Application.LoadLevel("intro0");
        }
        else
        {
            // Fades the image out over hideTime and only then swaps the sprite in ShowStory, which
            // reads the already incremented index. The colour is rebuilt as white, so any tint on
            // the Image is dropped.
            DOTween.To(() =>
            StorySprite.color.a, (x) =>
            StorySprite.color = new Color(1, 1, 1, x), 0, hideTime).OnComplete(() => ShowStory(_curStoryIndex));
        }
        // Restarted on every tap; with the default field values the storyInvalidTime lock of 2
        // outlasts hideTime plus showTime of 1, so a tap on the image cannot land mid-fade.
        StartCoroutine(StoryBtnDelay());
    }

    /// <summary>
    /// 剧情按钮非交互性时间
    /// </summary>
    /// <returns></returns>
    IEnumerator StoryBtnDelay()
    {
        // Disabling the Button component rather than the GameObject keeps the image visible while
        // ignoring taps; nextObj is hidden for the same span.
        nextObj.SetActive(false);
        StorySprite.GetComponent<Button>().enabled = false;
        yield return new WaitForSeconds(storyInvalidTime);
        StorySprite.GetComponent<Button>().enabled = true;
        nextObj.SetActive(true);
    }

    /// <summary>
    /// 显示剧情图片
    /// </summary>
    /// <param name="index"></param>
    void ShowStory(int index)
    {
        // Swaps the sprite and fades alpha up to 1 over showTime; on the first call the fade is
        // only visible if the Image starts with a lower alpha.
        StorySprite.sprite = StorySprites[index];
        DOTween.To(() =>
        StorySprite.color.a, (x) =>
        StorySprite.color = new Color(1, 1, 1, x), 1, showTime);
    }

    private void load_scenepreview()
    {
        // Chooses by the two first-run flags. Both passed goes to intro0, and preview passed
        // without the trial goes to the trial. Preview not passed sets preview mode and loads
        // "room" plus previewSceneNum, which is "room2" for the default 2.
        if (DeadHunter.HasPassFirstPreviewScene)
        {
            if (DeadHunter.HasPassFirstWeaponTrialScene)
            {
                //直接加载灵巧大厅场景，然后进入武器测试
                Application.LoadLevel("intro0");
            }
            else
            {
                load_scene_trial();
            }
        }
        else
        {
            loadToStoryObj.SetActive(true);
            DeadHunter.MODE_SCENEPREVIEW = true;

            DeadHunter.SCENEPREVIEW = this.previewSceneNum;

            Application.LoadLevel("room" + previewSceneNum);
        }
    }

    private void load_scene_trial()
    {

        // Sets up a mission of type 4 on map previewSceneNum and stores 4 as that map's last
        // selected type. It also fills the temporary weapon fields with weaponTrialNum and power,
        // capacity, stability and zoom levels of 4.
        LoadMission.last_type_mission_selected = 4;
        SaveLoadData.saveInt("last_type_mission_selected" + this.previewSceneNum, 4, false);
        LoadMission.carga_mision(string.Empty, this.previewSceneNum, LoadMission.last_type_mission_selected, weaponTrialNum);
        LoadMission.armamento_especifico = true;
        LoadMission.temporal_arma_cedida_id = weaponTrialNum;
        LoadMission.temporal_level_power_arma_cedida = 4;
        LoadMission.temporal_level_capacity_arma_cedida = 4;
        LoadMission.temporal_level_stability_arma_cedida = 4;
        LoadMission.temporal_level_zoom_arma_cedida = 4;
        // When the stored couldplay_daily flag for this map is nonzero, it is cleared and the
        // map's partidasjugadas count is copied to the last_partidasjugadas key for
        // LoadMission.mission_map.
        if (LoadMission.last_type_mission_selected == 4 && SaveLoadData.loadInt("couldplay_daily_" + this.previewSceneNum, 0) != 0)
        {
            SaveLoadData.saveInt("couldplay_daily_" + this.previewSceneNum, 0, false);
            int int2 = SaveLoadData.loadInt("partidasjugadas_" + this.previewSceneNum, 0);
            SaveLoadData.saveInt("last_partidasjugadas_" + LoadMission.mission_map, int2, false);
        }
        DeadHunter.MODE_LEVEL_EDITOR = false;
        DeadHunter.is_ui_window_opened = true;
        // Bumps the stored clics counter and DeadHunter.partidasjugadas before the load, so both
        // counts include this trial.
        int i = PlayerPrefs.GetInt("clics", 0);
        PlayerPrefs.SetInt("clics", i + 1);
        DeadHunter.partidasjugadas++;
        this.load_game_scene();
    }

    private void load_game_scene()
    {
        Application.LoadLevel("roomTrialCrossBow");
    }
}

/// <summary>
/// Serializable so that lists of steps can be edited in the inspector.
/// </summary>
[System.Serializable]
public class RandomLoad
{
    /// <summary>
    /// Seconds the step's tween lasts.
    /// </summary>
    public float duration;
    /// <summary>
    /// Amount added to the bar's fillAmount on its 0 to 1 scale; zero or less makes the step a
    /// pause.
    /// </summary>
    public float addProcess;
    /// <summary>
    /// Text shown in loadingRes_Text while a moving step runs; pauses do not show it.
    /// </summary>
    public string tips;
}

/// <summary>
/// Measures wall-clock seconds between Start and End with Time.realtimeSinceStartup, which ignores
/// Time.timeScale, and keeps the result as a string.
/// </summary>
public class Timer
{
    private string DurTimeStr;
    private float startTime;
    public void Start()
    {
        startTime = Time.realtimeSinceStartup;
    }

    public void End()
    {
        // With Start at 12.5 and End at 15.75 the stored string is "3.25"; a later End overwrites
        // it.
        DurTimeStr = (Time.realtimeSinceStartup - startTime).ToString();
    }

    public string GetDurTime()
    {
        // Returns the value from the most recent End, or null if End has not run.
        Debug.Log("+++ DurTime== " + DurTimeStr);
        return DurTimeStr;
    }
}
