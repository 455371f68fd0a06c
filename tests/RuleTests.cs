/*
 * Checks gameplay rules by opening Gameplay either through the menu with Level or straight from
 * saved prefs with Stage. Members of GameStateManager, UIController, HintScript and
 * LevelsController are then called directly or reached through scripted clicks, zone entries and
 * waits. Assertions read HUD texts, active objects, materials, prefs and static flags. Each stage
 * past the first marks one more of hut, fire and fence as done.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
    [Fact]
    public void GiftMaterialsFitTheStageAndShowOnTheCounters()
    {
        // Each row gives the stage, whether the larger gift is granted, the counter to read and
        // its expected text. At stage 1 the plain gift fills Planks to 3/3, and the larger one
        // reaches 6/3, past the goal. Spacing such as "0 /3" differs between counters and must
        // match exactly.
        var granted = new[]
        {
            (1, false, "Planks", "3/3"), (1, false, "RaftPlanks", "0 /3"), (2, false, "FireGrass", "2/2"), (2, false, "RaftPlanks", "0 /3"),
            (3, false, "FencePlanks", "6/19"), (3, false, "RaftPlanks", "0 /3"), (4, false, "RaftPlanks", "2 /3"), (4, false, "FencePlanks", "0/19"),
            (1, true, "Planks", "6/3"), (2, true, "FireGrass", "2/2"), (3, true, "FencePlanks", "6/19"), (4, true, "Chickens", "2 /3"), (4, true, "Grass", "3/3"),
        };
        foreach (var (stage, more, counter, shown) in granted)
        {
            // Stage reloads Gameplay for every row, so gifts never add up across rows.
            Stage(stage);
            if (more) Game.AddLineMoreMaterial();
            else Game.AddLineMaterial();
            Assert.Equal(shown, TextOf("UI/Hud/Counters/" + counter));
        }
    }

    [Fact]
    public void SavedStageIsRestoredWhenGameplayLoadsAgain()
    {
        Stage(2);
        // At stage 2 the hut stands, its items are gone, the main camera replaces the intro one,
        // and only the second objective (index 1) is active.
        Assert.True(Active("World/Hut") && Active("World/FireItems") && Active("Game/MainCam") && Game.AllObjectives[1].activeSelf);
        Assert.False(Active("World/HutItems") || Active("Game/StartCam") || Game.AllObjectives[0].activeSelf);
        Assert.Equal("任务提示：收集2捆稻草烧火", TextOf("UI/Hud/UpperBar/Ammo/Text(Clone)"));
        // The scene light takes the directional colour of entry 3 of the light table.
        Assert.Equal(LightsPerLevel.instanceOfLight._colors[3].DirectionalLightColor, LightsPerLevel.instanceOfLight.LightInEnv.color);

        // Set before loading stage 4, these prefs leave the bridge built and remove the yeti, the
        // bridge hurdle and the shotgun pickup.
        PlayerPrefs.SetInt("Bridge", 1);
        PlayerPrefs.SetInt("Shotgun", 1);
        Stage(4);
        Assert.True(Game.FenceParts.All(p => p.activeSelf) && Active("World/Fence") && Active("World/RaftItems") && Active("World/BridgeItems"));
        Assert.True(Game.Axe.activeSelf && Game.Protines.activeSelf && Game.bridgeComplete.activeSelf && Game.AllObjectives[3].activeSelf);
        Assert.False(Active("World/Yeti") || Active("World/BridgeHurdle") || Active("World/FenceItems") || Active("World/Shotgun"));
        Assert.True(Active("Sound/DaySound"));
        Assert.Equal(1f, LightsPerLevel.instanceOfLight.LightInEnv.intensity);
        Assert.Equal("任务提示：收集造筏所需的物品", TextOf("UI/Hud/UpperBar/Ammo/Text(Clone)"));
    }

    [Fact]
    public void UsingTheHutPointerBuildsTheHutAtOnce()
    {
        // The 14 s wait covers the 12.5 s intro before the HUD shows.
        Level(1, 14f);
        foreach (string item in new[] { "Plank1", "Plank2", "Plank3", "Grass1", "Grass2", "Grass3" }) Act("use World/HutItems/" + item);
        // With the six items collected, using the pointer builds the hut, moves NowLevel to 2 and
        // destroys the pointer object.
        Act("use World/HutPointer");
        Assert.True(Active("World/Hut"));
        Assert.Equal(2, Game.NowLevel);
        Assert.Null(Program.Find("World/HutPointer"));
    }

    [Fact]
    public void CrossBridgeWarnsOncePerInstallAndTheAxeOncePerLevelStart()
    {
        Stage(4);
        foreach (var (zone, warning) in new[] { ("CrossBridge", "Find Planks"), ("AxeZone", "Find Axe") })
        {
            // Entering a zone shows its warning; after Resume closes it, entering again does not
            // reopen it.
            Act("enter World/" + zone, "click UI/Hud/" + warning + "/bg (4)/Resume", "enter World/" + zone);
            Assert.False(Active("UI/Hud/" + warning));
        }
        // After a reload the bridge warning stays silent while the axe warning shows again, so
        // only the bridge's once-only state outlives the scene load.
        Stage(4);
        Act("enter World/CrossBridge", "enter World/AxeZone");
        Assert.False(Active("UI/Hud/Find Planks"));
        Assert.True(Active("UI/Hud/Find Axe"));
    }

    [Fact]
    public void HintsEndOnTheSecondPressAndRunOutIntoTheInAppDialog()
    {
        Level(1, 14f);
        var hints = Object.FindObjectOfType<HintScript>();
        var plank = Get("World/HutItems/Plank1").GetComponent<MeshRenderer>();
        // One press spends a hint and leaves 2; calling HintEnabler again ends the highlight and
        // restores the plain material.
        Act("click UI/Hud/HintButton");
        hints.HintEnabler();
        Assert.Equal("Item", plank.material.name);
        Assert.True(Active("UI/Hud/HintButton"));
        Assert.Equal(2, hints.Hints);

        // With no hints left each press opens the in-app dialog, and each of its three buttons
        // closes it without granting hints.
        hints.Hints = 0;
        foreach (string close in new[] { "Resume", "Unlimited", "Special Pack" })
        {
            Act("click UI/Hud/HintButton");
            Assert.True(Active("UI/Hud/InAppEtc") && Active("UI/Hud/HintButton"));
            Act("click UI/Hud/InAppEtc/" + close);
            Assert.False(Active("UI/Hud/InAppEtc"));
        }
        Assert.Equal("Item", plank.material.name);
        Assert.Equal(0, hints.Hints);
        // The UnlimitedHints pref lets the button highlight even at zero hints.
        PlayerPrefs.SetInt("UnlimitedHints", 1);
        Act("click UI/Hud/HintButton");
        Assert.Equal("ItemOutlined", plank.material.name);
    }

    [Fact]
    public void GiftPacksNeedTheSdkSwitch()
    {
        // With packageSwitch off before the level, the gift-pack object is never created.
        WFSDKMgr.Instance.packageSwitch = false;
        Level();
        Assert.Null(Program.Find("UI/Hud/UpperBar/Ammo/在线礼包"));
        Assert.Contains("[SDK] package switch off", Log);
    }

    [Fact]
    public void BestTimeAndStarsAreKeptOnlyWhenBetter()
    {
        Level();
        var level = UIController.Instence._levelController;
        // A run of 5 s does not replace the saved best of 4, and 2 stars neither lower the saved 3
        // nor light Star3; a later 3 s run does replace the best time.
        PrefsManager.setLevelBestTime(1, 4);
        level.levelsTime = 5;
        level.levelsStar = 2;
        PrefsManager.setLevelsStars(1, 3);
        UIController.Instence.LevelComplete();
        Assert.Equal(4, PrefsManager.getLevelBestTime(1));
        Assert.Equal(3, PrefsManager.getLevelsStars(1));
        Assert.False(Get("UI/Hud/LevelComplete/BackGround/Star3").activeSelf);
        level.levelsTime = 3;
        UIController.Instence.LevelComplete();
        Assert.Equal(3, PrefsManager.getLevelBestTime(1));
    }

    [Fact]
    public void CountdownReachingZeroEndsTheLevelAndStopsTheClock()
    {
        Level(2, 14f);
        var level = UIController.Instence._levelController;
        // Level time cut to 3 s runs out after starting. The clock then holds at 0 during game
        // over. OnVideoComplete records 3 s used and restarts the countdown, which reads 2 a
        // second later.
        level.currentLevel.levelTime = 3;
        Act("click UI/LevelStartDialog/StartLevels", "wait 3");
        Assert.True(LevelsController.isGameOver);
        Assert.Equal("时间到了", TextOf("UI/Hud/GameOver/BackGround/Message"));
        Act("wait 1");
        Assert.Equal(0, level.levelsTime);
        UIController.Instence.OnVideoComplete();
        Assert.False(LevelsController.isGameOver);
        Assert.Equal(3, UIController.Instence.timeUsedBeforeVideo);
        Act("wait 1");
        Assert.Equal(2, level.levelsTime);
    }

    [Fact]
    public void LevelDialogsReplayGoHomeOrCloseForMoreGames()
    {
        Level(1, 14f);
        var ui = UIController.Instence;
        // MoreGames hides the level-complete dialog. Replay reloads Gameplay with a new
        // UIController instance. Home from the pause menu returns to Main with the time scale back
        // at 1.
        ui.LevelComplete();
        ui.MoreGames();
        Assert.False(Active("UI/Hud/LevelComplete"));
        ui.LevelComplete();
        Act("click UI/Hud/LevelComplete/BackGround/Replay", "wait 0.1");
        Assert.Equal("Gameplay", Engine.scene);
        Assert.NotSame(ui, UIController.Instence);
        Act("wait 14", "click UI/Hud/Pause", "click UI/Hud/PauseMenuNew/bg/Image/Home (1)", "wait 0.1");
        Assert.Equal("Main", Engine.scene);
        Assert.Equal(1f, Time.timeScale);
    }
}
