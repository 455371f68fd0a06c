/*
 * Drives the HUD and the dialogs of a Unity gameplay scene. Awake resets the time scale, replaces
 * many child UI labels with Chinese text by looking them up by hierarchy path, clones the ammo
 * label into a task-tip text, and, when WFSDKMgr allows it, clones two extra buttons that call the
 * SDK manager. Update redraws the wave, enemy, headshot, time, health, ammo and star readouts
 * every frame from LevelsController, FPSPlayer and PlayerWeapons. Button handlers pause and resume
 * by setting Time.timeScale, start the level clock according to the level mode, and load scenes.
 * LevelComplete saves the reward, best time and stars through PrefsManager before it shows its
 * dialog, and the static Instence property gives other scripts this component.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    public GameObject[] EnemyHeathBar;
    public GameObject pickupButton;
    public GameObject pauseDialog;
    public Image playerHealth;
    public Text ammoText;
    public Text startLevelText;
    public Text hudWaveText;
    public Text hudHeadshotText;
    public Text hudEnemyText;
    public Text hudTimeText;
    public GameObject[] hudLevelStar;
    public Text gameOverMessage;
    public GameObject gameOverDialog;
    public GameObject levelCompleteDialog;
    public Text CashText;
    public Text headshotText;
    public Text usedTimeText;
    public Text cameraText;
    public Text meatText;
    public Text trapText;
    public GameObject[] playerLevelStar;
    public GameObject loading;
    public GameObject levelsStartDialog;
    public LevelsController _levelController;
    public FPSPlayer player;
    public PlayerWeapons playerWeapon;
    public GameObject ObjectivesPanel;
    /// <summary>
    /// Backing field for Instence. Awake sets it, and the getter fills it on first access with a
    /// scene search if it is still empty.
    /// </summary>
    private static UIController instence;
    [HideInInspector]
    public int timeUsedBeforeVideo;
    [HideInInspector]
    public int bulletUsedBeforeVideo;
    /// <summary>
    /// Hit points read once in Awake. Update compares against this fixed value, and nothing in this
    /// class refreshes it.
    /// </summary>
    private float currenthealth;
    public int ClickTime;
    /// <summary>
    /// Text clone created by CloneTaskTip and written by ShowTaskTip. Awake replaces any value
    /// assigned in the Inspector.
    /// </summary>
    public Text tips;
    // Use this for initialization
    void Awake()
    {
        // Time.timeScale carries over between scene loads, so a scene entered after a pause or a
        // game over would otherwise stay frozen.
        Time.timeScale = 1.0f;
        instence = gameObject.GetComponent<UIController>();
        // player must be assigned before Awake runs, because its hit points are read here.
        currenthealth = player.hitPoints;
        // Relabelling runs first. CloneTaskTip and AddTwoGirt then both place new children under
        // the ammo text's parent, so ammoText must be assigned.
        chinseLanguage();
        CloneTaskTip();
        // The two extra buttons are added only when the SDK manager reports that packages should
        // be shown; otherwise the HUD stays as authored.
        if (WFSDKMgr.Instance.IsShowPackage())
        {
            AddTwoGirt();
        }

    }
    /// <summary>
    /// Unity's null test also treats a destroyed component as missing. After a scene reload the
    /// getter therefore searches the scene again with FindObjectOfType, and it returns null if no
    /// UIController exists.
    /// </summary>
    public static UIController Instence
    {
        get
        {
            if (!instence)
                instence = (UIController)FindObjectOfType(typeof(UIController));
            return instence;
        }
        set
        {
            instence = value;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // levelsWave is shown plus one, so an index of 0 is displayed as wave 1.
        hudWaveText.text = (_levelController.levelsWave + 1) + "";
        hudEnemyText.text = (_levelController.wavesEnemy) + "";
        // A full bar is taken to be 100 hit points. For example, 75 gives a fill of 0.75, and
        // Image.fillAmount clamps values outside 0 to 1.
        playerHealth.fillAmount = player.hitPoints / 100f;
        // Shows bulletsLeft/ammo of whichever weapon is currently selected, for example 12/48.
        ammoText.text = playerWeapon.CurrentWeaponBehaviorComponent.bulletsLeft + "/" + playerWeapon.CurrentWeaponBehaviorComponent.ammo;
        // This test is true on every frame once health has dropped below the Awake value, not only
        // on the frame of the hit. The PlayerPrefs checks inside keep the prompt from repeating.
        if (currenthealth > player.hitPoints)
        {
            // The pick-up prompt appears only while both CheckGun and Shotgun are 0. Writing
            // CheckGun = 1 afterwards makes it a one-time prompt, and that setting persists in
            // PlayerPrefs across sessions.
            if (PlayerPrefs.GetInt("CheckGun") == 0)
            {
                if (PlayerPrefs.GetInt("Shotgun") == 0)
                {
                    GameStateManager.ManagerInstance.PickUpGunText.gameObject.SetActive(true);
                    GameStateManager.ManagerInstance.removePickUpText();
                }
            }
            PlayerPrefs.SetInt("CheckGun", 1);
        }
        // Shows how many headshots are still required, clamped at zero. With a target of 5, three
        // headshots show 2 and seven headshots show 0.
        if (_levelController.currentLevel.headShotCount - _levelController.levelsHeadshot > 0)
        {
            hudHeadshotText.text = (_levelController.currentLevel.headShotCount - _levelController.levelsHeadshot) + "";
        }
        else
        {
            hudHeadshotText.text = "0";
        }
        // Shows the raw clock value. In FreeTime it counts up, and in TimeTrial it is the
        // remaining countdown.
        hudTimeText.text = _levelController.levelsTime + "";
        // All stars are hidden first and then the first levelsStar are shown, so a lost star turns
        // its icon off. levelsStar must not exceed hudLevelStar.Length, or the indexing throws.
        for (int t = 0; t < hudLevelStar.Length; t++)
        {
            hudLevelStar[t].SetActive(false);
        }
        for (int i = 0; i < _levelController.levelsStar; i++)
        {
            hudLevelStar[i].SetActive(true);
        }
    }
    /// <summary>
    /// Sets startLevelText only. The Chinese replacement in chinseLanguage runs once in Awake and
    /// does not touch text written later.
    /// </summary>
    public void showStartLevel(string message)
    {
        startLevelText.text = message;
    }
    // Event function for start level button in levels start dialog
    public void OnCLickLevelStart()
    {
        // Closing the start dialog is what starts the level clock.
        levelsStartDialog.SetActive(false);
        // Starts the clock that matches the mode: FreeTime uses CountLevelsTime and TimeTrial uses
        // levelsCountDownTime. Any other mode starts no clock here.
        if (_levelController.currentLevel.mode == LevelMode.FreeTime)
        {
            _levelController.CountLevelsTime();
        }
        else if (_levelController.currentLevel.mode == LevelMode.TimeTrial)
        {
            _levelController.levelsCountDownTime();
        }
    }
    // Event function for pause button in hud dialog
    public void OnCLickPause()
    {
        // A time scale of 0 halts scaled-time updates and Invoke timers until OnCLickUnPause sets
        // it back to 1.
        pauseDialog.SetActive(true);
        timeZero();
    }
    public void OnCLickObjective()
    {
        ObjectivesPanel.SetActive(true);
        // Opening the objectives panel does not stop time, so this 0.3-second Invoke fires on
        // schedule and calls ClickTaskrCPGG.
        Invoke("ClickTaskrCPGG", 0.3f);
    }
    void timeZero()
    {
        Time.timeScale = 0;
    }
    // Event function for resume button in pause dialog
    public void OnCLickUnPause()
    {
        // Time is restored before the dialog is hidden, whatever value the time scale had.
        Time.timeScale = 1.0f;
        pauseDialog.SetActive(false);
    }
    // Event function for resume button in objectives dialog
    public void OnCLickUnObjectives()
    {
        // Sets the time scale to 1 whether or not it was 0, so closing this panel also ends any
        // pause that is active.
        Time.timeScale = 1.0f;
        ObjectivesPanel.SetActive(false);
    }


    // Event function for watch ad button in game over dialog
    public void OnCLickWatchVideo()
    {

    }

    public void OnVideoComplete()
    {
        // Revives the run after a game over. It hides the dialog, clears the static game-over flag
        // and guarantees at least one star, so a finish after the revive earns at least the
        // one-star base reward.
        gameOverDialog.SetActive(false);
        LevelsController.isGameOver = false;
        if (_levelController.levelsStar <= 0)
        {
            _levelController.levelsStar = 1;
        }
        // FreeTime resumes counting from the current levelsTime, and only TimeTrial refills its
        // clock.
        if (_levelController.currentLevel.mode == LevelMode.FreeTime)
        {
            _levelController.CountLevelsTime();
        }
        else if (_levelController.currentLevel.mode == LevelMode.TimeTrial)
        {
            // Example for a 120-second TimeTrial: with 30 seconds left, 90 are stored as already
            // used and the countdown restarts from 120. Finishing later with 50 left reports 120 -
            // 50 + 90 = 160 sec.
            timeUsedBeforeVideo = _levelController.currentLevel.levelTime - _levelController.levelsTime;
            _levelController.levelsTime = _levelController.currentLevel.levelTime;
            _levelController.levelsCountDownTime();
        }
    }
    public void OnCLickReplay()
    {
        // The time scale is reset before the load because it carries into the new scene. The
        // loading overlay stays visible until the asynchronous load replaces this scene.
        Time.timeScale = 1.0f;
        loading.SetActive(true);
        SceneManager.LoadSceneAsync("Gameplay");
    }
    // Event function for next level button in level complete dialog
    public void OnCLickNextLevel()
    {
        Time.timeScale = 1.0f;
        // Marks the next level as unlocked if it is not already, then advances the stored current
        // level. The same Gameplay scene is reloaded, so the stored index is what differs between
        // levels.
        if (PrefsManager.getCurrentLevelStatus(PrefsManager.getCurrentLevel() + 1) != PrefsManager.unLocked)
            PrefsManager.setCurrentLevelStatus(PrefsManager.getCurrentLevel() + 1, PrefsManager.unLocked);
        PrefsManager.setCurrentLevel(PrefsManager.getCurrentLevel() + 1);
        loading.SetActive(true);
        SceneManager.LoadSceneAsync("Gameplay");
    }

    // Event function for home button in pause dialog, levelComplete and gameOver dialog
    public void OnCLickHome()
    {
        Time.timeScale = 1.0f;
        // Hides the pause dialog and shows the loading overlay while the Main scene loads in the
        // background.
        pauseDialog.SetActive(false);
        loading.SetActive(true);
        SceneManager.LoadSceneAsync("Main");
    }
    // Called when game is over
    public void GameOver(string message)
    {
        // The 0.3-second ad call is scheduled ahead of the 3-second timeZero. Invoke counts scaled
        // time, so any call still pending once the scale reaches 0 would wait until time resumes.
        gameOverMessage.text = message;
        gameOverDialog.SetActive(true);
        Invoke("timeZero", 3.0f);
        Invoke("GameOverCPGG", 0.3f);
    }
    // Called when level complete
    public void LevelComplete()
    {
        // The reward is the sum of three products. For example, a base reward of 100 with 3 stars,
        // 2 headshots at 50 each and no friendlies saved gives 300 + 100 + 0 = 400, which is
        // passed to setTotalCash and shown in CashText.
        int c1 = _levelController.levelsReward * _levelController.levelsStar;
        int c2 = _levelController.currentLevel.rewardFor1HeadShot * _levelController.levelsHeadshot;
        int c3 = _levelController.currentLevel.rewardFor1SavedFriendly * _levelController.levelsFriendly;
        PrefsManager.setTotalCash(c1 + c2 + c3);
        PrefsManager.setLevelCompleteStatus(PrefsManager.getCurrentLevel(), PrefsManager.completed);
        // The stored best time is replaced only by a smaller levelsTime, and the stored stars only
        // by a higher count. levelsTime is the raw clock value, which in TimeTrial is the
        // remaining countdown.
        if (PrefsManager.getLevelBestTime(PrefsManager.getCurrentLevel()) > _levelController.levelsTime)
        {
            PrefsManager.setLevelBestTime(PrefsManager.getCurrentLevel(), _levelController.levelsTime);
        }
        if (PrefsManager.getLevelsStars(PrefsManager.getCurrentLevel()) < _levelController.levelsStar)
        {
            PrefsManager.setLevelsStars(PrefsManager.getCurrentLevel(), _levelController.levelsStar);
        }
        if (_levelController.currentLevel.mode == LevelMode.FreeTime)
        {
            // FreeTime reports the counted time directly. TimeTrial reports the level length minus
            // the remaining time, plus any time spent before a video refill.
            usedTimeText.text = _levelController.levelsTime + " sec";
        }
        else if (_levelController.currentLevel.mode == LevelMode.TimeTrial)
        {
            usedTimeText.text = (_levelController.currentLevel.levelTime - _levelController.levelsTime + timeUsedBeforeVideo) + " sec";
        }
        headshotText.text = "" + _levelController.levelsHeadshot;
        CashText.text = "" + (c1 + c2 + c3);
        // Uses the same hide-all-then-enable pattern as the HUD stars. levelsStar must not exceed
        // playerLevelStar.Length.
        for (int i = 0; i < playerLevelStar.Length; i++)
        {
            playerLevelStar[i].SetActive(false);
        }
        for (int i = 0; i < _levelController.levelsStar; i++)
        {
            playerLevelStar[i].SetActive(true);
        }
        // The dialog is shown last, after every value it displays has been written.
        levelCompleteDialog.SetActive(true);
    }
    public void MoreGames()
    {
        // Only hides the level-complete dialog. chinseLanguage separately deactivates the
        // MoreGames button itself.
        levelCompleteDialog.SetActive(false);
    }
    //更换中文显示
    public void chinseLanguage()
    {
        

        // Each lookup is a path relative to this transform, and a missing element is skipped, so a
        // renamed or moved object silently keeps its old label. Each element that is found must
        // carry a Text component, or the assignment throws.
        Transform tPickUp = transform.Find("Hud/UpperBar/pickupGunText");
        if (tPickUp)
        {
            tPickUp.gameObject.GetComponent<Text>().text = "拾取枪支";
        }
        Transform tHealth = transform.Find("Hud/UpperBar/Health/Title");
        if (tHealth)
        {
            tHealth.gameObject.GetComponent<Text>().text = "生命";
        }
        Transform tAmmo = transform.Find("Hud/UpperBar/Ammo/Title");
        if (tAmmo)
        {
            tAmmo.gameObject.GetComponent<Text>().text = "弹药";
        }
        Transform tLoading = transform.Find("Hud/UpperBar/Loading/Text");
        if (tLoading)
        {
            tLoading.gameObject.GetComponent<Text>().text = "建造中....";
        }
        Transform tFenceLoading = transform.Find("Hud/UpperBar/FenceLoading/Text");
        if (tFenceLoading)
        {
            tFenceLoading.gameObject.GetComponent<Text>().text = "正在建造栅栏....";
        }
        Transform tRaftLoading = transform.Find("Hud/UpperBar/RaftLoading/Text");
        if (tRaftLoading)
        {
            tRaftLoading.gameObject.GetComponent<Text>().text = "正在建造筏....";
        }
        Transform tWave = transform.Find("Hud/UpperBar/Wave/Title");
        if (tWave)
        {
            tWave.gameObject.GetComponent<Text>().text = "风浪";
        }
        Transform tTarget = transform.Find("Hud/UpperBar/Targets/Title");
        if (tTarget)
        {
            tTarget.gameObject.GetComponent<Text>().text = "敌人";
        }
        Transform tHeadShot = transform.Find("Hud/UpperBar/HeadShot/Title");
        if (tHeadShot)
        {
            tHeadShot.gameObject.GetComponent<Text>().text = "头像";
        }
        Transform tTime = transform.Find("Hud/UpperBar/Time/Title");
        if (tTime)
        {
            tTime.gameObject.GetComponent<Text>().text = "时间";
        }

        // The objectives panel has five backgrounds, bg and bg (1) to bg (4). Each has the same
        // Title, ObjDisPanel, Resume, Home (1) and Retry children, and they are relabelled one
        // block at a time.
        Transform tObjectivesPanelTitle = transform.Find("Hud/ObjectivesPanel/bg (4)/Title");
        if (tObjectivesPanelTitle)
        {
            tObjectivesPanelTitle.gameObject.GetComponent<Text>().text = "目标进展";
        }
        Transform tObjectivesPanelDes = transform.Find("Hud/ObjectivesPanel/bg (4)/Title (1)");
        if (tObjectivesPanelDes)
        {
            tObjectivesPanelDes.gameObject.GetComponent<Text>().text = "你被困在这个岛上，你的直升机坠毁了，找些事情来做，不要失去希望!";
        }
        Transform tObjectivesPanelStep1Title = transform.Find("Hud/ObjectivesPanel/bg (4)/ObjDisPanel/Title");
        if (tObjectivesPanelStep1Title)
        {
            tObjectivesPanelStep1Title.gameObject.GetComponent<Text>().text = "造筏";
        }
        Transform tObjectivesPanelStep1Des = transform.Find("Hud/ObjectivesPanel/bg (4)/ObjDisPanel/Title (1)");
        if (tObjectivesPanelStep1Des)
        {
            tObjectivesPanelStep1Des.gameObject.GetComponent<Text>().text = "造个筏子，找些必要的东西离开这个岛";
        }
        Transform tObjectivesPanelStep1Btn1 = transform.Find("Hud/ObjectivesPanel/bg (4)/Resume/Text");
        if (tObjectivesPanelStep1Btn1)
        {
            tObjectivesPanelStep1Btn1.gameObject.GetComponent<Text>().text = "继续";
        }
        Transform tObjectivesPanelStep1Btn2 = transform.Find("Hud/ObjectivesPanel/bg (4)/Home (1)/Text");
        if (tObjectivesPanelStep1Btn2)
        {
            tObjectivesPanelStep1Btn2.gameObject.GetComponent<Text>().text = "主界面";
        }
        Transform tObjectivesPanelStep1Btn3 = transform.Find("Hud/ObjectivesPanel/bg (4)/Retry/Text");
        if (tObjectivesPanelStep1Btn3)
        {
            tObjectivesPanelStep1Btn3.gameObject.GetComponent<Text>().text = "重新开始";
        }

        Transform tObjectivesPanelTitle1 = transform.Find("Hud/ObjectivesPanel/bg/Title");
        if (tObjectivesPanelTitle1)
        {
            tObjectivesPanelTitle1.gameObject.GetComponent<Text>().text = "目标进展";
        }
        Transform tObjectivesPanelStep1Title1 = transform.Find("Hud/ObjectivesPanel/bg/ObjDisPanel/Title");
        if (tObjectivesPanelStep1Title1)
        {
            tObjectivesPanelStep1Title1.gameObject.GetComponent<Text>().text = "建造小屋";
        }
        Transform tObjectivesPanelStep1Des1 = transform.Find("Hud/ObjectivesPanel/bg/ObjDisPanel/Title (1)");
        if (tObjectivesPanelStep1Des1)
        {
            tObjectivesPanelStep1Des1.gameObject.GetComponent<Text>().text = "建造小屋地以躲避袭击";
        }
        Transform tObjectivesPanelStep1Btn11 = transform.Find("Hud/ObjectivesPanel/bg/Resume/Text");
        if (tObjectivesPanelStep1Btn11)
        {
            tObjectivesPanelStep1Btn11.gameObject.GetComponent<Text>().text = "继续";
        }
        Transform tObjectivesPanelStep1Btn21 = transform.Find("Hud/ObjectivesPanel/bg/Home (1)/Text");
        if (tObjectivesPanelStep1Btn21)
        {
            tObjectivesPanelStep1Btn21.gameObject.GetComponent<Text>().text = "主界面";
        }
        Transform tObjectivesPanelStep1Btn31 = transform.Find("Hud/ObjectivesPanel/bg/Retry/Text");
        if (tObjectivesPanelStep1Btn31)
        {
            tObjectivesPanelStep1Btn31.gameObject.GetComponent<Text>().text = "重新开始";
        }

        Transform tObjectivesPanelTitle2 = transform.Find("Hud/ObjectivesPanel/bg (1)/Title");
        if (tObjectivesPanelTitle2)
        {
            tObjectivesPanelTitle2.gameObject.GetComponent<Text>().text = "目标进展";
        }
        Transform tObjectivesPanelStep1Title2 = transform.Find("Hud/ObjectivesPanel/bg (1)/ObjDisPanel/Title");
        if (tObjectivesPanelStep1Title2)
        {
            tObjectivesPanelStep1Title2.gameObject.GetComponent<Text>().text = "生火";
        }
        Transform tObjectivesPanelStep1Des2 = transform.Find("Hud/ObjectivesPanel/bg (1)/ObjDisPanel/Title (1)");
        if (tObjectivesPanelStep1Des2)
        {
            tObjectivesPanelStep1Des2.gameObject.GetComponent<Text>().text = "找点东西生火，防止冻死了";
        }
        Transform tObjectivesPanelStep1Btn12 = transform.Find("Hud/ObjectivesPanel/bg (1)/Resume/Text");
        if (tObjectivesPanelStep1Btn12)
        {
            tObjectivesPanelStep1Btn12.gameObject.GetComponent<Text>().text = "继续";
        }
        Transform tObjectivesPanelStep1Btn22 = transform.Find("Hud/ObjectivesPanel/bg (1)/Home (1)/Text");
        if (tObjectivesPanelStep1Btn22)
        {
            tObjectivesPanelStep1Btn22.gameObject.GetComponent<Text>().text = "主界面";
        }
        Transform tObjectivesPanelStep1Btn32 = transform.Find("Hud/ObjectivesPanel/bg (1)/Retry/Text");
        if (tObjectivesPanelStep1Btn32)
        {
            tObjectivesPanelStep1Btn32.gameObject.GetComponent<Text>().text = "重新开始";
        }

        Transform tObjectivesPanelTitle3 = transform.Find("Hud/ObjectivesPanel/bg (2)/Title");
        if (tObjectivesPanelTitle3)
        {
            tObjectivesPanelTitle3.gameObject.GetComponent<Text>().text = "目标进展";
        }
        Transform tObjectivesPanelStep1Title3 = transform.Find("Hud/ObjectivesPanel/bg (2)/ObjDisPanel/Title");
        if (tObjectivesPanelStep1Title3)
        {
            tObjectivesPanelStep1Title3.gameObject.GetComponent<Text>().text = "建造栅栏";
        }
        Transform tObjectivesPanelStep1Des3 = transform.Find("Hud/ObjectivesPanel/bg (2)/ObjDisPanel/Title (1)");
        if (tObjectivesPanelStep1Des3)
        {
            tObjectivesPanelStep1Des3.gameObject.GetComponent<Text>().text = "在小屋周围筑起栅栏，这样雪人就不会杀死你或者毁掉你的小屋";
        }
        Transform tObjectivesPanelStep1Btn13 = transform.Find("Hud/ObjectivesPanel/bg (2)/Resume/Text");
        if (tObjectivesPanelStep1Btn13)
        {
            tObjectivesPanelStep1Btn13.gameObject.GetComponent<Text>().text = "继续";
        }
        Transform tObjectivesPanelStep1Btn23 = transform.Find("Hud/ObjectivesPanel/bg (2)/Home (1)/Text");
        if (tObjectivesPanelStep1Btn23)
        {
            tObjectivesPanelStep1Btn23.gameObject.GetComponent<Text>().text = "主界面";
        }
        Transform tObjectivesPanelStep1Btn33 = transform.Find("Hud/ObjectivesPanel/bg (2)/Retry/Text");
        if (tObjectivesPanelStep1Btn33)
        {
            tObjectivesPanelStep1Btn33.gameObject.GetComponent<Text>().text = "重新开始";
        }


        Transform tObjectivesPanelTitle4 = transform.Find("Hud/ObjectivesPanel/bg (3)/Title");
        if (tObjectivesPanelTitle4)
        {
            tObjectivesPanelTitle4.gameObject.GetComponent<Text>().text = "目标进展";
        }
        Transform tObjectivesPanelStep1Title4 = transform.Find("Hud/ObjectivesPanel/bg (3)/ObjDisPanel/Title");
        if (tObjectivesPanelStep1Title4)
        {
            tObjectivesPanelStep1Title4.gameObject.GetComponent<Text>().text = "造筏";
        }
        Transform tObjectivesPanelStep1Des4 = transform.Find("Hud/ObjectivesPanel/bg (3)/ObjDisPanel/Title (1)");
        if (tObjectivesPanelStep1Des4)
        {
            tObjectivesPanelStep1Des4.gameObject.GetComponent<Text>().text = "造个筏子，找些必要的东西离开这个岛";
        }
        Transform tObjectivesPanelStep1Btn14 = transform.Find("Hud/ObjectivesPanel/bg (3)/Resume/Text");
        if (tObjectivesPanelStep1Btn14)
        {
            tObjectivesPanelStep1Btn14.gameObject.GetComponent<Text>().text = "继续";
        }
        Transform tObjectivesPanelStep1Btn24 = transform.Find("Hud/ObjectivesPanel/bg (3)/Home (1)/Text");
        if (tObjectivesPanelStep1Btn24)
        {
            tObjectivesPanelStep1Btn24.gameObject.GetComponent<Text>().text = "主界面";
        }
        Transform tObjectivesPanelStep1Btn34 = transform.Find("Hud/ObjectivesPanel/bg (3)/Retry/Text");
        if (tObjectivesPanelStep1Btn34)
        {
            tObjectivesPanelStep1Btn34.gameObject.GetComponent<Text>().text = "重新开始";
        }

        Transform tInAppEtcTitle = transform.Find("Hud/InAppEtc/bg (3)/Title");
        if (tInAppEtcTitle)
        {
            tInAppEtcTitle.gameObject.GetComponent<Text>().text = "提示";
        }
        Transform tInAppEtcResumeTitle = transform.Find("Hud/InAppEtc/Resume/Text");
        if (tInAppEtcResumeTitle)
        {
            tInAppEtcResumeTitle.gameObject.GetComponent<Text>().text = "继续";

        }
        Transform tInAppEtcBg3ResumeText = transform.Find("Hud/InAppEtc/bg (3)/Resume/Text");
        if (tInAppEtcBg3ResumeText)
        {
            tInAppEtcBg3ResumeText.gameObject.GetComponent<Text>().text = "继续";
        }
        Transform tInAppEtcBg3HomeText = transform.Find("Hud/InAppEtc/bg (3)/Home (1)/Text");
        if (tInAppEtcBg3HomeText)
        {
            tInAppEtcBg3HomeText.gameObject.GetComponent<Text>().text = "主界面";
        }
        Transform tInAppEtcBg3RetryText = transform.Find("Hud/InAppEtc/bg (3)/Retry/Text");
        if (tInAppEtcBg3RetryText)
        {
            tInAppEtcBg3RetryText.gameObject.GetComponent<Text>().text = "重新开始";
        }

        Transform tInAppEtcCHome = transform.Find("Hud/InAppEtc/Home (1)/Text");
        if (tInAppEtcCHome)
        {
            tInAppEtcCHome.gameObject.GetComponent<Text>().text = "主界面";
        }
        Transform tInAppEtcCRetry = transform.Find("Hud/InAppEtc/Retry/Text");
        if (tInAppEtcCRetry)
        {
            tInAppEtcCRetry.gameObject.GetComponent<Text>().text = "重新开始";
        }

        Transform tLevelCompleteTitle = transform.Find("Hud/LevelComplete/BackGround/Text");
        if (tLevelCompleteTitle)
        {
            tLevelCompleteTitle.gameObject.GetComponent<Text>().text = "关卡胜利";
        }
        Transform tLevelCompleteDes = transform.Find("Hud/LevelComplete/BackGround/Description");
        if (tLevelCompleteDes)
        {
            tLevelCompleteDes.gameObject.GetComponent<Text>().text = "恭喜你，你已经逃离了这个岛，但是旅程还没有结束";

        }
        Transform tLevelCompleteCash = transform.Find("Hud/LevelComplete/BackGround/Cash");
        if (tLevelCompleteCash)
        {
            tLevelCompleteCash.gameObject.GetComponent<Text>().text = "金币";

        }
        Transform tLevelCompleteHeadShot = transform.Find("Hud/LevelComplete/BackGround/Headshot");
        if (tLevelCompleteHeadShot)
        {
            tLevelCompleteHeadShot.gameObject.GetComponent<Text>().text = "头像";

        }
        Transform tLevelCompleteTime = transform.Find("Hud/LevelComplete/BackGround/Time");
        if (tLevelCompleteTime)
        {
            tLevelCompleteTime.gameObject.GetComponent<Text>().text = "时间";

        }
        Transform tLevelCompleteNextLevelText = transform.Find("Hud/LevelComplete/BackGround/NextLevel/Text");
        if (tLevelCompleteNextLevelText)
        {
            tLevelCompleteNextLevelText.gameObject.GetComponent<Text>().text = "下一关";
        }
        Transform tLevelCompleteRplayText = transform.Find("Hud/LevelComplete/BackGround/Replay/Text");
        if (tLevelCompleteRplayText)
        {
            tLevelCompleteRplayText.gameObject.GetComponent<Text>().text = "重新开始";
        }
        Transform tLevelCompleteHomeText = transform.Find("Hud/LevelComplete/BackGround/Home/Text");
        if (tLevelCompleteHomeText)
        {
            tLevelCompleteHomeText.gameObject.GetComponent<Text>().text = "主界面";
        }
        Transform tLevelCompleteMoreGames = transform.Find("Hud/LevelComplete/BackGround/MoreGames");
        // This button is hidden rather than relabelled, so it does not appear in the
        // level-complete dialog.
        if (tLevelCompleteMoreGames)
        {
            tLevelCompleteMoreGames.gameObject.SetActive(false);
        }


        Transform tGameOverTitle = transform.Find("Hud/GameOver/BackGround/Heading");
        if (tGameOverTitle)
        {
            tGameOverTitle.gameObject.GetComponent<Text>().text = "游戏失败";
        }
        Transform tGameOverDesc = transform.Find("Hud/GameOver/BackGround/cause of death");
        if (tGameOverDesc)
        {
            tGameOverDesc.gameObject.GetComponent<Text>().text = "想办法离开这个岛";
        }
        // This button is hidden rather than relabelled, which leaves the game-over dialog without
        // its watch-video button.
        Transform tGameOverWatchVideo = transform.Find("Hud/GameOver/BackGround/WatchVideo");
        if (tGameOverWatchVideo)
        {
            tGameOverWatchVideo.gameObject.SetActive(false);
        }
        Transform tGameOverReplayText = transform.Find("Hud/GameOver/BackGround/Replay/Text");
        if (tGameOverReplayText)
        {
            tGameOverReplayText.gameObject.GetComponent<Text>().text = "重新开始";
        }
        Transform tGameOverHomeText = transform.Find("Hud/GameOver/BackGround/Home/Text");
        if (tGameOverHomeText)
        {
            tGameOverHomeText.gameObject.GetComponent<Text>().text = "主界面";
        }

        // The bridgecantcross, Find Planks and Find Axe dialogs share one layout under bg (4), so
        // each gets the same seven relabels with its own heading and message.
        Transform tbridgecantcrossTitle1 = transform.Find("Hud/bridgecantcross/bg (4)/Title");
        if (tbridgecantcrossTitle1)
        {
            tbridgecantcrossTitle1.gameObject.GetComponent<Text>().text = "警告";
        }
        Transform tbridgecantcrossTitle2 = transform.Find("Hud/bridgecantcross/bg (4)/Title (1)");
        if (tbridgecantcrossTitle2)
        {
            tbridgecantcrossTitle2.gameObject.GetComponent<Text>().text = "你还不能过桥";
        }
        Transform tbridgecantcrossStepTitle = transform.Find("Hud/bridgecantcross/bg (4)/ObjDisPanel/Title");
        if (tbridgecantcrossStepTitle)
        {
            tbridgecantcrossStepTitle.gameObject.GetComponent<Text>().text = "造筏";
        }
        Transform tbridgecantcrossStepDes = transform.Find("Hud/bridgecantcross/bg (4)/ObjDisPanel/Title (1)");
        if (tbridgecantcrossStepDes)
        {
            tbridgecantcrossStepDes.gameObject.GetComponent<Text>().text = "造筏，找些必要的东西离开这个岛";
        }
        Transform tbridgecantcrossStepResume = transform.Find("Hud/bridgecantcross/bg (4)/Resume/Text");
        if (tbridgecantcrossStepResume)
        {
            tbridgecantcrossStepResume.gameObject.GetComponent<Text>().text = "继续";
        }
        Transform tbridgecantcrossStepHome = transform.Find("Hud/bridgecantcross/bg (4)/Home (1)/Text");
        if (tbridgecantcrossStepHome)
        {
            tbridgecantcrossStepHome.gameObject.GetComponent<Text>().text = "主界面";
        }
        Transform tbridgecantcrossStepRplay = transform.Find("Hud/bridgecantcross/bg (4)/Retry/Text");
        if (tbridgecantcrossStepRplay)
        {
            tbridgecantcrossStepRplay.gameObject.GetComponent<Text>().text = "重新开始";
        }

        Transform tFindPlanksTitle1 = transform.Find("Hud/Find Planks/bg (4)/Title");
        if (tFindPlanksTitle1)
        {
            tFindPlanksTitle1.gameObject.GetComponent<Text>().text = "警告";
        }
        Transform tFindPlanksTitle2 = transform.Find("Hud/Find Planks/bg (4)/Title (1)");
        if (tFindPlanksTitle2)
        {
            tFindPlanksTitle2.gameObject.GetComponent<Text>().text = "找木板过桥";
        }
        Transform tFindPlanksStepTitle = transform.Find("Hud/Find Planks/bg (4)/ObjDisPanel/Title");
        if (tFindPlanksStepTitle)
        {
            tFindPlanksStepTitle.gameObject.GetComponent<Text>().text = "造筏";
        }
        Transform tFindPlanksStepDes = transform.Find("Hud/Find Planks/bg (4)/ObjDisPanel/Title (1)");
        if (tFindPlanksStepDes)
        {
            tFindPlanksStepDes.gameObject.GetComponent<Text>().text = "造筏，找些必要的东西离开这个岛";
        }
        Transform tFindPlanksStepResume = transform.Find("Hud/Find Planks/bg (4)/Resume/Text");
        if (tFindPlanksStepResume)
        {
            tFindPlanksStepResume.gameObject.GetComponent<Text>().text = "继续";
        }
        Transform tFindPlanksStepHome = transform.Find("Hud/Find Planks/bg (4)/Home (1)/Text");
        if (tFindPlanksStepHome)
        {
            tFindPlanksStepHome.gameObject.GetComponent<Text>().text = "主界面";
        }
        Transform tFindPlanksStepRplay = transform.Find("Hud/Find Planks/bg (4)/Retry/Text");
        if (tFindPlanksStepRplay)
        {
            tFindPlanksStepRplay.gameObject.GetComponent<Text>().text = "重新开始";
        }

        Transform tFindAxeTitle1 = transform.Find("Hud/Find Axe/bg (4)/Title");
        if (tFindAxeTitle1)
        {
            tFindAxeTitle1.gameObject.GetComponent<Text>().text = "提示";
        }
        Transform tFindAxeTitle2 = transform.Find("Hud/Find Axe/bg (4)/Title (1)");
        if (tFindAxeTitle2)
        {
            tFindAxeTitle2.gameObject.GetComponent<Text>().text = "找到斧头清除障碍";
        }
        Transform tFindAxeStepTitle = transform.Find("Hud/Find Axe/bg (4)/ObjDisPanel/Title");
        if (tFindAxeStepTitle)
        {
            tFindAxeStepTitle.gameObject.GetComponent<Text>().text = "造筏";
        }
        Transform tFindAxeStepDes = transform.Find("Hud/Find Axe/bg (4)/ObjDisPanel/Title (1)");
        if (tFindAxeStepDes)
        {
            tFindAxeStepDes.gameObject.GetComponent<Text>().text = "造筏，找些必要的东西离开这个岛";
        }
        Transform tFindAxeStepResume = transform.Find("Hud/Find Axe/bg (4)/Resume/Text");
        if (tFindAxeStepResume)
        {
            tFindAxeStepResume.gameObject.GetComponent<Text>().text = "继续";
        }
        Transform tFindAxeStepHome = transform.Find("Hud/Find Axe/bg (4)/Home (1)/Text");
        if (tFindAxeStepHome)
        {
            tFindAxeStepHome.gameObject.GetComponent<Text>().text = "主界面";
        }
        Transform tFindAxeStepRplay = transform.Find("Hud/Find Axe/bg (4)/Retry/Text");
        if (tFindAxeStepRplay)
        {
            tFindAxeStepRplay.gameObject.GetComponent<Text>().text = "重新开始";
        }


        Transform tPauseMenuNewTitle = transform.Find("Hud/PauseMenuNew/bg/Image/Title");
        if (tPauseMenuNewTitle)
        {
            tPauseMenuNewTitle.gameObject.GetComponent<Text>().text = "暂停";
        }
        Transform tPauseMenuNewDes = transform.Find("Hud/PauseMenuNew/bg/Image/Text");
        if (tPauseMenuNewDes)
        {
            tPauseMenuNewDes.gameObject.GetComponent<Text>().text = "用瞄准枪你可以射得更准";
        }
        Transform tPauseMenuNewSlideText = transform.Find("Hud/PauseMenuNew/bg/Image/Slider/Text");
        if (tPauseMenuNewSlideText)
        {
            tPauseMenuNewSlideText.gameObject.GetComponent<Text>().text = "亮度";
        }
        Transform tPauseMenuNewResumeText = transform.Find("Hud/PauseMenuNew/bg/Image/Resume/Text");
        if (tPauseMenuNewResumeText)
        {
            tPauseMenuNewResumeText.gameObject.GetComponent<Text>().text = "继续";
        }
        Transform tPauseMenuNewHomeText = transform.Find("Hud/PauseMenuNew/bg/Image/Home (1)/Text");
        if (tPauseMenuNewHomeText)
        {
            tPauseMenuNewHomeText.gameObject.GetComponent<Text>().text = "主界面";
        }
        Transform tPauseMenuNewRetryText = transform.Find("Hud/PauseMenuNew/bg/Image/Retry/Text");
        if (tPauseMenuNewRetryText)
        {
            tPauseMenuNewRetryText.gameObject.GetComponent<Text>().text = "重新启动目标";

        }
        Transform tLevelStartDialogTitle = transform.Find("LevelStartDialog/Heading");
        if (tLevelStartDialogTitle)
        {
            tLevelStartDialogTitle.gameObject.GetComponent<Text>().text = "关卡任务";
        }

        Transform tLevelStartDialogText = transform.Find("LevelStartDialog/Message");
        if (tLevelStartDialogText)
        {
            Text text = tLevelStartDialogText.gameObject.GetComponent<Text>();
            // The message is replaced only when it already contains that English phrase; any other
            // level message keeps its authored text.
            if (text.text.Contains("All The Beasts"))
            {
                text.text = "杀掉所有野兽";
            }
       
        }
        Transform tLevelStartDialogStartLevelText = transform.Find("LevelStartDialog/StartLevels/Text (1)");
        if (tLevelStartDialogStartLevelText)
        {
            tLevelStartDialogStartLevelText.gameObject.GetComponent<Text>().text = "开始";
        }
        // The hint is hidden and also moved far from its local position, so activating it again
        // does not by itself bring it back into place.
        Transform hintText = transform.Find("Hud/UpperBar/Hint");
        if (hintText)
        {
            hintText.gameObject.SetActive(false);
            hintText.gameObject.transform.localPosition = new Vector3(10000, 1000, 0);
        }

    }
    public void CloneTaskTip()
    {
        // The copy inherits the ammo text's font, colour and other component values. It is then
        // enlarged to 500 by 1000 with font size 24 to hold longer tips.
        GameObject clonedObj = GameObject.Instantiate(ammoText.gameObject);
        clonedObj.GetComponent<RectTransform>().sizeDelta = new Vector2(500, 1000);
        tips = clonedObj.gameObject.GetComponent<Text>();
        tips.fontSize = 24;
        // SetParent keeps world transforms by default, so localScale is reset to one after
        // reparenting. The tip sits at x -400 level with the ammo text, and SetAsLastSibling draws
        // it above its siblings.
        clonedObj.transform.SetParent(ammoText.transform.parent);
        clonedObj.transform.localScale = Vector3.one;
        Vector3 ammoTitlePos = ammoText.transform.localPosition;
        clonedObj.transform.localPosition = new Vector3(-400, ammoTitlePos.y, 0);
        clonedObj.transform.SetAsLastSibling();
    }

    /// <summary>
    /// Relies on the tips text that CloneTaskTip creates in Awake.
    /// </summary>
    public void ShowTaskTip(string text)
    {
        tips.text = text;
   
    }

    /// <summary>
    /// Called by name through Invoke from OnCLickObjective, so renaming it breaks that call without
    /// a compile error.
    /// </summary>
    void ClickTaskrCPGG()
    {
     
        WFSDKMgr.Instance.ShowInteractionAD(2, "任务目标");
    }
    /// <summary>
    /// Called by name through Invoke from GameOver, 0.3 seconds after the dialog opens, so it must
    /// keep this exact name.
    /// </summary>
    void GameOverCPGG()
    {

        WFSDKMgr.Instance.ShowInteractionAD(2, "插屏_死亡");
    }


    /// <summary>
    /// Both buttons are copies of the Retry button from objectives panel bg (4). They are placed
    /// under the ammo text's parent at x 50, 80 and 180 units below the ammo text, and nothing is
    /// added if that Retry button is missing.
    /// </summary>
    public void AddTwoGirt()
    {
        Transform tRetryText = transform.Find("Hud/ObjectivesPanel/bg (4)/Retry");
        Debug.Log("AddTwoGirt------");
        if (tRetryText)
        {
            Debug.Log("AddTwoGirt111111111111111----------------------------");
            GameObject clonedObj = GameObject.Instantiate(tRetryText.gameObject);
          
            clonedObj.transform.Find("Text").gameObject.GetComponent<Text>().text = "在线礼包";
            clonedObj.transform.SetParent(ammoText.transform.parent);
            clonedObj.transform.localScale = Vector3.one;
        
            Vector3 ammoTitlePos = ammoText.transform.localPosition;
           
            // SetActive(true) makes the clone visible even if the copied Retry object was itself
            // inactive.
            clonedObj.gameObject.SetActive(true);
            clonedObj.transform.localPosition = new Vector3(50, ammoTitlePos.y - 80, 0);
            clonedObj.transform.SetAsLastSibling();
            Button btnBegin = clonedObj.GetComponent<UnityEngine.UI.Button>();
            if (btnBegin)
            {
                // A fresh ButtonClickedEvent replaces the onClick event copied from Retry, so the
                // clone drops Retry's listeners and calls only ClickLinePack.
                UnityEngine.Events.UnityAction calllback = new UnityEngine.Events.UnityAction(ClickLinePack);
                Button.ButtonClickedEvent buttonReturn = new Button.ButtonClickedEvent();
                buttonReturn.AddListener(calllback);
                btnBegin.onClick = buttonReturn;
            }

            GameObject clonedObj1 = GameObject.Instantiate(tRetryText.gameObject);
         
            clonedObj1.transform.Find("Text").gameObject.GetComponent<Text>().text = "物资礼包";
            clonedObj1.transform.SetParent(ammoText.transform.parent);
            clonedObj1.transform.localScale = Vector3.one;

            clonedObj1.gameObject.SetActive(true);
            Vector3 pos = ammoText.transform.localPosition;
        
            clonedObj1.transform.localPosition = new Vector3(50, pos.y - 180, 0);
            clonedObj1.transform.SetAsLastSibling();
            Button btnBegin1 = clonedObj1.GetComponent<UnityEngine.UI.Button>();
            if (btnBegin1)
            {
                // Uses the same replacement as the first clone, wiring this button to
                // ClickWZPackage alone.
                UnityEngine.Events.UnityAction calllback = new UnityEngine.Events.UnityAction(ClickWZPackage);
                Button.ButtonClickedEvent buttonReturn1 = new Button.ButtonClickedEvent();
                buttonReturn1.AddListener(calllback);
                btnBegin1.onClick = buttonReturn1;
            }
        }
        
    }

    /// <summary>
    /// Sets the SDK manager's reward flag on click, before the toast and the ShowInteractionAD
    /// call.
    /// </summary>
    public void ClickWZPackage()
    {

        Debug.Log("ClickWZPackage-----------------------");
        WFSDKMgr.Instance.IshavePackReward = true;

        WFSDKMgr.Instance.ShowToast("点击获取免费物资!");
        WFSDKMgr.Instance.ShowInteractionAD(2, "物资礼包");
    }

    /// <summary>
    /// Follows the same steps as ClickWZPackage and differs only in the first argument and label
    /// passed to ShowInteractionAD.
    /// </summary>
    public void ClickLinePack()
    {
        WFSDKMgr.Instance.IshavePackReward = true;
        Debug.Log("ClickLinePack-----------------------");
        WFSDKMgr.Instance.ShowToast("点击获取免费物资!");
        WFSDKMgr.Instance.ShowInteractionAD(1, "在线礼包");
      
    }
}
