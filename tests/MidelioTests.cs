using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Midelio;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MidelioTests
{
    private readonly MultipleLevelDTO _mission = new MultipleLevelDTO();
    private readonly List<string> _paid = new List<string>();
    private MultipleLevelDTO[] _firstLevels;
    private LevelControllerWithGrid _map;

    public MidelioTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        _mission.SetLevelName("MapExample");
        _mission.Rewards = new[] { new BF_Item("soft", BFKItemKeys.SOFT, 200), new BF_Item("xp", BFKItemKeys.XP, 100) };
        _mission.Levels = new[] { new LevelDTO { DestinationName = "RioJaneiro" }, new LevelDTO { DestinationName = "Santorini" } };
        foreach (string scene in new[] { "RioJaneiro", "Santorini", "LevelExample" })
        {
            SceneManager.Scenes[scene] = () => new GameObject("Level").AddComponent<GameLevelControllerExample>();
        }

        Array.ForEach(_mission.Levels, level => level.SetLevelName(level.DestinationName));
        _firstLevels = new[] { _mission };
        SceneManager.Scenes["MapExample"] = () =>
        {
            _map = new GameObject("Map").AddComponent<LevelControllerWithGrid>();
            _map.LevelButtonsParent = new GameObject("Grid").AddComponent<UIGrid>().gameObject;
            _map.LevelPrefab = new GameObject("Button").AddComponent<LevelButton>().gameObject;
            _map.FirstLevels = _firstLevels;
        };
        BFEventsUser.OnItemAmountChanged += (key, amount) => _paid.Add(key + " " + amount);
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.RunFrame(0.1f);
        }
    }

    private static string Active => SceneManager.GetActiveScene().name;

    private static MultipleLevelDTO Saved => LevelController.LoadLevelDTO<MultipleLevelDTO>(0);

    private IEnumerable<string> Buttons() =>
        _map.LevelButtonsParent.GetComponent<UIGrid>().GetChildList().Select(t => t.GetComponent<LevelButton>().Config.DestinationName);

    private void StartMap()
    {
        SceneManager.LoadScene("MapExample");
        Frames(1);
    }

    [Fact]
    public void SplashFadesOutFromTwoToFourSecondsAfterStart()
    {
        UIWidget splash = new GameObject("MidelioSplash").AddComponent<UIWidget>();
        new GameObject("Splash").AddComponent<SplashScreenController>().MidelioSplash = splash.gameObject;
        Frames(21);
        Assert.Equal(1f, splash.alpha);
        Frames(10);
        Assert.InRange(splash.alpha, 0.4f, 0.6f);
        Frames(10);
        Assert.Equal(0f, splash.alpha);
    }

    [Fact]
    public void MapShowsAButtonPerDestinationAndKeepsTheSavedMissionOnRestart()
    {
        StartMap();
        Assert.Equal(new[] { "RioJaneiro", "Santorini" }, Buttons());

        StartMap();
        Assert.Equal(new[] { "RioJaneiro", "Santorini" }, Buttons());
        Assert.Equal(1, PlayerPrefs.GetInt("LastLevelNumber", 0));
    }

    [Fact]
    public void LossReloadsTheLevelAndWinMovesTheMissionOn()
    {
        StartMap();
        _map.StartLevel();
        Assert.Equal("RioJaneiro", Active);

        BFEventsGameFlow.GameLost();
        Assert.Equal("LevelExample", Active);
        Assert.False(Saved.Levels[0].IsWon());

        BFEventsGameFlow.GameWon();
        Frames(1);
        Assert.Equal("MapExample", Active);
        Assert.True(Saved.Levels[0].IsWon());

        _map.StartLevel();
        Assert.Equal("Santorini", Active);
    }

    [Fact]
    public void FinishedMissionPaysItsRewardsOnTheMapAndIsReplaced()
    {
        PlayerPrefs.SetInt("selected", 2);
        StartMap();
        foreach (LevelDTO level in _mission.Levels)
        {
            level.SetResult(true);
        }

        _map.StartLevel();
        Frames(1);

        Assert.Equal("MapExample", Active);
        Assert.Equal(new[] { "SOFT 600", "XP 300" }, _paid);
        Assert.False(Saved.IsWon());
        Assert.Equal(Saved.Levels.Select(l => l.DestinationName), Buttons());
    }

    [Fact]
    public void GeneratedMissionsHaveDifferentDestinationsAndRewardsThatScale()
    {
        PlayerPrefs.SetInt("UL_CurrentLevel", 4);
        _firstLevels = new MultipleLevelDTO[0];
        for (int i = 0; i < 20; i++)
        {
            File.Delete(Application.persistentDataPath + "/level0");
            StartMap();
            MultipleLevelDTO mission = Saved;
            Assert.InRange(mission.Levels.Length, 0, 4);
            Assert.Equal(mission.Levels.Length, mission.Levels.Select(l => l.DestinationName).Distinct().Count());
            Assert.Equal(100 * mission.Levels.Length, mission.Rewards[0].ItemAmount);
            Assert.Equal(300, mission.Rewards[1].ItemAmount);
            Array.ForEach(mission.Levels, level => level.SetResult(true));
            Assert.Equal("MapExample", mission.GetLevelName());
        }
    }

    [Fact]
    public void ClickedLevelButtonLoadsItsSceneWithItsConfig()
    {
        List<ISceneDTO> handed = new List<ISceneDTO>();
        GeneralEventSystem.OnLevelFinishedLoadingWithConfigEvent += handed.Add;
        StartMap();
        _map.LevelButtonsParent.GetComponent<UIGrid>().GetChildList()[1].gameObject.SendMessage("OnMouseDown");
        GeneralEventSystem.OnLevelFinishedLoadingWithConfigEvent -= handed.Add;

        Assert.Equal("Santorini", Active);
        Assert.Same(_mission.Levels[1], handed.Last());

        BFEventsGameFlow.GameWon();
        Frames(1);
        Assert.Equal(new[] { "RioJaneiro", "Santorini" }, Buttons());
    }

    [Fact]
    public void RewardCanBeCollectedPaysOnceOnAReloadedMap()
    {
        StartMap();
        StartMap();
        BFEventsLevelSystem.RewardCanBeCollected(_mission);
        StartMap();

        Assert.Equal(new[] { "SOFT 200", "XP 100" }, _paid);
    }

    [Fact]
    public void BannerLogsAFailedLoadAndIsDestroyedOnSceneChange()
    {
        TextWriter standardOutput = Console.Out;
        StringWriter console = new StringWriter();
        Console.SetOut(console);
        AdmobBanner banner = new GameObject("Banner").AddComponent<AdmobBanner>();
        banner.DestroyOnSceneChange = true;
        Frames(1);
        SceneManager.LoadScene("LevelExample");
        Console.SetOut(standardOutput);

        Assert.Contains("banner Failed to load: no ad unit id", console.ToString());
        Assert.Contains("destroyed", console.ToString());
    }

    [Fact]
    public void TouchExampleWritesEachEventIntoItsLabel()
    {
        TouchInputExample touch = new GameObject("Touch").AddComponent<TouchInputExample>();
        touch.Stick = touch.gameObject.AddComponent<UILabel>();
        touch.Swipe = touch.gameObject.AddComponent<UILabel>();
        touch.Other = touch.gameObject.AddComponent<UILabel>();

        TouchInput a = new TouchInput { Key = "A" };
        BFEventsTouchInput.Click(a);
        Assert.Equal("Clicked received. KEY: A", touch.Other.text);
        BFEventsTouchInput.Press(a);
        Assert.Equal("Press received. KEY: A", touch.Other.text);
        BFEventsTouchInput.Release(a);
        Assert.Equal("Release received. KEY: A", touch.Other.text);
        BFEventsTouchInput.StickMoved(new StickTouchInput { Key = "S", Direction = new Vector2(1, 0) });
        Assert.Equal("Moved received. KEY: S | DIRECTION: (1.0, 0.0)", touch.Stick.text);
        BFEventsTouchInput.Swipe(new SwipeTouchInput { Key = "W", SwipeDelta = new Vector2(0, -2) });
        Assert.Equal("Swipe received. KEY: W | DELTA: (0.0, -2.0)", touch.Swipe.text);
    }
}
