/*
 * Keeps the player's current mission on disk and hands it out. Awake reads the user level and
 * mission counter from PlayerPrefs. Start then loads the saved mission or generates one, and a won
 * mission with collectible rewards pays out and is replaced. GenerateMission uses the scripted
 * FirstLevels first and the overridable ConfigureLevelBasedOnUserLevel after that. Subclasses hook
 * in through SetUpUIForLevel and StartLevel, and every save and load uses the single file level0.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Midelio
{
    public class LevelController : MonoBehaviour
    {
        protected int _lastLevelNumber = 0;
        public MultipleLevelDTO[] FirstLevels;

        public int NumberOfLevels;

        protected List<LevelDTO> _currentLevels;

        protected List<Transform> _availablePositions;

        protected int _userLevel = 1;

        private void Awake()
        {
            Time.timeScale = 1;
            _userLevel = PlayerPrefs.GetInt("UL_CurrentLevel", 1);
            _lastLevelNumber = PlayerPrefs.GetInt("LastLevelNumber", 0);
        }

        private void Start()
        {
            LoadLastLevels();
        }

        private void LoadLastLevels()
        {
            _currentLevels = new List<LevelDTO>();

            LevelDTO dto = LoadLevelDTO<LevelDTO>(0);
            if(dto != null)
            {
                _currentLevels.Add(dto);
                SetUpUIForLevel(dto);

                if(dto.IsWon() && dto.CanCollectRewards)
                {
                    GiveRewards(dto);
                    dto.CanCollectRewards = false;
                }
            }
            else
            {
                GenerateMission();
            }

            SaveLastMissions();
        }

        protected virtual void SetUpUIForLevel(ISceneDTO dto)
        {
        }

        private void GiveRewards(LevelDTO dto)
        {
            // The stored selection index plus one scales every reward, so index 2 pays three times
            // each item amount.
            int multiplier = PlayerPrefs.GetInt("selected", 0) + 1;
            foreach (BF_Item item in dto.Rewards)
            {
                BFEventsUser.ItemAmountChanged(item.ItemKey, item.ItemAmount * multiplier);
            }

            BFEventsLevelSystem.RewardWasCollected(dto);
            dto.CanCollectRewards = false;

            // The paid mission is dropped, and a fresh one is generated and saved, so the file no
            // longer holds the paid mission.
            _currentLevels.Remove(dto);
            GenerateMission();
            SaveLastMissions();
        }

        public void GenerateMission()
        {
            LevelDTO nextLevelDTO;

            // With three FirstLevels, counters 0 to 2 come from the array and 3 onward are
            // generated.
            if(_lastLevelNumber < FirstLevels.Length)
            {
                nextLevelDTO = ConfigureLevelFromArray();
            }
            else
            {
                nextLevelDTO = ConfigureLevelBasedOnUserLevel();
            }

            SetUpUIForLevel(nextLevelDTO);
            _currentLevels.Add(nextLevelDTO);

            _lastLevelNumber++;

            // The counter is persisted here, and Awake reads it back under the same key.
            PlayerPrefs.SetInt("LastLevelNumber", _lastLevelNumber);
        }

        protected virtual LevelDTO ConfigureLevelFromArray()
        {
            return FirstLevels[_lastLevelNumber];
        }

        protected virtual LevelDTO ConfigureLevelBasedOnUserLevel()
        {
            LevelDTO dto = new LevelDTO();
            dto.LevelNumber = _lastLevelNumber;

            return dto;
        }

        private void SaveLastMissions()
        {
            int index = 0;
            foreach(LevelDTO levelDTO in _currentLevels)
            {
                // Each entry goes to slot 0, so the file ends up holding the last mission in the
                // list.
                SaveLevelDTO(levelDTO, 0);
                index ++;
            }
        }

        private void OnEnable()
        {
            BFEventsLevelSystem.OnRewardCanBeCollected += GiveRewards;
        }

        private void OnDisable()
        {
            BFEventsLevelSystem.OnRewardCanBeCollected -= GiveRewards;
        }

        public virtual void StartLevel()
        {
        }

        public static void SaveLevelDTO<T>(T dto, int levelNumber)
        {
            // The path is always persistentDataPath plus /level0; the levelNumber argument does
            // not change it.
            Serializer.SaveSerializableObjectToFile(dto, Application.persistentDataPath + string.Format("/level{0}", 0));
        }

        public static T LoadLevelDTO<T>(int levelNumber)
        {
            return Serializer.LoadSerializableObjectFromFile<T>(Application.persistentDataPath + string.Format("/level{0}", 0));
        }
    }
}
