/*
 * Runs the main menu: Awake hides some buttons and sets label texts, and Start caches the click
 * sound source, publishes the static instance that the popup scripts use, creates the persistent
 * WFSDKMgr object if absent and picks the play buttons from the saved Reset flag. Most handlers
 * play the click, hide ManuPanel and show one popup, and the matching close handler reverses that.
 * The play handlers store the level and hand the Gameplay scene to the Loading component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MainMenuButton : MonoBehaviour
{

    public GameObject popupMoreGame;
    public GameObject popupPrivcyPolicy;
    public GameObject popupFacebook;
    public GameObject popupFreeCash;
    public GameObject popupExit;
    public GameObject removsAds;
    public GameObject loading;
    public GameObject ManuPanel;
    public GameObject playbtn;
    public GameObject continuebtn;
    public GameObject newplaybtn;
    public GameObject removeprogress;
    public AudioClip Click;

    public AudioSource clickenabler;

    /// <summary>
    /// Set in Start; PrivacyPolicy and popupExit read it, so they need this Start to have run
    /// before their buttons are used.
    /// </summary>
    public static MainMenuButton mainManuBtnInstance;

    void Start()
    {
        clickenabler = GetComponent<AudioSource>();
        mainManuBtnInstance = FindObjectOfType<MainMenuButton>();
        AddSdkComp();

        // Reset stays 0 until a play handler has run; after that the menu offers continue and new
        // game instead of plain play.
        if (PlayerPrefs.GetInt("Reset", 0) == 0)
        {
            playbtn.SetActive(true);
        }
        else
        {
            playbtn.SetActive(false);
            continuebtn.SetActive(true);
            newplaybtn.SetActive(true);
        }

    }

    public void OnClickExit()
    {
        // Exit goes straight to WFSDKMgr.Instance.Logout; no popup is opened here.
        WFSDKMgr.Instance.Logout();
    }

    public void OnClickRateus()
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(false);
       
    }

    public void OnClickMoreGames()
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(false);
        popupMoreGame.SetActive(true);
    }

    public void OnClickremoveAds()
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(false);
        removsAds.SetActive(true);
   
    }

    public void OnClickNoremoveAds()
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(true);
        removsAds.SetActive(false);
    }

    public void OnClickPrivcyPolicy()
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(false);
        popupPrivcyPolicy.SetActive(true);
    }

    public void OnclickFacebook()
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(false);
       popupFacebook.SetActive(true);
    }

    public void OnClickbtnFreeCash()
    {
        clickenabler.PlayOneShot(Click);
        ManuPanel.SetActive(false);
        popupFreeCash.SetActive(true);
    }

    public void OnClickBuyInApp(string IAsku)
    {
        ManuPanel.SetActive(true);
        removsAds.SetActive(false);
    }

    public void OnClickPlay(int levelNumber)
    {
        clickenabler.PlayOneShot(Click);
        // Marks that play has happened, so the next menu load shows continue and new game.
        PlayerPrefs.SetInt("Reset", 1);
        PrefsManager.setCurrentLevel(levelNumber);
        // Loads Gameplay through the loading screen after 0.8 s, unlike DirectGo, which loads it
        // at once.
        loading.GetComponent<Loading>().LoadLevel("Gameplay", 0.8f);
    }

    public void DirectGo()
    {
        SceneManager.LoadScene("Gameplay");
    }

    public void ResrtAllLevels()
    {
        clickenabler.PlayOneShot(Click);
        removeprogress.SetActive(true);
        ManuPanel.SetActive(false);
    }

    public void NoResrtAllLevels()
    {
        clickenabler.PlayOneShot(Click);
        removeprogress.SetActive(false);
        ManuPanel.SetActive(true);
    }

    public void NewGameOnClickPlay(int levelNumber)
    {        
        clickenabler.PlayOneShot(Click);       
        // Keeps the ad-free flag and UnlimitedHints across DeleteAll: UnlimitedHints 1 is read,
        // every key is wiped, then 1 and Reset 1 are written back before the level is set.
        bool isAdsFree = Constants.RemoveAdds;
        int isUnlimitedHints = PlayerPrefs.GetInt("UnlimitedHints", 0);
        PlayerPrefs.DeleteAll();
        Constants.RemoveAdds = isAdsFree;
        PlayerPrefs.SetInt("Reset", 1);
        PlayerPrefs.SetInt("UnlimitedHints", isUnlimitedHints);
        PrefsManager.setCurrentLevel(levelNumber);
        loading.GetComponent<Loading>().LoadLevel("Gameplay", 0.8f);
    }

    void Update()
    {
        // Forced every frame so a time scale left at zero elsewhere cannot stall the scaled
        // WaitForSeconds delay in Loading.
        Time.timeScale = 1;
    }

    public void Awake()
    {
        // Runs in Awake so the buttons are hidden and the labels set before Start and the first
        // frame.
        InitHideMainMenu();
    }

    public void AddSdkComp()
    {
        // GameObject.Find by name keeps a single manager: the first one survives scene changes
        // through DontDestroyOnLoad, so reloading the menu finds it and skips creation.
        GameObject wfSdkObj = GameObject.Find("WFSDKMgr");
        if (wfSdkObj == null)
        {
            wfSdkObj = new GameObject("WFSDKMgr");
            wfSdkObj.AddComponent<AppInit>();
            DontDestroyOnLoad(wfSdkObj);
            WFSDKMgr.Instance.GetSDKOpenValue();
        }

    }

    public void InitHideMainMenu()
    {
        // These four paths must exist under this object; the lookups below are checked and skipped
        // when missing.
        transform.Find("MainMenu/GameObject/ButtonPanel/btnPrivacyPolicy").gameObject.SetActive(false);
        transform.Find("MainMenu/GameObject/ButtonPanel/btnMoreGame").gameObject.SetActive(false);
        transform.Find("MainMenu/GameObject/ButtonPanel/btnRemoveAdd").gameObject.SetActive(false);
        transform.Find("MainMenu/popupFreeCash").gameObject.SetActive(false);

        #region 重页面翻译成中文
        // Replaces the reset dialog, level selection and loading label texts with fixed Chinese
        // strings.
        Transform restimg = transform.Find("MainMenu/reset/bg (1)/bg/discription");
        if (restimg)
        {
            restimg.gameObject.GetComponent<Text>().text = "这将会清除你所有的记录";
        }
        Transform restdiscruion = transform.Find("MainMenu/reset/bg (1)/bg/Heading");
        if (restdiscruion)
        {
            restdiscruion.gameObject.GetComponent<Text>().text = "重新开始";
        }
        Transform restyestxt = transform.Find("MainMenu/reset/bg (1)/bg/btnYes/Text");
        if (restyestxt)
        {
            restyestxt.gameObject.GetComponent<Text>().text = "是";
        }
        Transform restoxt = transform.Find("MainMenu/reset/bg (1)/bg/btnNo/Text");
        if (restoxt)
        {
            restoxt.gameObject.GetComponent<Text>().text = "否";
        }
        Transform restButton = transform.Find("LevelsSelection (1)/Heading");
        if (restButton)
        {
            restButton.gameObject.GetComponent<Text>().text = "选择难度";
        }
        Transform restbackbtn = transform.Find("LevelsSelection (1)/Back/Text");
        if (restbackbtn)
        {
            restbackbtn.gameObject.GetComponent<Text>().text = "返回";
        }
        Transform reseasytxt = transform.Find("LevelsSelection (1)/btnEasy/Easy");
        if (reseasytxt)
        {
            reseasytxt.gameObject.GetComponent<Text>().text = "简单";
        }
        Transform restEasy1btn = transform.Find("LevelsSelection (1)/btnMedum/Easy");
        if (restEasy1btn)
        {
            restEasy1btn.gameObject.GetComponent<Text>().text = "中等";
        }
        Transform restbackbtn2 = transform.Find("LevelsSelection (1)/Hard/Easy");
        if (restbackbtn2)
        {
            restbackbtn2.gameObject.GetComponent<Text>().text = "困难";
        }
        Transform loadingIMg = transform.Find("Loading/Text");
        if (loadingIMg)
        {
            loadingIMg.gameObject.GetComponent<Text>().text = "加载中...";
        }

        #endregion
    }
}
