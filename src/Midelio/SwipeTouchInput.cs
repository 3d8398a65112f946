using UnityEngine;

namespace Midelio
{
    public class SwipeTouchInput : TouchInput
    {
        public Vector2 SwipeDelta;
    }
}
