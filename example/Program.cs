// Plays Unity's part: builds each scene's objects in code, runs frames and plays the player.
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using Midelio;
using UnityEngine;
using UnityEngine.SceneManagement;

Application.persistentDataPath = Directory.CreateDirectory(args.Length > 0 ? args[0] : Directory.CreateTempSubdirectory().FullName).FullName;
Console.WriteLine("Saved game in " + Application.persistentDataPath);
UIWidget splash = null;
LevelControllerWithGrid map = null;
TouchInputExample touch = null;

SceneManager.Scenes["Splash"] = () =>
{
    splash = new GameObject("MidelioSplash").AddComponent<UIWidget>();
    new GameObject("Splash").AddComponent<SplashScreenController>().MidelioSplash = splash.gameObject;
};
SceneManager.Scenes["MapExample"] = () =>
{
    MultipleLevelDTO mission = new MultipleLevelDTO { Rewards = new[] { new BF_Item("soft", BFKItemKeys.SOFT, 200), new BF_Item("xp", BFKItemKeys.XP, 50) } };
    mission.SetLevelName("MapExample");
    mission.Levels = new[] { "Santorini", "Dubai" }.Select(name => new LevelDTO { DestinationName = name }).ToArray();
    Array.ForEach(mission.Levels, level => level.SetLevelName(level.DestinationName));
    map = new GameObject("Map").AddComponent<LevelControllerWithGrid>();
    map.FirstLevels = new[] { mission };
    map.LevelButtonsParent = new GameObject("Grid").AddComponent<UIGrid>().gameObject;
    map.LevelPrefab = new GameObject("LevelButton").AddComponent<LevelButton>().gameObject;
    AdmobBanner banner = new GameObject("Banner").AddComponent<AdmobBanner>();
    banner.BannerAdId = "example-banner";
    banner.Position = AdPosition.Bottom;
    banner.DestroyOnSceneChange = true;
};
foreach (string scene in new[] { "LevelExample", "RioJaneiro", "Santorini", "Dubai", "HongKong" })
{
    SceneManager.Scenes[scene] = () => new GameObject("Level").AddComponent<GameLevelControllerExample>();
}
SceneManager.Scenes["TouchExample"] = () =>
{
    touch = new GameObject("Touch").AddComponent<TouchInputExample>();
    touch.Stick = new GameObject("Stick").AddComponent<UILabel>();
    touch.Swipe = new GameObject("Swipe").AddComponent<UILabel>();
    touch.Other = new GameObject("Other").AddComponent<UILabel>();
};
SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("Scene loaded: " + scene.name);
BFEventsUser.OnItemAmountChanged += (key, amount) => Console.WriteLine("  reward paid: " + amount + " " + key);

void Frames(int count, Action eachHalfSecond = null)
{
    for (int i = 1; i <= count; i++)
    {
        Engine.RunFrame(0.1f);
        if (i % 5 == 0) eachHalfSecond?.Invoke();
    }
}

void Player(string action, Action act)
{
    Console.WriteLine("Player " + action);
    act();
    Frames(2);
    foreach (Transform button in SceneManager.GetActiveScene().name == "MapExample" ? map.LevelButtonsParent.GetComponent<UIGrid>().GetChildList() : new())
    {
        LevelDTO config = button.GetComponent<LevelButton>().Config;
        Console.WriteLine("  button: " + config.DestinationName + ", scene " + config.GetLevelName());
    }
}

SceneManager.LoadScene("Splash");
Frames(45, () => Console.WriteLine("  splash alpha: " + splash.alpha.ToString("0.00")));
Player("opens the map", () => SceneManager.LoadScene("MapExample"));
Player("clicks the first button", () => map.LevelButtonsParent.GetComponent<UIGrid>().GetChildList().FirstOrDefault()?.gameObject.SendMessage("OnMouseDown"));
Player("goes back to the map", () => Singleton<GeneralEventSystem>.Instance.LoadLevel("MapExample"));
Player("presses start", map.StartLevel);
Player("loses", BFEventsGameFlow.GameLost);
while (SceneManager.GetActiveScene().name != "MapExample")
{
    Player("wins", BFEventsGameFlow.GameWon);
    Player("presses start", map.StartLevel);
}

Player("opens the touch example", () => SceneManager.LoadScene("TouchExample"));
TouchInput button = new TouchInput { Key = "A" };
foreach (Action raise in new Action[] { () => BFEventsTouchInput.Click(button), () => BFEventsTouchInput.Press(button), () => BFEventsTouchInput.Release(button),
    () => BFEventsTouchInput.StickMoved(new StickTouchInput { Key = "Stick", Direction = new Vector2(0, 1) }),
    () => BFEventsTouchInput.Swipe(new SwipeTouchInput { Key = "Screen", SwipeDelta = new Vector2(-3, 0) }) })
{
    raise();
    Console.WriteLine("  labels: " + touch.Stick.text + " / " + touch.Swipe.text + " / " + touch.Other.text);
}
