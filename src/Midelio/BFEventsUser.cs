using System;

namespace Midelio
{
    public static class BFEventsUser
    {
        public static event Action<BFKItemKeys, int> OnItemAmountChanged;

        public static void ItemAmountChanged(BFKItemKeys itemKey, int amount)
        {
            OnItemAmountChanged?.Invoke(itemKey, amount);
        }
    }
}
