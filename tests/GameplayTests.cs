/*
 * Drives the game through the base class's helpers and checks the scene by object path. Level and
 * Stage place the game at a level or stage. Act runs scripted steps such as waits, clicks, item
 * uses, zone entries, holds and releases, and hits. Each stage test follows one objective: the
 * counted items bring up a pointer with an off-screen arrow, a hold on a hand button builds the
 * structure, and the stage number, saved flags and lighting move on. Timings are checked by
 * waiting just short of each delay and then just past it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
    /// <summary>
    /// Copies the indicator's targets at the moment of reading, so each check sees the arrows as
    /// they stand after the steps before it.
    /// </summary>
    static Transform[] Arrows { get { return Game.offScreenArrow.targets.ToArray(); } }

    [Fact]
    public void LevelOpensWithTheIntroThenTheHudAndObjectivePopups()
    {
        Level();
        // Right after loading, the start camera and AllObjectives[4] are shown, while the main
        // camera and the HUD stay hidden until the intro ends.
        Assert.True(Active("Game/StartCam") && Game.AllObjectives[4].activeSelf);
        Assert.False(Active("Game/MainCam") || Active("UI/Hud"));
        // The apple counter is expected as "0 /5", with the space, unlike the other three
        // counters.
        Assert.Equal(new[] { "0/3", "0/2", "0/19", "0 /5" }, new[] { "Planks", "FireGrass", "FencePlanks", "Apples" }.Select(c => TextOf("UI/Hud/Counters/" + c)));
        Assert.Equal("生命", TextOf("UI/Hud/UpperBar/Health/Title"));
        Assert.Equal("任务提示：收集3块木板3捆稻草建造小屋", TextOf("UI/Hud/UpperBar/Ammo/Text(Clone)"));
        Assert.Equal(new[] { "1", "1", "8/24", "5", "0" }, new[] { "Wave", "Targets", "Ammo", "HeadShot", "Time" }.Select(c => TextOf("UI/Hud/UpperBar/" + c + "/Text")));
        Assert.Equal(1f, Get("UI/Hud/UpperBar/Health/Bar").GetComponent<Image>().fillAmount);
        Assert.True(Get("UI/Hud/UpperBar/Stars/Star3").activeSelf);

        // The camera switch comes within 8 seconds, the HUD 3.5 seconds later and the objectives
        // panel 2 seconds after that.
        Act("wait 8");
        Assert.True(Active("Game/MainCam") && !Active("Game/StartCam"));
        Act("wait 3.5");
        Assert.True(Active("UI/Hud"));
        Act("wait 2");
        Assert.True(Active("UI/Hud/ObjectivesPanel"));
        Act("click UI/Hud/ObjectivesPanel/bg (4)/Resume");
        Assert.False(Active("UI/Hud/ObjectivesPanel"));
        // Within 2.6 seconds of closing the panel, AllObjectives[0] replaces AllObjectives[4], and
        // the panel opens again within another 5 seconds.
        Act("wait 2.6");
        Assert.True(Game.AllObjectives[0].activeSelf && !Game.AllObjectives[4].activeSelf);
        Act("wait 5");
        Assert.True(Active("UI/Hud/ObjectivesPanel"));
    }

    [Fact]
    public void HutIsBuiltFromItsItemsAndAFullHold()
    {
        Level(1, 15f);
        Act("click UI/Hud/ObjectivesPanel/bg (4)/Resume", "wait 8", "click UI/Hud/ObjectivesPanel/bg/Resume");
        Act("use World/HutItems/Plank1", "use World/HutItems/Plank2", "use World/HutItems/Plank3", "use World/HutItems/Grass1", "use World/HutItems/Grass2");
        Assert.Equal("3/3", TextOf("UI/Hud/Counters/Planks"));
        Assert.Equal("2/3", TextOf("UI/Hud/Counters/Grass"));
        // Three planks alone do not bring up the pointer; it also needs the third bundle of grass.
        Assert.False(Active("World/HutPointer"));
        Act("use World/HutItems/Grass3");
        Assert.True(Active("World/HutPointer"));
        Assert.Contains(Game.HutPointer.transform, Arrows);
        Assert.Equal("开始建造小屋", TextOf("UI/Hud/Message"));
        Act("wait 2");
        Assert.False(Active("UI/Hud/Message"));
        Act("enter World/HutPointer/Zone");
        Assert.True(Active("UI/Hud/HutHand"));
        Act("leave World/HutPointer/Zone");
        Assert.False(Active("UI/Hud/HutHand"));
        Act("enter World/HutPointer/Zone", "down UI/Hud/HutHand");
        Assert.True(Active("UI/Hud/UpperBar/Loading") && Game.HutAnimation.activeSelf);
        // Holding for 2 seconds and then releasing cancels the build: the bar and the animation go
        // and no hut appears. A fresh 3-second hold completes it, so the build needs more than 2
        // and at most 3 seconds of unbroken hold.
        Act("wait 2", "up UI/Hud/HutHand", "wait 2");
        Assert.False(Active("UI/Hud/UpperBar/Loading") || Game.HutAnimation.activeSelf || Active("World/Hut"));
        Act("down UI/Hud/HutHand", "wait 3");
        Assert.True(Active("World/Hut") && Active("World/FireItems") && Game.AllObjectives[1].activeSelf);
        Assert.False(Active("UI/Hud/HutHand") || Active("World/HutPointer") || Active("World/HutItems"));
        // Finishing the hut moves the stage from 1 to 2, saves the hut flag and removes the
        // pointer's arrow. The objectives panel stays shut at first and reopens within 5.5
        // seconds.
        Assert.Equal(2, Game.NowLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("HutObjectives"));
        Assert.DoesNotContain(Game.HutPointer.transform, Arrows);
        Assert.False(Active("UI/Hud/ObjectivesPanel"));
        Act("wait 5.5");
        Assert.True(Active("UI/Hud/ObjectivesPanel"));
    }

    [Fact]
    public void FireIsMadeFromTwoLeavesAndItsPointer()
    {
        Stage(2);
        // A white _SkyTint gives the light fade a tint to write, which the test then reads back.
        RenderSettings.skybox = new Material("SkyWithSkyTint");
        RenderSettings.skybox.SetColor("_SkyTint", new Color(1f, 1f, 1f));
        Act("use World/FireItems/Leaves1");
        Assert.False(Active("World/FirePointer"));
        Act("use World/FireItems/Leaves2");
        Assert.Equal("2/2", TextOf("UI/Hud/Counters/FireGrass"));
        Assert.Equal("开始生火", TextOf("UI/Hud/Message"));
        Assert.True(Active("World/FirePointer") && Active("World/Fence"));
        Assert.Contains(Game.FireGrassPointer.transform, Arrows);
        Act("wait 1.2");
        // Within 1.2 seconds, the light and the sky tint reach color set 4.
        Assert.Equal(LightsPerLevel.instanceOfLight._colors[4].DirectionalLightColor, LightsPerLevel.instanceOfLight.LightInEnv.color);
        Assert.Equal(LightsPerLevel.instanceOfLight._colors[4].skyboxer, RenderSettings.skybox.GetColor("_SkyTint"));
        // Using the pointer sets stage 3 and night: the night sound and the sea material, the
        // fence items and the yeti, and a light intensity of 3.
        Act("use World/FirePointer");
        Assert.Equal(1, PlayerPrefs.GetInt("FireObjectives"));
        Assert.Equal(3, Game.NowLevel);
        Assert.True(Active("Sound/NightSound") && Active("World/FenceItems") && Active("World/Yeti") && Game.FireNearHut.activeSelf);
        Assert.False(Active("Sound/DaySound"));
        Assert.Same(soundManager.SoundInstance.NighMaterial, Get("Sound/Sea").GetComponent<MeshRenderer>().material);
        Assert.Equal(3f, LightsPerLevel.instanceOfLight.LightInEnv.intensity);
    }

    [Fact]
    public void FenceIsBuiltPartByPartThenTheNightEnds()
    {
        Stage(3);
        // Plank i raises the counter to i/19 and reveals fence part i, which keeps an arrow until
        // it is built.
        for (int i = 1; i <= 19; i++)
        {
            string part = "World/FencePointer/Part" + i;
            Act("use World/FenceItems/Plank" + i);
            Assert.Equal(i + "/19", TextOf("UI/Hud/Counters/FencePlanks"));
            Assert.True(Active(part));
            Assert.Contains(Get(part).transform, Arrows);
            Act("enter " + part + "/Zone", "down UI/Hud/FenceHand");
            Assert.True(Active("UI/Hud/UpperBar/FenceLoading") && GameObject.Find("FenceAnimated(Clone)"));
            // Only the first part also checks a cancelled hold: releasing after 1 second removes
            // the animated clone and leaves FenceParts[17] hidden, and then a new hold begins.
            if (i == 1)
            {
                Act("wait 1", "up UI/Hud/FenceHand");
                Assert.Null(GameObject.Find("FenceAnimated(Clone)"));
                Assert.False(Game.FenceParts[17].activeSelf);
                Act("down UI/Hud/FenceHand");
            }
            // Two seconds of hold finish the part, which hides both the part's pointer and the
            // hand button.
            Act("wait 2");
            Assert.False(Active(part) || Active("UI/Hud/FenceHand"));
        }
        Assert.True(Game.FenceParts.All(p => p.activeSelf));
        Assert.Equal(4, Game.NowLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("BoundryObjectives"));
        Assert.True(Active("World/RaftItems") && Active("World/BridgeItems") && Game.Axe.activeSelf && Game.Protines.activeSelf && Active("UI/Fader"));
        // The yeti leaves within 10.5 seconds of the last part, and the intensity is back to 1
        // after 5.1 seconds more.
        Act("wait 10.5");
        Assert.False(Active("World/Yeti"));
        Act("wait 5.1");
        Assert.Equal(1f, LightsPerLevel.instanceOfLight.LightInEnv.intensity);
    }

    [Fact]
    public void RaftIsBuiltFromAllItsItemsAndItsEscapeCompletesTheLevel()
    {
        Stage(4);
        // There are seven item groups holding 24 items in all. The pointer is checked as hidden
        // before each group, so it appears only once every group is full.
        var counts = new[] { ("Plank", "RaftPlanks", 3), ("Cloth", "Cloth", 4), ("Rope", "Rope", 4), ("Apple", "Apples", 5), ("Coconut", "Coconuts", 3), ("Bottle", "Bottles", 2), ("Chicken", "Chickens", 3) };
        foreach (var (item, counter, count) in counts)
        {
            Assert.False(Active("World/RaftPointer"));
            for (int i = 1; i <= count; i++) Act("use World/RaftItems/" + item + i);
            Assert.Equal(count + "/" + count, TextOf("UI/Hud/Counters/" + counter));
        }
        Assert.True(Active("World/RaftPointer"));
        Assert.Contains(Game._RaftPointer.transform, Arrows);
        Act("enter World/RaftPointer/Zone", "down UI/Hud/RaftHand");
        Assert.True(Active("UI/Hud/UpperBar/RaftLoading") && Game.RaftAnimated.activeSelf && Game.RaftPartbyPart.activeSelf);
        // A 1-second hold that is released builds nothing. A 3-second hold builds the raft, and
        // the level-complete screen follows 10 seconds later.
        Act("wait 1", "up UI/Hud/RaftHand", "wait 3");
        Assert.False(Active("UI/Hud/UpperBar/RaftLoading") || Game.RaftAnimated.activeSelf || Active("World/Raft"));
        Act("down UI/Hud/RaftHand", "wait 3");
        Assert.True(Active("World/Raft"));
        Assert.False(Active("UI/Hud/RaftHand") || Game.RaftPartbyPart.activeSelf);
        Assert.DoesNotContain(Game._RaftPointer.transform, Arrows);
        Act("wait 10");
        Assert.True(Active("UI/Hud/LevelComplete"));
    }

    [Fact]
    public void LevelCompleteRewardsAndSavesTheResultThenGoesOn()
    {
        Level(1, 14f);
        Act("click UI/LevelStartDialog/StartLevels", "wait 5");
        // Headshots and friendly kills are set directly, so the cash of 340, the headshot value of
        // 2 and the three stars follow from these values and the 5 seconds played.
        var level = UIController.Instence._levelController;
        level.levelsHeadshot = 2;
        level.levelsFriendly = 1;
        UIController.Instence.LevelComplete();
        Assert.True(Active("UI/Hud/LevelComplete"));
        Assert.Equal("340", TextOf("UI/Hud/LevelComplete/BackGround/CashValue"));
        Assert.Equal(340, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("5 sec", TextOf("UI/Hud/LevelComplete/BackGround/TimeValue"));
        Assert.Equal("2", TextOf("UI/Hud/LevelComplete/BackGround/HeadshotValue"));
        Assert.True(Active("UI/Hud/LevelComplete/BackGround/Star3"));
        Assert.Equal(PrefsManager.completed, PrefsManager.getCurrentLevelStatus(1));
        Assert.Equal(5, PrefsManager.getLevelBestTime(1));
        Assert.Equal(3, PrefsManager.getLevelsStars(1));
        // Levels 2, 3 and 4 are each unlocked and selected in turn, played for 14 seconds, then
        // completed before the next click.
        foreach (int next in new[] { 2, 3, 4 })
        {
            Act("click UI/Hud/LevelComplete/BackGround/NextLevel");
            Assert.Equal(PrefsManager.unLocked, PrefsManager.getCurrentLevelStatus(next));
            Assert.Equal(next, PrefsManager.getCurrentLevel());
            Act("wait 14");
            UIController.Instence.LevelComplete();
        }
        // The controller is read again rather than reused. It now holds levels[2], whose clock
        // reads 399 one second after the start.
        level = UIController.Instence._levelController;
        Assert.Same(level.levels[2], level.currentLevel);
        Assert.Equal("10", TextOf("UI/Hud/UpperBar/HeadShot/Text"));
        Act("click UI/LevelStartDialog/StartLevels", "wait 1");
        Assert.Equal("399", TextOf("UI/Hud/UpperBar/Time/Text"));
    }

    [Fact]
    public void BridgeNeedsFivePlanksAndItsTriggersWarn()
    {
        Stage(3);
        // At stage 3, the bridge trigger only warns the player. At stage 4, that trigger is gone
        // and planks can be collected.
        Act("enter World/BridgeHurdle/Bridge");
        Assert.Equal("你还不能过桥", TextOf("UI/Hud/bridgecantcross/bg (4)/Title (1)"));
        Act("click UI/Hud/bridgecantcross/bg (4)/Resume");
        Assert.False(Active("UI/Hud/bridgecantcross"));
        Stage(4);
        Assert.False(Active("World/BridgeHurdle/Bridge"));
        // Four planks leave the pointer hidden. The fifth shows it, and using the pointer
        // completes the bridge and saves the Bridge flag.
        for (int i = 1; i <= 4; i++) Act("use World/BridgeItems/Plank" + i);
        Assert.False(Active("World/BridgePointer"));
        Act("use World/BridgeItems/Plank5");
        Assert.True(Active("World/BridgePointer"));
        Act("use World/BridgePointer");
        Assert.True(Game.bridgeComplete.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Bridge"));
        foreach (var (zone, warning) in new[] { ("CrossBridge", "Find Planks"), ("AxeZone", "Find Axe") })
        {
            Act("enter World/" + zone);
            Assert.True(Active("UI/Hud/" + warning));
            Act("click UI/Hud/" + warning + "/bg (4)/Resume");
            Assert.False(Active("UI/Hud/" + warning));
        }
    }

    [Fact]
    public void FenceDoorAnimatesForLessThanASecondAtEachUse()
    {
        Stage(3);
        // The gate is logged at 0, 0.9 and 1 second after a use, then 1 second after a second use.
        // The expected playing, playing, stopped, stopped shows that the animation outlasts 0.9
        // seconds and ends by 1 second.
        Act("use World/Fence/Door", "show World/Fence/Door/Gate", "wait 0.9", "show World/Fence/Door/Gate", "wait 0.1", "show World/Fence/Door/Gate");
        Act("use World/Fence/Door", "wait 1", "show World/Fence/Door/Gate");
        Assert.Contains("animator playing\nWorld/Fence/Door/Gate: active animator playing\nWorld/Fence/Door/Gate: active animator stopped\nWorld/Fence/Door/Gate: active animator stopped", Log.Replace("\r", ""));
        Assert.True(Active("World/Fence/Door"));
    }

    [Fact]
    public void HintOutlinesTheStageObjectsFor40Seconds()
    {
        Level(1, 14f);
        var plank = Get("World/HutItems/Plank1").GetComponent<MeshRenderer>();
        // The hint outlines the stage items, shows the sparkles and hides the button. After 40
        // seconds all of these return to how they were, and the count reads 2.
        Act("click UI/Hud/HintButton");
        Assert.Equal("ItemOutlined", plank.material.name);
        Assert.True(Active("World/Sparkles/Task0"));
        Assert.False(Active("UI/Hud/HintButton"));
        Act("wait 40");
        Assert.Equal("Item", plank.material.name);
        Assert.False(Active("World/Sparkles/Task0"));
        Assert.True(Active("UI/Hud/HintButton"));
        Assert.Equal("2", TextOf("UI/Hud/HintButton/Count"));
    }

    [Fact]
    public void LightsFadeToEachStageAndFollowTheBrightnessSlider()
    {
        Level();
        var lights = LightsPerLevel.instanceOfLight;
        // Stage 1 fades toward color set 2: the sky color is not there at 0.5 seconds but is there
        // by 1.1.
        var start = lights._colors[2];
        Assert.Equal(1f, lights.LightInEnv.intensity);
        Assert.Equal(1f, Get("UI/Hud/PauseMenuNew/bg/Image/Slider").GetComponent<Slider>().value);
        Act("wait 0.5");
        Assert.NotEqual(start.SkyColor, RenderSettings.ambientSkyColor);
        Act("wait 0.6");
        Assert.Equal(start.SkyColor, RenderSettings.ambientSkyColor);
        Assert.Equal(start.skyboxer, RenderSettings.skybox.GetColor("_Tint"));
        // Setting the slider to 0.7 saves Brightness and sets the light intensity to the same
        // value.
        Act("wait 13", "click UI/Hud/Pause", "slide UI/Hud/PauseMenuNew/bg/Image/Slider 0.7");
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("Brightness"));
        Assert.Equal(0.7f, lights.LightInEnv.intensity);
        lights.ResetBrightness(2);
        Assert.Equal(2f, Get("UI/Hud/PauseMenuNew/bg/Image/Slider").GetComponent<Slider>().value);
        Assert.True(RenderSettings.fog);

        // At stage 3 it is night: fog is off, the light uses color set 0 and the night sound
        // plays.
        Stage(3);
        Assert.False(RenderSettings.fog);
        lights = LightsPerLevel.instanceOfLight;
        Assert.Equal(lights._colors[0].DirectionalLightColor, lights.LightInEnv.color);
        Assert.True(Active("Sound/NightSound"));
    }

    [Fact]
    public void PauseStopsTimeAndObjectivesShowAnAd()
    {
        Stage(2);
        Act("click UI/Hud/Pause");
        Assert.True(Active("UI/Hud/PauseMenuNew"));
        Assert.Equal(0f, Time.timeScale);
        Act("click UI/Hud/PauseMenuNew/bg/Image/Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("UI/Hud/PauseMenuNew"));
        Act("click UI/Hud/Objectives");
        Assert.True(Active("UI/Hud/ObjectivesPanel"));
        // About 0.3 seconds after the panel opens, it asks for an interstitial at ad point 2.
        Act("wait 0.3");
        Assert.Contains("[SDK] interstitial 2 任务目标", Log);
        Act("click UI/Hud/ObjectivesPanel/bg (1)/Resume");
        Assert.False(Active("UI/Hud/ObjectivesPanel"));
    }

    [Fact]
    public void LevelStartRunsTheClockAsTheLevelModeSays()
    {
        Level(2);
        var level = UIController.Instence._levelController;
        // levels is indexed from zero, and the clock counts down: 597 after 3 seconds.
        Assert.Same(level.levels[1], level.currentLevel);
        Act("click UI/LevelStartDialog/StartLevels");
        Assert.False(Active("UI/LevelStartDialog"));
        Act("wait 3");
        Assert.Equal("597", TextOf("UI/Hud/UpperBar/Time/Text"));
        UIController.Instence.showStartLevel("找到斧头");
        Assert.Equal("找到斧头", TextOf("UI/LevelStartDialog/Message"));
    }

    [Fact]
    public void DrowningEndsTheGameAndAVideoRevivesIt()
    {
        Level(2, 14f);
        // Entering deep water shows the death object, then game over 2 seconds later, then an ad
        // request 0.3 seconds after that.
        Act("click UI/LevelStartDialog/StartLevels", "wait 10", "enter World/DeepWater");
        Assert.True(Active("World/Death"));
        Act("wait 2");
        Assert.True(Active("UI/Hud/GameOver"));
        Assert.Equal("你不会游泳,淹死了", TextOf("UI/Hud/GameOver/BackGround/Message"));
        Act("wait 0.3");
        Assert.Contains("[SDK] interstitial 2 插屏_死亡", Log);
        var level = UIController.Instence._levelController;
        level.levelsStar = 0;
        // The revive raises levelsStar from 0 to 1 and records 12 seconds used, which is the 10
        // played plus the 2 before game over.
        UIController.Instence.OnVideoComplete();
        Assert.False(Active("UI/Hud/GameOver"));
        Assert.Equal(1, level.levelsStar);
        Assert.Equal(12, UIController.Instence.timeUsedBeforeVideo);
        Act("wait 2");
        // Two seconds later levelsTime is 598, and one second after that the time scale is 0.
        Assert.Equal(598, level.levelsTime);
        Act("wait 1");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void FirstHurtWithoutTheGunPointsAtIt()
    {
        Level(1, 14f);
        Act("hit Player 30");
        // A health bar of 0.7 after 30 damage fits a full health of 100. The gun hint appears and
        // the shotgun gets an arrow.
        Assert.Equal(0.7f, Get("UI/Hud/UpperBar/Health/Bar").GetComponent<Image>().fillAmount, 3);
        Assert.True(Active("UI/Hud/UpperBar/pickupGunText"));
        Assert.Equal("拾取枪支", TextOf("UI/Hud/UpperBar/pickupGunText"));
        Assert.Contains(Game.shotgun.transform, Arrows);
        Act("wait 5");
        // After 5 seconds the hint's Text component is gone, and RemoveIndicatorOfGun clears the
        // only arrow.
        Assert.Null(Get("UI/Hud/UpperBar/pickupGunText").GetComponent<Text>());
        Game.RemoveIndicatorOfGun();
        Assert.Empty(Arrows);
    }

    [Fact]
    public void YetiHitShowsItsHealthFacingThePlayer()
    {
        Stage(3);
        Act("hit World/Yeti 200");
        Assert.True(Active("World/Yeti/Health/Panel"));
        // A bar of 0.8 after 200 damage fits a full health of 1000. The display faces along
        // negative x and hides again within 5.1 seconds.
        Assert.Equal(0.8f, Get("World/Yeti/Health/Panel/Bar").GetComponent<Image>().fillAmount, 3);
        Vector3 facing = Get("World/Yeti/Health").transform.forward;
        Assert.Equal(-1f, facing.x, 3);
        Act("wait 5.1");
        Assert.False(Active("World/Yeti/Health/Panel"));
    }

    [Fact]
    public void HangingBoxDropsAfter50DamageAndIsReplacedOnTheGround()
    {
        Level();
        // After 20 damage the box cannot fall, and the refusal is logged. After 30 more, 50 in
        // all, the rope is destroyed, and the falling box is replaced by NewBox.
        Act("hit World/HangingRope 20", "fall World/HangingBox");
        Assert.True(Active("World/HangingRope") && Active("World/HangingBox"));
        Assert.Contains("can't fall World/HangingBox", Log);
        Act("hit World/HangingRope 30");
        Assert.Null(Program.Find("World/HangingRope"));
        Act("fall World/HangingBox");
        Assert.True(Active("World/NewBox"));
        Assert.Null(Program.Find("World/HangingBox"));
    }

    [Fact]
    public void SplashHelicopterFireAndFaderRunTheirCourse()
    {
        Level();
        Act("enter World/Water");
        Assert.True(Active("World/Water/Splash"));
        // Leaving DeepWater without having entered it must not log an error.
        Act("leave World/Water", "leave World/DeepWater");
        Assert.False(Active("World/Water/Splash"));
        Assert.DoesNotContain("Error", Log);
        Assert.True(Active("World/Helicopter/Fire"));
        var fire = Get("World/Helicopter/fire").GetComponent<ParticleSystem>();
        // The fire still plays at 30 seconds and has stopped by 30.6.
        Act("wait 30");
        Assert.True(fire.isPlaying);
        Act("wait 0.6");
        Assert.False(fire.isPlaying);
        Game.faderobject.SetActive(true);
        var fader = Get("UI/Fader").GetComponent<Animator>();
        // The fader's animator is off by 1.1 seconds, back on by 4.6, and the fader is destroyed
        // by 9.6.
        Act("wait 1.1");
        Assert.False(fader.enabled);
        Act("wait 3.5");
        Assert.True(fader.enabled);
        Act("wait 5");
        Assert.Null(Program.Find("UI/Fader"));
        Engine.Load("Gameplay");
        Engine.Frame();
        // After a second load of Gameplay and one frame, the helicopter fire stays off.
        Assert.False(Active("World/Helicopter/Fire"));
    }

    [Fact]
    public void WeaponButtonsFollowTheWeaponCount()
    {
        Level(1, 14f);
        // A count of 1 shows only the other-weapons button, 2 adds the switch button, and 0 hides
        // both.
        foreach (var (count, others, both) in new[] { (1, true, false), (2, true, true), (0, false, false) })
        {
            Game.weaponCounter = count;
            Game.enableBtn();
            Assert.Equal(others, Active("UI/Hud/OtherWeapons"));
            Assert.Equal(both, Active("UI/Hud/SwitchWeapon"));
        }
    }

    [Fact]
    public void GiftPackAdClickedGivesTheStageMaterials()
    {
        Level(1, 14f);
        Act("click UI/Hud/UpperBar/Ammo/物资礼包");
        Assert.Contains("[SDK] toast 点击获取免费物资!", Log);
        Assert.Contains("[SDK] interstitial 2 物资礼包", Log);
        // Clicking the gift pack's ad fills both planks and grass to 3/3.
        Act("ad click");
        Assert.Equal("3/3", TextOf("UI/Hud/Counters/Planks"));
        Assert.Equal("3/3", TextOf("UI/Hud/Counters/Grass"));
        // A clicked objectives ad adds nothing. A clicked online-pack ad adds 6 planks, taking 3/3
        // to 9/3, and a closed one adds none.
        Act("click UI/Hud/Objectives", "wait 0.3", "ad click");
        Assert.Equal("3/3", TextOf("UI/Hud/Counters/Planks"));
        Act("click UI/Hud/UpperBar/Ammo/在线礼包", "ad click");
        Assert.Equal("9/3", TextOf("UI/Hud/Counters/Planks"));
        Act("click UI/Hud/UpperBar/Ammo/在线礼包", "ad close");
        Assert.Equal("9/3", TextOf("UI/Hud/Counters/Planks"));
        Assert.False(WFSDKMgr.Instance.IshavePackReward);
    }

    [Fact]
    public void GetPrantLogsTheObjectAndItsParents()
    {
        Level();
        Object.FindObjectOfType<AppInit>().GetPrant(Get("UI/Hud/UpperBar/Ammo/Text").transform);
        // The log lists the object and then its parents upward. The match begins after the first
        // [SDK] prefix.
        Assert.Contains("GetClickObJect---88888888----Text\n[SDK] GetClickObJect---88888888----Ammo\n[SDK] GetClickObJect---88888888----UpperBar", Log.Replace("\r", ""));
    }
}
