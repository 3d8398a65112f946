using UnityEngine;

namespace Midelio
{
    public class StickTouchInput : TouchInput
    {
        public Vector2 Direction;
    }
}
