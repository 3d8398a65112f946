/*
 * Holds one level's data: scene name, number, rewards, destination and win flag. SetResult records
 * the outcome that IsWon reports, and the accessors are virtual so subclasses can replace them.
 */
using System;
using UnityEngine;

namespace Midelio
{
    [Serializable]
    public class LevelDTO : ISceneDTO
    {
        [SerializeField] private string _sceneName;

        public int LevelNumber;
        public BF_Item[] Rewards;

        private bool _isWon = false;

        [HideInInspector]
        public bool CanCollectRewards;

        public string DestinationName;

        public float Hapiness = -1;

        public LevelDTO()
        {
        }

        public virtual string GetLevelName()
        {
            return _sceneName;
        }

        public virtual void SetLevelName(string sceneName)
        {
            _sceneName = sceneName;
        }

        public virtual bool IsWon()
        {
            return _isWon;
        }

        public virtual void SetResult(bool isWon)
        {
            _isWon = isWon;
        }
    }
}
