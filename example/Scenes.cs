// The host's part: builds the "Main" and "Gameplay" scenes as the editor would have wired them, with
// the game's scripts on the objects that they look up or are handed. Art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Kind = InteractPickup.ItemType;

// The scene's hold button: the engine's pointer down and up on a UI object.
public class HoldButton : MonoBehaviour
{
    /// <summary>
    /// Program.Use invokes down for the down action and up for the up action. Scenes.Hold adds each
    /// hand's press and release listeners to these.
    /// </summary>
    public UnityEvent down = new UnityEvent();
    public UnityEvent up = new UnityEvent();
}

public static class Scenes
{
    /// <summary>
    /// Maps each root name to the object built for it. It is cleared at the start of each build, so
    /// At makes fresh roots for the new scene instead of reusing ones from the scene before.
    /// </summary>
    static readonly Dictionary<string, GameObject> roots = new Dictionary<string, GameObject>();

    public static void Register()
    {
        // These names are the ones Engine.Load takes, as in Program.Main's Load("Main").
        Engine.RegisterScene("Main", BuildMain);
        Engine.RegisterScene("Gameplay", BuildGameplay);
    }

    public static void BuildMain()
    {
        roots.Clear();
        var menu = Add<MainMenuButton>("Menu");
        menu.gameObject.AddComponent<AudioSource>();
        menu.Click = new AudioClip { name = "Click" };
        // The main panel stays active. Most popups below are built hidden, and the menu's buttons
        // open them.
        GameObject panel = menu.ManuPanel = At("Menu/MainMenu/GameObject");
        menu.popupFreeCash = At("Menu/MainMenu/popupFreeCash");
        menu.removeprogress = Hidden("Menu/MainMenu/reset");
        GameObject levels = Hidden("Menu/LevelsSelection (1)");
        menu.loading = Hidden("Menu/Loading");
        menu.popupMoreGame = Hidden("Menu/MoreGames");
        menu.popupPrivcyPolicy = Hidden("Menu/PrivacyPolicy");
        menu.popupFacebook = Hidden("Menu/Facebook");
        menu.removsAds = Hidden("Menu/RemoveAds");
        menu.popupExit = Hidden("Menu/Exit");

        const string buttons = "Menu/MainMenu/GameObject/ButtonPanel/";
        Btn(buttons + "btnPrivacyPolicy", menu.OnClickPrivcyPolicy);
        Btn(buttons + "btnMoreGame", menu.OnClickMoreGames);
        Btn(buttons + "btnRemoveAdd", menu.OnClickremoveAds);
        // Play swaps the panels directly through Show: the level list becomes active and the main
        // panel inactive.
        menu.playbtn = Btn(buttons + "btnPlay", () => Show(levels, panel)).gameObject;
        menu.continuebtn = Btn(buttons + "btnContinue", menu.DirectGo).gameObject;
        menu.newplaybtn = Btn(buttons + "btnNewGame", menu.ResrtAllLevels).gameObject;
        // All three play buttons start inactive. Nothing in this builder turns them back on.
        menu.playbtn.SetActive(false);
        menu.continuebtn.SetActive(false);
        menu.newplaybtn.SetActive(false);
        Btn(buttons + "btnFacebook", menu.OnclickFacebook);
        Btn(buttons + "btnFreeCash", menu.OnClickbtnFreeCash);
        Btn(buttons + "btnRateUs", menu.OnClickRateus);
        Btn(buttons + "btnExit", () => Show(menu.popupExit, panel));

        var freeCash = Add<FreeCash>("Menu/MainMenu/popupFreeCash");
        // Fill runs after the explicit assignments, so it only adds blank objects for the fields
        // still left empty.
        Fill(freeCash);
        Btn("Menu/MainMenu/popupFreeCash/btnViewAdd", freeCash.btnViewAdd);
        // Closing the popup also turns the main panel back on, after the popup's own close
        // handler.
        Btn("Menu/MainMenu/popupFreeCash/btnClose", () => { freeCash.btnClosePopup(); panel.SetActive(true); });

        // Each label is created with empty text, leaving the script free to write its own strings
        // into it.
        foreach (string label in new[] { "bg (1)/bg/discription", "bg (1)/bg/Heading", "bg (1)/bg/btnYes/Text", "bg (1)/bg/btnNo/Text" })
            Label("Menu/MainMenu/reset/" + label);
        Btn("Menu/MainMenu/reset/bg (1)/bg/btnYes", () => menu.NewGameOnClickPlay(1));
        Btn("Menu/MainMenu/reset/bg (1)/bg/btnNo", menu.NoResrtAllLevels);

        foreach (string label in new[] { "Heading", "Back/Text", "btnEasy/Easy", "btnMedum/Easy", "Hard/Easy" })
            Label("Menu/LevelsSelection (1)/" + label);
        Btn("Menu/LevelsSelection (1)/Back", () => Show(panel, levels));
        Btn("Menu/LevelsSelection (1)/btnEasy", () => menu.OnClickPlay(1));
        Btn("Menu/LevelsSelection (1)/btnMedum", () => menu.OnClickPlay(2));
        Btn("Menu/LevelsSelection (1)/Hard", () => menu.OnClickPlay(3));

        var loading = Add<Loading>("Menu/Loading");
        Label("Menu/Loading/Text");
        loading.loadingBar = Add<Image>("Menu/Loading/Bar");
        loading.LoadingCounter = Label("Menu/Loading/Counter");

        var moreGames = Add<QuitGame_Manager>("Menu/MoreGames");
        // Games gets the three Game1 to Game3 objects in order. These are the same objects whose
        // Link buttons are wired below.
        moreGames.Games = Enumerable.Range(1, 3).Select(i => At("Menu/MoreGames/Game" + i)).ToArray();
        for (int i = 1; i <= 3; i++)
        {
            // The url is declared inside the loop, so each lambda captures its own value. A lambda
            // reading i directly would see 4 once the loop had ended.
            string url = "https://example.com/game" + i;
            Btn("Menu/MoreGames/Game" + i + "/Link", () => moreGames.OpenLink(url));
        }
        Btn("Menu/MoreGames/Close", () => Show(panel, menu.popupMoreGame));

        var privacy = Add<PrivacyPolicy>("Menu/PrivacyPolicy");
        Fill(privacy);
        Btn("Menu/PrivacyPolicy/Yes", privacy.btnYes);
        Btn("Menu/PrivacyPolicy/No", privacy.btnNo);
        Btn("Menu/Facebook/Close", () => Show(panel, menu.popupFacebook));
        Btn("Menu/RemoveAds/No", menu.OnClickNoremoveAds);
        Btn("Menu/RemoveAds/Buy", () => menu.OnClickBuyInApp("remove_ads"));

        var exit = Add<popupExit>("Menu/Exit");
        // Set writes through reflection, so it also reaches non-public fields. Fill ignores these
        // two fields because they don't hold Unity objects.
        Set(exit, "descritions", new[] { "真的要离开吗？", "岛上还有很多事情要做" });
        Set(exit, "showRandomDescriptions", true);
        Fill(exit);
        // The menu's exit handler runs before the popup's own yes handler.
        Btn("Menu/Exit/Yes", () => { menu.OnClickExit(); exit.btnYes(); });
        Btn("Menu/Exit/No", exit.btnNo);

        var firstRun = Add<LoadingGame_Manager>("Menu/FirstRun");
        Btn("Menu/FirstRun/Play", firstRun.btnPlayClick);
        Btn("Menu/FirstRun/Link", () => firstRun.OpenLink("https://example.com/more"));
    }

