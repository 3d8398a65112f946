using System;

namespace Midelio
{
    public static class BFEventsTouchInput
    {
        public static event Action<TouchInput> OnClick;
        public static event Action<TouchInput> OnPress;
        public static event Action<TouchInput> OnRelease;
        public static event Action<StickTouchInput> OnStickMoved;
        public static event Action<SwipeTouchInput> OnSwipe;

        public static void Click(TouchInput input)
        {
            OnClick?.Invoke(input);
        }

        public static void Press(TouchInput input)
        {
            OnPress?.Invoke(input);
        }

        public static void Release(TouchInput input)
        {
            OnRelease?.Invoke(input);
        }

        public static void StickMoved(StickTouchInput input)
        {
            OnStickMoved?.Invoke(input);
        }

        public static void Swipe(SwipeTouchInput input)
        {
            OnSwipe?.Invoke(input);
        }
    }
}
