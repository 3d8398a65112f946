/*
 * Clicking the object loads the scene named by its Config and passes Config along as that scene's
 * data.
 */
using UnityEngine;

namespace Midelio
{
    public class LevelButton : MonoBehaviour
    {
        public LevelDTO Config;

        [HideInInspector]
        public int LevelNumber
        {
            // Throws if Config is unset.
            get{ return Config.LevelNumber; }
        }

        void OnMouseDown()
        {
            OnClick();
        }

        public virtual void OnClick()
        {
            Singleton<GeneralEventSystem>.Instance.LoadLevelWithConfig(Config.GetLevelName(), Config);
        }
    }
}
