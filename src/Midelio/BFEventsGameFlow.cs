using System;

namespace Midelio
{
    public static class BFEventsGameFlow
    {
        public static event Action OnGameWon;
        public static event Action OnGameLost;

        public static void GameWon()
        {
            OnGameWon?.Invoke();
        }

        public static void GameLost()
        {
            OnGameLost?.Invoke();
        }
    }
}