    public static void BuildGameplay()
    {
        roots.Clear();
        // Builds the player, the level data, the HUD and dialogs, then the world and its pickups.
        // Fill on each script comes last, after its explicit wiring. Several objects are built
        // hidden, so Program's actions refuse them until the game shows them.
        var player = Add<FPSPlayer>("Player");
        // The "Player" and "MainCamera" tags are set because scripts may find these objects by
        // tag, as Camera.main does for the camera.
        player.tag = "Player";
        player.FPSWalkerComponent = player.gameObject.AddComponent<FPSWalker>();
        player.FPSWalkerComponent.capsule = player.gameObject.AddComponent<CapsuleCollider>();
        var weapons = player.gameObject.AddComponent<PlayerWeapons>();
        weapons.CurrentWeaponBehaviorComponent = Add<WeaponBehavior>("Player/Gun");
        // The gun starts with 8 bullets loaded and 24 more as ammo.
        weapons.CurrentWeaponBehaviorComponent.bulletsLeft = 8;
        weapons.CurrentWeaponBehaviorComponent.ammo = 24;
        GameObject camera = At("Player/Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraControl>().playerObj = player.gameObject;
        Add<AzuObjectPool>("Pool");
        Hidden("Prefabs");

        var levels = Add<LevelsController>("Level");
        // The array's order defines the levels: one free-time level, then two timed levels of 600
        // and 400.
        levels.levels = new[]
        {
            new LevelsController.Level { mode = LevelMode.FreeTime, headShotCount = 5, rewardFor1HeadShot = 10, rewardFor1SavedFriendly = 20 },
            new LevelsController.Level { mode = LevelMode.TimeTrial, levelTime = 600, headShotCount = 8, rewardFor1HeadShot = 15, rewardFor1SavedFriendly = 25 },
            new LevelsController.Level { mode = LevelMode.TimeTrial, levelTime = 400, headShotCount = 10, rewardFor1HeadShot = 20, rewardFor1SavedFriendly = 30 },
        };
        levels.levelsStar = 3;
        levels.levelsReward = 100;
        levels.wavesEnemy = 1;

        var ui = Add<UIController>("UI");
        ui._levelController = levels;
        ui.player = player;
        ui.playerWeapon = weapons;
        GameObject hud = Hidden("UI/Hud");
        foreach (string title in new[] { "Health", "Ammo", "Wave", "Targets", "HeadShot", "Time" })
            Label("UI/Hud/UpperBar/" + title + "/Title");
        ui.playerHealth = Add<Image>("UI/Hud/UpperBar/Health/Bar");
        ui.ammoText = Label("UI/Hud/UpperBar/Ammo/Text");
        ui.hudWaveText = Label("UI/Hud/UpperBar/Wave/Text");
        ui.hudEnemyText = Label("UI/Hud/UpperBar/Targets/Text");
        ui.hudHeadshotText = Label("UI/Hud/UpperBar/HeadShot/Text");
        ui.hudTimeText = Label("UI/Hud/UpperBar/Time/Text");
        // The HUD stars stay active, while the level-complete stars below are built hidden.
        ui.hudLevelStar = Enumerable.Range(1, 3).Select(i => At("UI/Hud/UpperBar/Stars/Star" + i)).ToArray();
        Btn("UI/Hud/Pause", ui.OnCLickPause);
        ui.pauseDialog = Hidden("UI/Hud/PauseMenuNew");
        Btn("UI/Hud/PauseMenuNew/bg/Image/Resume", ui.OnCLickUnPause);
        Btn("UI/Hud/PauseMenuNew/bg/Image/Home (1)", ui.OnCLickHome);
        Btn("UI/Hud/PauseMenuNew/bg/Image/Retry", ui.OnCLickReplay);
        var slider = Add<Slider>("UI/Hud/PauseMenuNew/bg/Image/Slider");
        Label("UI/Hud/PauseMenuNew/bg/Image/Slider/Text");
        Btn("UI/Hud/Objectives", ui.OnCLickObjective);
        ui.ObjectivesPanel = Hidden("UI/Hud/ObjectivesPanel");
        ui.gameOverDialog = Hidden("UI/Hud/GameOver");
        Label("UI/Hud/GameOver/BackGround/Heading");
        ui.gameOverMessage = Label("UI/Hud/GameOver/BackGround/Message");
        Btn("UI/Hud/GameOver/BackGround/Replay", ui.OnCLickReplay);
        Btn("UI/Hud/GameOver/BackGround/Home", ui.OnCLickHome);
        ui.levelCompleteDialog = Hidden("UI/Hud/LevelComplete");
        ui.CashText = Label("UI/Hud/LevelComplete/BackGround/CashValue");
        ui.headshotText = Label("UI/Hud/LevelComplete/BackGround/HeadshotValue");
        ui.usedTimeText = Label("UI/Hud/LevelComplete/BackGround/TimeValue");
        ui.playerLevelStar = Enumerable.Range(1, 3).Select(i => Hidden("UI/Hud/LevelComplete/BackGround/Star" + i)).ToArray();
        Btn("UI/Hud/LevelComplete/BackGround/NextLevel", ui.OnCLickNextLevel);
        Btn("UI/Hud/LevelComplete/BackGround/Replay", ui.OnCLickReplay);
        Btn("UI/Hud/LevelComplete/BackGround/Home", ui.OnCLickHome);
        Btn("UI/Hud/LevelComplete/BackGround/MoreGames", ui.MoreGames);
        ui.levelsStartDialog = At("UI/LevelStartDialog");
        Label("UI/LevelStartDialog/Heading");
        // This is the only label built with text, so the start dialog's message is readable before
        // any script writes to it.
        ui.startLevelText = Label("UI/LevelStartDialog/Message", "Kill All The Beasts");
        Btn("UI/LevelStartDialog/StartLevels", ui.OnCLickLevelStart);
        Label("UI/LevelStartDialog/StartLevels/Text (1)");
        ui.loading = Hidden("UI/Loading");
        // Fill(ui) runs after every explicit field, so only fields still empty get blank objects
        // under "UI".
        Fill(ui);
        var arrows = Add<Greyman.OffScreenIndicator>("UI/Indicators");

        var lights = Add<LightsPerLevel>("Lights");
        lights.LightInEnv = Add<Light>("Lights/Sun");
        lights.sliderofbrightness = slider.gameObject;
        // Each change of the pause menu's slider value calls LightsPerLevel.LightSlider with the
        // slider itself. Program's "slide" action triggers this when it sets the value.
        slider.onValueChanged.AddListener(v => lights.LightSlider(slider));
        lights._colors = new[]
        {
            Sky("Night", 0.1f), Sky("Day", 1f), Sky("Start", 0.8f), Sky("Evening", 0.6f), Sky("AlmostNight", 0.3f),
        };
        Fill(lights);
        // This relies on Fill(lights) having given EnvSkyBoxMaterial a material, since the next
        // line calls SetColor on it.
        RenderSettings.skybox = lights.EnvSkyBoxMaterial;
        RenderSettings.skybox.SetColor("_Tint", new Color(0.5f, 0.5f, 0.5f));
        RenderSettings.fog = true;

        var sound = Add<soundManager>("Sound");
        sound.NightSound = Hidden("Sound/NightSound");
        Fill(sound);
        // Fill built DaySound hidden, like every GameObject it makes, so it is switched on here.
        sound.DaySound.SetActive(true);
        // Sea is also one of Fill's blank objects, and here it gets the material Fill made for
        // dayMaterial.
        sound.Sea.AddComponent<MeshRenderer>().material = sound.dayMaterial;

        var game = Add<GameStateManager>("Game");
        game.AllMessages = new string[4];
        game.uioffOn = hud;
        game.PopUpPanel = ui.ObjectivesPanel;
        game.offScreenArrow = arrows;
        game.message = Label("UI/Hud/Message");
        game.message.gameObject.SetActive(false);
        game.PickUpGunText = Label("UI/Hud/UpperBar/pickupGunText");
        game.PickUpGunText.gameObject.SetActive(false);
        game.CurrentPlanks = Label("UI/Hud/Counters/Planks");
        game.CurrentGrass = Label("UI/Hud/Counters/Grass");
        game.CurrentFireGrass = Label("UI/Hud/Counters/FireGrass");
        game.CurrentPlanksForFence = Label("UI/Hud/Counters/FencePlanks");
        game.CurrentPlanksForRaft = Label("UI/Hud/Counters/RaftPlanks");
        game.CurrentClothForRaft = Label("UI/Hud/Counters/Cloth");
        game.CurrentRopeForRaft = Label("UI/Hud/Counters/Rope");
        game.CurrentAppleForRaft = Label("UI/Hud/Counters/Apples");
        game.CurrentCoconutForRaft = Label("UI/Hud/Counters/Coconuts");
        game.CurrentBottleForRaft = Label("UI/Hud/Counters/Bottles");
        game.CurrentChickenForRaft = Label("UI/Hud/Counters/Chickens");
        game.switchbtn = Hidden("UI/Hud/SwitchWeapon");
        game.othersbtn = Hidden("UI/Hud/OtherWeapons");
        game.OldHand = At("UI/Hud/Hand");

        string[] panels = { "bg", "bg (1)", "bg (2)", "bg (3)", "bg (4)" };
        // AllObjectives keeps the order of panels, so index 4 is "bg (4)". That panel's Resume
        // calls game.onOk, and the other four close the objectives.
        game.AllObjectives = panels.Select(p => Hidden("UI/Hud/ObjectivesPanel/" + p)).ToArray();
        foreach (string p in panels)
        {
            string path = "UI/Hud/ObjectivesPanel/" + p;
            // The cast gives both branches of the conditional the UnityAction type that Btn takes.
            Btn(path + "/Resume", p == "bg (4)" ? (UnityAction)game.onOk : ui.OnCLickUnObjectives);
            Btn(path + "/Home (1)", ui.OnCLickHome);
            Btn(path + "/Retry", ui.OnCLickReplay);
            foreach (string label in new[] { "Title", "ObjDisPanel/Title", "ObjDisPanel/Title (1)", "Resume/Text", "Home (1)/Text", "Retry/Text" })
                Label(path + "/" + label);
        }
        // The other labels that UIController.chinseLanguage fills on the dialogs and their buttons.
        foreach (string label in new[]
        {
            "ObjectivesPanel/bg (4)/Title (1)", "InAppEtc/bg (3)/Title", "InAppEtc/Resume/Text",
            "LevelComplete/BackGround/Text", "LevelComplete/BackGround/Description", "LevelComplete/BackGround/Cash",
            "LevelComplete/BackGround/Headshot", "LevelComplete/BackGround/Time", "LevelComplete/BackGround/NextLevel/Text",
            "LevelComplete/BackGround/Replay/Text", "LevelComplete/BackGround/Home/Text", "GameOver/BackGround/cause of death",
            "GameOver/BackGround/Replay/Text", "GameOver/BackGround/Home/Text", "PauseMenuNew/bg/Image/Title",
            "PauseMenuNew/bg/Image/Text", "PauseMenuNew/bg/Image/Resume/Text", "PauseMenuNew/bg/Image/Home (1)/Text",
            "PauseMenuNew/bg/Image/Retry/Text",
        })
            Label("UI/Hud/" + label);
        // Every warning window gets the same five labels under its "bg (4)" panel.
        foreach (string warning in new[] { "bridgecantcross", "Find Planks", "Find Axe" })
            foreach (string label in new[] { "Title", "Title (1)", "ObjDisPanel/Title", "ObjDisPanel/Title (1)", "Resume/Text" })
                Label("UI/Hud/" + warning + "/bg (4)/" + label);

        game.StartCam = Hidden("Game/StartCam");
        // As in Bar, the animator is given an event that names a method to call after the stated
        // seconds. This one also passes the game object as the receiver.
        game.StartCam.AddComponent<Animator>().AddEvent(8f, "PlayStartAgain", game.gameObject);
        game.MainCam = Hidden("Game/MainCam");
        game.EndCam = Hidden("Game/EndCam");

        game.HutObjectives = At("World/HutItems");
        // The hut task gets 6 pickups: Plank1 to Plank3 and Grass1 to Grass3. Items numbers its
        // objects from 1.
        GameObject[] hutItems = Items("World/HutItems/Plank", 3, Kind.HutPlanks).Concat(Items("World/HutItems/Grass", 3, Kind.HutGrass)).ToArray();
        game.FireObjectives = Hidden("World/FireItems");
        GameObject[] fireItems = Items("World/FireItems/Leaves", 2, Kind.FireLeaves);
        game.BoundryObjectives = Hidden("World/FenceItems");
        // The 19 fence planks match the 19 fence parts and the 19 fence pointers below.
        GameObject[] fenceItems = Items("World/FenceItems/Plank", 19, Kind.FencePlank);
        game.Raftobjectives = Hidden("World/RaftItems");
        // The raft task collects 3 + 4 + 4 + 5 + 3 + 2 + 3 = 24 pickups into one array.
        GameObject[] raftItems = new[]
        {
            Items("World/RaftItems/Plank", 3, Kind.RaftPlank), Items("World/RaftItems/Cloth", 4, Kind.RaftCloth),
            Items("World/RaftItems/Rope", 4, Kind.RaftRope), Items("World/RaftItems/Apple", 5, Kind.Apple),
            Items("World/RaftItems/Coconut", 3, Kind.Coconut), Items("World/RaftItems/Bottle", 2, Kind.WaterBollte),
            Items("World/RaftItems/Chicken", 3, Kind.Chicken),
        }.SelectMany(g => g).ToArray();
        game.BridgeObjectives = Hidden("World/BridgeItems");
        // The bridge planks are built but kept in no array, so no hint task lists them.
        Items("World/BridgeItems/Plank", 5, Kind.BridgePlank);

        game.RealHut = Hidden("World/Hut");
        game.RealFenceAroundHut = Hidden("World/Fence");
        game.FenceParts = Enumerable.Range(1, 19).Select(i => Hidden("World/Fence/Part" + i)).ToArray();
        var door = Item("World/Fence/Door", Kind.fenceDoor);
        // With removeOnUse false, the door stays in the scene after it is used.
        door.GetComponent<InteractPickup>().removeOnUse = false;
        var doorOfFence = door.AddComponent<DoorOfFence>();
        doorOfFence.DoorAnim = At("World/Fence/Door/Gate");
        // The gate's animator starts disabled, so show reports it as "animator stopped" until the
        // game enables it.
        doorOfFence.DoorAnim.AddComponent<Animator>().enabled = false;
        game.Raft = Hidden("World/Raft");
        game.Raft.AddComponent<GameCompleteScript>();
        game.Raft.AddComponent<Animator>().AddEvent(10f, "GameGG");
        game.FenceAnimated = At("Prefabs/FenceAnimated");
        // The same object is stored in both the shotgun and ShotGun fields.
        game.shotgun = game.ShotGun = At("World/Shotgun");

        // Each pointer is a hidden pickup with a trigger zone child that carries the given script.
        game.HutPointer = Pointer<newHandActieHut>("World/HutPointer", Kind.hutPointer);
        game.FireGrassPointer = Item("World/FirePointer", Kind.FirePointer);
        game.FireGrassPointer.SetActive(false);
        game.FencePointer = Hidden("World/FencePointer");
        game.AllPartsOfFencePointer = Enumerable.Range(1, 19)
            .Select(i => Pointer<newHandActieFence>("World/FencePointer/Part" + i, Kind.FencePointer)).ToArray();
        game._RaftPointer = Pointer<NewHandActieRaft>("World/RaftPointer", Kind.RaftPointer);
        game.bridgePointer = Item("World/BridgePointer", Kind.bridgePointer);
        game.bridgePointer.SetActive(false);
        // The off-screen indicators track 23 transforms in this order: the hut pointer, the fire
        // pointer, the 19 fence parts, the raft pointer and the shotgun.
        game.Indicators = new[] { game.HutPointer, game.FireGrassPointer }.Concat(game.AllPartsOfFencePointer)
            .Concat(new[] { game._RaftPointer, game.shotgun }).Select(o => o.transform).ToArray();

        InteractPickup hutPickup = game.HutPointer.GetComponent<InteractPickup>();
        InteractPickup raftPickup = game._RaftPointer.GetComponent<InteractPickup>();
        game.NewHand = Hold("UI/Hud/HutHand", hutPickup.OnPressed, hutPickup.OnNotPressed);
        // The fence hand reads the static PickUpInstanceForFence at each press and release, not
        // while the scene is built. The hut and raft hands are bound here to their pointers'
        // InteractPickup methods.
        game.NewHandFence = Hold("UI/Hud/FenceHand", () => InteractPickup.PickUpInstanceForFence.OnPressedFence(), () => InteractPickup.PickUpInstanceForFence.OnNotPressedFence());
        game.NewHandRaft = Hold("UI/Hud/RaftHand", raftPickup.OnPressedDownRaft, raftPickup.OnPressedUpRaft);
        // Each bar is a hidden panel with its own fill image. The fill is returned through the out
        // argument, and its animator event fires after 3, 2 or 3 seconds.
        game.Loading = Bar<EnableItems>("Loading", game.NewHand, 3f, out game.Filler);
        game.LoadingFence = Bar<FenceEnableITem>("FenceLoading", game.NewHandFence, 2f, out game.FillerFence);
        game.LoadingRaft = Bar<RaftEnableItem>("RaftLoading", game.NewHandRaft, 3f, out game.FillerRaft);

        game.BigFoot = Hidden("World/Yeti");
        var yeti = game.BigFoot.AddComponent<CharacterDamage>();
        // The yeti is hidden, so "hit World/Yeti 250" is refused until the game shows it. Once it
        // is active, each such hit takes 250 from these 1000 points.
        yeti.hitPoints = 1000f;
        var yetiHealth = Add<HealthOfYeti>("World/Yeti/Health");
        yetiHealth.Player = player.transform;
        yetiHealth.Obj = yeti;
        yetiHealth.HealthPanel = Hidden("World/Yeti/Health/Panel");
        yetiHealth.YetiHealth = Add<Image>("World/Yeti/Health/Panel/Bar");
        yetiHealth.transform.position = new Vector3(10, 0, 0);

        game.faderobject = Hidden("UI/Fader");
        game.faderobject.AddComponent<Fader>();
        game.faderobject.AddComponent<Animator>().AddEvent(1f, "FaderFunc");
        game.DisableBridgeHurdle = At("World/BridgeHurdle");
        // Fill(game) comes after every explicit assignment above, so it only adds the fields still
        // left empty.
        Fill(game);

        var hints = Add<HintScript>("Game/Hints");
        // The lambda reads hints when the button is clicked, so the button calls the hints script
        // built on the line before.
        hints.hintBtn = Btn("UI/Hud/HintButton", () => hints.HintEnabler()).gameObject;
        hints.HintsText = Label("UI/Hud/HintButton/Count");
        hints.InAppDialog = Hidden("UI/Hud/InAppEtc");
        Btn("UI/Hud/InAppEtc/Resume", hints.Resume);
        Btn("UI/Hud/InAppEtc/Unlimited", () => hints.Unlimited("unlimited_hints"));
        Btn("UI/Hud/InAppEtc/Special Pack", () => hints.SpeacialPack("special_pack"));
        hints.allOrignalMaterial = new[] { new Material("Item") };
        hints.allOutlinedMaterial = new[] { new Material("ItemOutlined") };
        // Builds four tasks, named Task0 to Task3, from the hut, fire, fence and raft pickups in
        // that order. Each task has one MaterialIndex slot per object and its own hidden sparkle
        // object.
        hints.GameTasks = new[] { hutItems, fireItems, fenceItems, raftItems }.Select((objects, i) => new HintScript.Task
        {
            TaskName = "Task" + i,
            Objects = objects,
            MaterialIndex = new int[objects.Length],
            ParticleObject = new[] { Hidden("World/Sparkles/Task" + i) },
        }).ToArray();

        var bridge = Add<Bridge>("World/BridgeHurdle/Bridge");
        bridge.CantCrossBridge = Hidden("UI/Hud/bridgecantcross");
        // Each warning window's Resume button calls the close method of the script that shows that
        // window.
        Btn("UI/Hud/bridgecantcross/bg (4)/Resume", bridge.OkAndCloaseWindow);
        var cross = Add<CrossBridge>("World/CrossBridge");
        cross.findPlanks = Hidden("UI/Hud/Find Planks");
        Btn("UI/Hud/Find Planks/bg (4)/Resume", cross.OkAndCloaseWindow);
        var axe = Add<findAxe>("World/AxeZone");
        axe.axefind = Hidden("UI/Hud/Find Axe");
        Btn("UI/Hud/Find Axe/bg (4)/Resume", axe.OkAndCloaseWindow);
        var deepWater = Add<DrawonedDead>("World/DeepWater");
        deepWater.DeathAnimObj = Hidden("World/Death");
        deepWater.DeathAnimObj.AddComponent<DeadAnimScript>();
        deepWater.DeathAnimObj.AddComponent<Animator>().AddEvent(2f, "FunctionOfDeath");
        Add<WaterSplashScript>("World/Water").splash = Hidden("World/Water/Splash");
        var heli = Add<HelicoptorFire>("World/Helicopter");
        heli.Fire = Hidden("World/Helicopter/Fire");
        Fill(heli);
        var rope = Add<hangingBox>("World/HangingRope");
        rope.hangedbox = At("World/HangingBox");
        rope.hangedbox.tag = "HangingBox";
        // The hanging box starts kinematic, so Program's "fall" on it fails until the game turns
        // kinematic off.
        rope.hangedbox.AddComponent<Rigidbody>().isKinematic = true;
        rope.hangedbox.AddComponent<BoxCollider>();
        // The ground carries newboxAppear, and it is the trigger that Program's "fall" sends
        // OnTriggerEnter to.
        Add<newboxAppear>("World/Ground").NewBox = Hidden("World/NewBox");
        // Each of these zones gets a trigger collider, because the enter and fall actions deliver
        // trigger messages to them.
        foreach (string trigger in new[] { "World/BridgeHurdle/Bridge", "World/CrossBridge", "World/AxeZone", "World/DeepWater", "World/Water", "World/Ground" })
            At(trigger).AddComponent<BoxCollider>().isTrigger = true;
    }

    static LightsPerLevel.Colors Sky(string name, float light)
    {
        // Every shade scales with one light level. For Sky("Night", 0.1f) the light and skybox are
        // grey at 0.1, the ambient is grey at 0.05, and the ground is about (0.033, 0.025, 0.1).
        return new LightsPerLevel.Colors
        {
            ColorName = name,
            DirectionalLightColor = new Color(light, light, light),
            SkyColor = new Color(0.2f, 0.4f, light),
            AmbiantColor = new Color(light / 2, light / 2, light / 2),
            GroundColor = new Color(light / 3, light / 4, 0.1f),
            Directional_light_Enabler = true,
            skyboxer = new Color(light, light, light),
        };
    }

    // Finds or makes the object at that path; the first name is a root object of the scene.
    static GameObject At(string path)
    {
        string[] names = path.Split('/');
        // A root is made again when it is missing or its object no longer exists.
        if (!roots.TryGetValue(names[0], out GameObject go) || !go) roots[names[0]] = go = new GameObject(names[0]);
        foreach (string name in names.Skip(1))
        {
            Transform child = go.transform.Find(name);
            if (child == null)
            {
                // Roots are plain objects, while every child is built with a RectTransform so UI
                // components can sit on it.
                child = new GameObject(name, typeof(RectTransform)).transform;
                child.SetParent(go.transform);
            }
            go = child.gameObject;
        }
        return go;
    }

    /// <summary>
    /// Deactivating the object also makes its whole subtree inactive in the hierarchy, even
    /// children that At creates later.
    /// </summary>
    static GameObject Hidden(string path)
    {
        GameObject go = At(path);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// An existing component is reused, so calling Add again on the same path never stacks a second
    /// one.
    /// </summary>
    static T Add<T>(string path) where T : Component, new()
    {
        GameObject go = At(path);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    static Text Label(string path, string text = "")
    {
        // The text is overwritten on every call, even on a label that already exists.
        var label = Add<Text>(path);
        label.text = text;
        return label;
    }

    static Button Btn(string path, UnityAction onClick)
    {
        var button = Add<Button>(path);
        // Listeners are added, not replaced, so wiring the same path twice makes one click run
        // both handlers.
        button.onClick.AddListener(onClick);
        return button;
    }

    static GameObject Hold(string path, UnityAction down, UnityAction up)
    {
        // The hand starts hidden, so Program refuses down and up on it until the game shows it.
        Hidden(path);
        var hold = Add<HoldButton>(path);
        hold.down.AddListener(down);
        hold.up.AddListener(up);
        return hold.gameObject;
    }

    // A hold bar: a hidden loading panel whose animator sends ActivateCurrentObjective to the
    // script T once the hold has lasted its seconds.
    static GameObject Bar<T>(string name, GameObject hand, float seconds, out Image fill) where T : Component, new()
    {
        string path = "UI/Hud/UpperBar/" + name;
        // The bar is hidden, and the script T is added to the bar itself. T's handToDisable and
        // loading fields get the hand and the bar through reflection.
        GameObject bar = Hidden(path);
        Label(path + "/Text");
        fill = Add<Image>(path + "/Fill");
        T script = bar.AddComponent<T>();
        Set(script, "handToDisable", hand);
        Set(script, "loading", bar);
        bar.AddComponent<Animator>().AddEvent(seconds, "ActivateCurrentObjective");
        return bar;
    }

    static void Show(GameObject shown, GameObject hidden)
    {
        // The hidden object is turned off before the shown one is turned on. When both are the
        // same object, it ends up active.
        hidden.SetActive(false);
        shown.SetActive(true);
    }

    static GameObject Item(string path, Kind type)
    {
        GameObject go = At(path);
        // Every pickup gets a collider and a renderer along with its item type.
        go.AddComponent<InteractPickup>()._itemType = type;
        go.AddComponent<BoxCollider>();
        go.AddComponent<MeshRenderer>();
        return go;
    }

    static GameObject[] Items(string path, int count, Kind type)
    {
        // Names run from 1 to count. For example, Items("World/RaftItems/Rope", 4, ...) makes
        // Rope1 to Rope4 under RaftItems.
        return Enumerable.Range(1, count).Select(i => Item(path + i, type)).ToArray();
    }

    // A hidden pointer that the player uses, with a trigger zone (T) as its child.
    static GameObject Pointer<T>(string path, Kind type) where T : Component, new()
    {
        GameObject pointer = Item(path, type);
        pointer.SetActive(false);
        // The zone is a child of the hidden pointer, so it is inactive until the pointer is shown.
        Add<T>(path + "/Zone").gameObject.AddComponent<BoxCollider>().isTrigger = true;
        return pointer;
    }

    static void Set(object target, string field, object value)
    {
        // GetField returns null for a name the type lacks, and the SetValue call then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    // Gives a script's unset object fields blank objects named after the fields: a hidden object for
    // a GameObject, a child with the component for a component, a blank material or clip.
    static void Fill(Component script)
    {
        // Only fields declared on the script's own type are visited, because of DeclaredOnly.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            // Private fields without SerializeField are skipped, as are fields that already hold a
            // live Unity object. A field whose object has been destroyed is filled again.
            if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetValue(script) is UnityEngine.Object set && set) continue;
            string path = script.gameObject.name + "/" + f.Name;
            // The path is the script's full hierarchy path plus the field name. A field on the
            // script at "Menu/MainMenu/popupFreeCash" becomes a child of that path named after the
            // field.
            for (Transform t = script.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
            object value = null;
            if (f.FieldType == typeof(GameObject)) value = Hidden(path);
            else if (f.FieldType == typeof(Transform)) value = At(path).transform;
            else if (typeof(Component).IsAssignableFrom(f.FieldType))
            {
                GameObject go = At(path);
                // A matching component already somewhere under the path, even on an inactive
                // object, is reused. Otherwise the field's type is added as a component through
                // the generic AddComponent.
                value = go.GetComponentsInChildren<Component>(true).FirstOrDefault(f.FieldType.IsInstanceOfType)
                    ?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(go, null);
            }
            else if (f.FieldType == typeof(Material)) value = new Material(f.Name);
            else if (f.FieldType == typeof(AudioClip)) value = new AudioClip { name = f.Name };
            // Fields of any other type, such as numbers, strings or arrays, get no value and are
            // left as they were.
            if (value != null) f.SetValue(script, value);
        }
    }
}
