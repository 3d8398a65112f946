using Midelio;
using UnityEngine;

public class GameLevelControllerExample : MonoBehaviour
{
    private LevelDTO _dto;

    private void Awake()
    {
        // _dto is only set by this event; a win or loss before it arrives would use a null _dto.
        GeneralEventSystem.OnLevelFinishedLoadingWithConfigEvent += LevelLoaded;
    }

    private void OnDestroy()
    {
        GeneralEventSystem.OnLevelFinishedLoadingWithConfigEvent -= LevelLoaded;
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void OnEnable()
    {
        BFEventsGameFlow.OnGameWon += GameWon;
        BFEventsGameFlow.OnGameLost += GameLost;
    }

    private void OnDisable()
    {
        BFEventsGameFlow.OnGameWon -= GameWon;
        BFEventsGameFlow.OnGameLost -= GameLost;
    }

    private void GameLost()
    {
        // A mission's result is saved before the scene changes so it is on disk when the map reads
        // it; a single level's is not, as the one save file holds the mission.
        _dto.SetResult(false);
        if (_dto is MultipleLevelDTO)
        {
            LevelController.SaveLevelDTO(_dto, _dto.LevelNumber);
        }

        // A loss reloads the level scene, and a win returns to the map.
        Singleton<GeneralEventSystem>.Instance.LoadLevel("LevelExample");
    }

    private void GameWon()
    {
        _dto.SetResult(true);
        if (_dto is MultipleLevelDTO)
        {
            LevelController.SaveLevelDTO(_dto, _dto.LevelNumber);
        }

        Singleton<GeneralEventSystem>.Instance.LoadLevel("MapExample");
    }

    private void LevelLoaded(ISceneDTO obj)
    {
        // Throws InvalidCastException unless the loaded config is a LevelDTO.
        _dto = (LevelDTO) obj;
    }
}
