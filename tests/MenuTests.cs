/*
 * Drives the main-menu scene through the Play helpers. Each test starts on a fresh engine and
 * loads "Main" with Menu(). It then sends scripted clicks, key presses and waits, and checks which
 * objects are active, what labels read, what PlayerPrefs and static flags hold, and what reached
 * the captured console log. Saved prefs such as "Reset" decide which buttons the menu offers, so
 * several tests set prefs before calling Menu(). Scene changes are seen through Engine.scene once
 * frames or waits have run.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Path of the menu's button panel; each button name is appended to it.
    /// </summary>
    const string Buttons = "Menu/MainMenu/GameObject/ButtonPanel/";

    [Fact]
    public void MenuOpensWithItsLabelsAndPlayOrContinue()
    {
        Menu();
        // On a fresh run with no saved progress, Continue stays hidden along with the store-style
        // buttons and the free-cash popup; the path is passed as the assertion message so a
        // failure names the object.
        foreach (string hidden in new[] { Buttons + "btnPrivacyPolicy", Buttons + "btnMoreGame", Buttons + "btnRemoveAdd", "Menu/MainMenu/popupFreeCash", Buttons + "btnContinue" })
            Assert.False(Active(hidden), hidden);
        Assert.True(Active(Buttons + "btnPlay"));
        Assert.Equal("这将会清除你所有的记录", TextOf("Menu/MainMenu/reset/bg (1)/bg/discription"));
        Assert.Equal("选择难度", TextOf("Menu/LevelsSelection (1)/Heading"));
        Assert.Equal("困难", TextOf("Menu/LevelsSelection (1)/Hard/Easy"));
        Assert.Equal("加载中...", TextOf("Menu/Loading/Text"));

        // Reset set to 1 counts as saved progress, so reloading the menu swaps Play for Continue
        // and New Game.
        PlayerPrefs.SetInt("Reset", 1);
        Menu();
        Assert.False(Active(Buttons + "btnPlay"));
        Assert.True(Active(Buttons + "btnContinue") && Active(Buttons + "btnNewGame"));
    }

    [Fact]
    public void PlayingALevelShowsTheLoadingPanelThenLoadsGameplay()
    {
        Menu();
        // Play opens the difficulty panel; btnMedum is the second choice and so sets the current
        // level to 2.
        Act("click " + Buttons + "btnPlay", "click Menu/LevelsSelection (1)/btnMedum");
        Assert.Contains("Sound Click", Log);
        // Starting a level writes Reset itself, so Continue appears on the next menu load.
        Assert.Equal(1, PlayerPrefs.GetInt("Reset"));
        Assert.Equal(2, PrefsManager.getCurrentLevel());
        Assert.Equal("0 %", TextOf("Menu/Loading/Counter"));
        Assert.Equal(0f, Get("Menu/Loading/Bar").GetComponent<UnityEngine.UI.Image>().fillAmount);
        string seen = null;
        // Frames run until the scene leaves "Main"; seen keeps the counter text from the last menu
        // frame, which reads 90 % rather than 100 %.
        for (Engine.Frame(); Engine.scene == "Main"; Engine.Frame())
            seen = TextOf("Menu/Loading/Counter");
        Assert.Equal("90 %", seen);
        Assert.Equal("Gameplay", Engine.scene);
    }

    [Fact]
    public void ContinueLoadsTheSavedProgress()
    {
        PlayerPrefs.SetInt("Reset", 1);
        // HutObjectives set to 1 marks the hut as done, so continuing shows the built hut and the
        // fire-stage items.
        PlayerPrefs.SetInt("HutObjectives", 1);
        Menu();
        Act("click " + Buttons + "btnContinue", "wait 0.1");
        Assert.Equal("Gameplay", Engine.scene);
        Assert.True(Active("World/Hut") && Active("World/FireItems"));
    }

    [Fact]
    public void NewGameWipesAllButTheAdFreeFlagAndUnlimitedHints()
    {
        PlayerPrefs.SetInt("Reset", 1);
        PlayerPrefs.SetInt("HutObjectives", 1);
        PlayerPrefs.SetInt("UnlimitedHints", 1);
        // The ad-free flag lives in Constants, not in PlayerPrefs; it and UnlimitedHints are set
        // first to prove the wipe keeps them.
        Constants.RemoveAdds = true;
        Menu();
        Act("click " + Buttons + "btnNewGame");
        // New Game first asks for confirmation: the reset dialog replaces the button group until
        // No or Yes is chosen.
        Assert.True(Active("Menu/MainMenu/reset"));
        Assert.False(Active("Menu/MainMenu/GameObject"));
        Act("click Menu/MainMenu/reset/bg (1)/bg/btnNo");
        Assert.True(Active("Menu/MainMenu/GameObject"));
        Act("click " + Buttons + "btnNewGame", "click Menu/MainMenu/reset/bg (1)/bg/btnYes");
        Assert.False(PlayerPrefs.HasKey("HutObjectives"));
        Assert.True(Constants.RemoveAdds);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlimitedHints"));
        // After Yes the current level is back to 1, and a second later Gameplay opens on the intro
        // camera as on a first run.
        Assert.Equal(1, PrefsManager.getCurrentLevel());
        Act("wait 1");
        Assert.Equal("Gameplay", Engine.scene);
        Assert.True(Active("Game/StartCam"));
    }

    [Fact]
    public void MenuPopupsHideTheMenuAndBringItBack()
    {
        Menu();
        // The menu hides the more-games, privacy and remove-ads buttons: their popups open by code.
        Get(Buttons + "btnMoreGame").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.False(Active("Menu/MainMenu/GameObject"));
        // Exactly one of the three entries must be active; Single throws if none or several are,
        // and the index found picks the link the log must contain.
        int shown = Enumerable.Range(1, 3).Single(i => Active("Menu/MoreGames/Game" + i));
        Act("click Menu/MoreGames/Game" + shown + "/Link");
        Assert.Contains("OpenURL https://example.com/game" + shown, Log);
        Act("click Menu/MoreGames/Close");
        Get(Buttons + "btnPrivacyPolicy").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Act("click Menu/PrivacyPolicy/No");
        Assert.True(Active("Menu/MainMenu/GameObject") && !Active("Menu/PrivacyPolicy"));
        Act("click " + Buttons + "btnFacebook");
        Assert.True(Active("Menu/Facebook"));
        Act("click Menu/Facebook/Close", "click " + Buttons + "btnFreeCash");
        Assert.True(Active("Menu/MainMenu/popupFreeCash/popupViewAddsConfirmation"));
        Act("click Menu/MainMenu/popupFreeCash/btnViewAdd");
        // With no reward ready, asking to view an ad swaps the confirmation for the not-available
        // message.
        Assert.True(Active("Menu/MainMenu/popupFreeCash/popupRewardNotAvailble"));
        Assert.False(Active("Menu/MainMenu/popupFreeCash/popupViewAddsConfirmation"));
        Act("click Menu/MainMenu/popupFreeCash/btnClose");
        Get(Buttons + "btnRemoveAdd").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Act("click Menu/RemoveAds/Buy");
        Assert.True(Active("Menu/MainMenu/GameObject") && !Active("Menu/RemoveAds"));
        // Buy returns to the menu but leaves RemoveAdds false, so no purchase takes effect here.
        Assert.False(Constants.RemoveAdds);
        Act("click " + Buttons + "btnRateUs");
        Assert.False(Active("Menu/MainMenu/GameObject"));
        // The whole sequence must log exactly seven click sounds; adding or removing a sounding
        // button changes this count.
        Assert.Equal(7, Regex.Matches(Log, "Sound Click").Count);
    }

    [Fact]
    public void ExitShowsADescriptionThenLogsOutAndQuits()
    {
        Menu();
        Act("click " + Buttons + "btnExit");
        // The exit dialog shows one of two descriptions, so either is accepted.
        Assert.Contains(TextOf("Menu/Exit/descriptionText"), new[] { "真的要离开吗？", "岛上还有很多事情要做" });
        Act("click Menu/Exit/No");
        Assert.True(Active("Menu/MainMenu/GameObject") && !Active("Menu/Exit"));
        Act("click " + Buttons + "btnExit", "click Menu/Exit/Yes");
        Assert.Contains("[SDK] logout", Log);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void FirstRunPanelShowsOnceARunAndClosesOnEscapeOrItsLink()
    {
        Menu();
        // LoadingGame_Manager.isDisplayed is static and stays set across scene loads, so the panel
        // shows once until the flag is cleared, as the test does by hand before its second half.
        Assert.True(Active("Menu/FirstRun"));
        Act("key Escape");
        Assert.False(Active("Menu/FirstRun"));
        Menu();
        Assert.False(Active("Menu/FirstRun"));

        LoadingGame_Manager.isDisplayed = false;
        Menu();
        Act("click Menu/FirstRun/Link");
        Assert.Contains("OpenURL https://example.com/more", Log);
        Assert.True(LoadingGame_Manager.isClicked);
        Assert.False(Active("Menu/FirstRun"));
    }

    [Fact]
    public void SdkObjectIsMadeOnceAndKeptAcrossScenes()
    {
        Menu();
        // Two menu loads and a Gameplay load must still find one WFSDKMgr object with AppInit, and
        // the single package-switch line shows it was set up only once.
        Assert.NotNull(GameObject.Find("WFSDKMgr").GetComponent<AppInit>());
        Assert.Contains("[SDK] package switch on", Log);
        Menu();
        Engine.Load("Gameplay");
        Assert.NotNull(GameObject.Find("WFSDKMgr").GetComponent<AppInit>());
        Assert.Single(Regex.Matches(Log, "package switch"));
    }

    [Fact]
    public void AdsFollowTheirSchedule()
    {
        Menu();
        // Waits add up: by 3.1 s a top banner is requested but no interstitial, by 60.2 s the
        // first interstitial, and by 240.2 s a second of each.
        Act("wait 3.1");
        Assert.Contains("[SDK] banner 1 TOP", Log);
        Assert.DoesNotContain("interstitial", Log);
        Act("wait 57.1");
        Assert.Contains("[SDK] interstitial 2 插屏_死亡", Log);
        Act("wait 180");
        Assert.Equal(2, Regex.Matches(Log, "banner 1").Count);
        Assert.Equal(2, Regex.Matches(Log, "interstitial 2").Count);
    }
}
