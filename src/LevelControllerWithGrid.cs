/*
 * Builds missions of random travel destinations once the scripted first levels run out, and shows
 * each destination as a button in an NGUI grid. LevelController calls SetUpUIForLevel and
 * ConfigureLevelBasedOnUserLevel, while StartLevel saves the mission and loads its scene. Every
 * DTO it handles is cast to MultipleLevelDTO.
 */
using Midelio;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class LevelControllerWithGrid : LevelController
{
    public GameObject LevelButtonsParent;
    public GameObject LevelPrefab;

    protected override void SetUpUIForLevel(ISceneDTO dto)
    {
        base.SetUpUIForLevel(dto);

        List<Transform> gridRows = LevelButtonsParent.GetComponent<UIGrid>().GetChildList();

        // Old buttons are destroyed first so that a redraw does not add a second set to the grid.
        foreach (Transform trans in gridRows)
        {
            NGUITools.Destroy(trans);
        }

        // A plain LevelDTO here throws an invalid cast, so the saved slot must hold a mission.
        MultipleLevelDTO multipleLevel = (MultipleLevelDTO)dto;

        foreach (LevelDTO levelDTO in multipleLevel.Levels)
        {
            GameObject obj = NGUITools.AddChild(LevelButtonsParent, LevelPrefab);
            LevelButton levelButton = obj.GetComponent<LevelButton>();
            levelButton.Config = levelDTO;
        }
    }

    public override void StartLevel()
    {
        base.StartLevel();

        MultipleLevelDTO multipleLevel = (MultipleLevelDTO)_currentLevels[0];

        // With no current level left, the mission counts as won and its rewards become
        // collectible, which LevelController acts on the next time it starts.
        if (multipleLevel.GetCurrentLevel() == null)
        {
            multipleLevel.CanCollectRewards = true;
            multipleLevel.SetResult(true);
        }

        LevelController.SaveLevelDTO(multipleLevel, 0);

        Singleton<GeneralEventSystem>.Instance.LoadLevelWithConfig(multipleLevel.GetLevelName(), multipleLevel);
    }

    protected override LevelDTO ConfigureLevelBasedOnUserLevel()
    {
        MultipleLevelDTO dto = new MultipleLevelDTO();

        // One plus the base-2 log of the user level: level 1 gives 1 and level 4 gives 3, so the
        // XP reward is 100 or 300.
        float percentageOfIncrementBasedOnLevel = 1 + Mathf.Log(_userLevel, 2);
        // The int overload excludes the upper bound, so a mission has 0 to 4 destinations and pays
        // 0 to 400 soft.
        int numberOfLevelsToGenerate = Random.Range(0, 5);

        dto.LevelNumber = _lastLevelNumber;
        // StartLevel loads it once every destination is won.
        dto.SetLevelName(SceneManager.GetActiveScene().name);
        dto.Rewards = new BF_Item[2];
        dto.Rewards[0] = new BF_Item("soft", BFKItemKeys.SOFT, numberOfLevelsToGenerate * 100);
        dto.Rewards[1] = new BF_Item("xp", BFKItemKeys.XP, (int)(100 * percentageOfIncrementBasedOnLevel));

        List<LevelDTO> allLevels = new List<LevelDTO>();
        List<LevelDTO> mission = new List<LevelDTO>();

        LevelDTO anyLevel = new LevelDTO();
        anyLevel.DestinationName = "Rio de Janeiro";
        anyLevel.SetLevelName("RioJaneiro");
        allLevels.Add(anyLevel);

        anyLevel = new LevelDTO();
        anyLevel.DestinationName = "Santorini";
        anyLevel.SetLevelName("Santorini");
        allLevels.Add(anyLevel);

        anyLevel = new LevelDTO();
        anyLevel.DestinationName = "Dubai";
        anyLevel.SetLevelName("Dubai");
        allLevels.Add(anyLevel);

        anyLevel = new LevelDTO();
        anyLevel.DestinationName = "Hong Kong";
        anyLevel.SetLevelName("HongKong");
        allLevels.Add(anyLevel);

        for (int i = 0; i < numberOfLevelsToGenerate; i++)
        {
            LevelDTO level = GetRandomLevel(allLevels);
            // Removing each pick keeps destinations unique within a mission, and at most four
            // draws from four entries means GetRandomLevel never returns null here.
            allLevels.Remove(level);
            mission.Add(level);
        }

        dto.Levels = mission.ToArray();
        dto.LevelNumber = 0;
        dto.CanCollectRewards = false;
        return dto;
    }

    private LevelDTO GetRandomLevel(List<LevelDTO> levels)
    {
        if (levels.Count > 0)
        {
            return levels[Random.Range(0, levels.Count)];
        }

        return null;
    }
}
