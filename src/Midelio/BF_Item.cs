using System;

namespace Midelio
{
    [Serializable]
    public class BF_Item
    {
        public string ItemName;
        public BFKItemKeys ItemKey;
        public int ItemAmount;

        public BF_Item(string itemName, BFKItemKeys itemKey, int itemAmount)
        {
            ItemName = itemName;
            ItemKey = itemKey;
            ItemAmount = itemAmount;
        }
    }
}
