using System;

namespace Midelio
{
    public static class BFEventsLevelSystem
    {
        public static event Action<LevelDTO> OnRewardCanBeCollected;
        public static event Action<LevelDTO> OnRewardWasCollected;

        public static void RewardCanBeCollected(LevelDTO dto)
        {
            OnRewardCanBeCollected?.Invoke(dto);
        }

        public static void RewardWasCollected(LevelDTO dto)
        {
            OnRewardWasCollected?.Invoke(dto);
        }
    }
}
