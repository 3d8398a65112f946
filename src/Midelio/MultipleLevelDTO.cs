/*
 * Presents a sequence of levels as one level, where the first level not yet won answers name and
 * result calls, and only after every level is won do these fall back to the base level's own.
 */
using System;

namespace Midelio
{
    /// <summary>
    /// A mission of destinations played in order; once all are won, name and result are its own.
    /// </summary>
    [Serializable]
    public class MultipleLevelDTO : LevelDTO
    {
        public LevelDTO[] Levels;

        /// <summary>
        /// Scans in array order and stops at the first level not won, so later levels are not
        /// checked; returns null when all are won or the array is empty.
        /// </summary>
        public LevelDTO GetCurrentLevel()
        {
            foreach (LevelDTO level in Levels)
            {
                if (!level.IsWon())
                {
                    return level;
                }
            }

            return null;
        }

        public override string GetLevelName()
        {
            LevelDTO current = GetCurrentLevel();
            return current != null ? current.GetLevelName() : base.GetLevelName();
        }

        public override void SetResult(bool isWon)
        {
            LevelDTO current = GetCurrentLevel();
            if (current != null)
            {
                current.SetResult(isWon);
            }
            else
            {
                base.SetResult(isWon);
            }
        }
    }
}
