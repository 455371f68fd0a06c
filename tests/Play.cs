// Helpers: a fresh engine with the example's scenes, the player's actions, and what the scene shows.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Engine.Reset();
        WFSDKMgr.Reset();
        LoadingGame_Manager.isDisplayed = false;
        LoadingGame_Manager.isClicked = false;
        Console.SetOut(output);
        Scenes.Register();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.Empty(Engine.Errors);
    }

    protected string Log { get { return output.ToString(); } }

    protected static void Act(params string[] lines)
    {
        foreach (string line in lines) Program.Act(line);
    }

    protected static GameObject Get(string path)
    {
        GameObject go = Program.Find(path);
        Assert.True(go != null, "not found: " + path);
        return go;
    }

    protected static bool Active(string path) { return Get(path).activeInHierarchy; }
    protected static string TextOf(string path) { return Get(path).GetComponent<Text>().text; }

    protected static void Menu()
    {
        Engine.Load("Main");
        Engine.Frame();
    }

    // A level played from the menu on a fresh start; with the intro, the HUD shows after 12.5 s.
    protected static void Level(int level = 1, float wait = 1f)
    {
        Menu();
        Act("click Menu/MainMenu/GameObject/ButtonPanel/btnPlay", "click Menu/LevelsSelection (1)/" + new[] { "btnEasy", "btnMedum", "Hard" }[level - 1], "wait " + wait);
        Assert.Equal("Gameplay", Engine.scene);
    }

    // Gameplay loaded with the saved values of a stage (1 hut, 2 fire, 3 fence, 4 raft), HUD shown.
    protected static void Stage(int stage)
    {
        PlayerPrefs.SetInt("Reset", 1);
        PlayerPrefs.SetInt("HutObjectives", stage > 1 ? 1 : 0);
        PlayerPrefs.SetInt("FireObjectives", stage > 2 ? 1 : 0);
        PlayerPrefs.SetInt("BoundryObjectives", stage > 3 ? 1 : 0);
        PlayerPrefs.SetInt("NowLevel", stage);
        Engine.Load("Gameplay");
        Engine.Run(4f);
    }

    protected static GameStateManager Game { get { return GameStateManager.ManagerInstance; } }
}
