using System;
using UnityEngine.SceneManagement;

namespace Midelio
{
    public class GeneralEventSystem : Singleton<GeneralEventSystem>
    {
        public static event Action<ISceneDTO> OnLevelFinishedLoadingWithConfigEvent;

        // The last config given, so a level reloaded by LoadLevel gets it again.
        private ISceneDTO _config;

        private void OnEnable()
        {
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        private void OnDisable()
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }

        public void LoadLevel(string sceneName)
        {
            SceneManager.LoadScene(sceneName);
        }

        public void LoadLevelWithConfig(string sceneName, ISceneDTO config)
        {
            _config = config;
            LoadLevel(sceneName);
        }

        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            OnLevelFinishedLoadingWithConfigEvent?.Invoke(_config);
        }
    }
}
