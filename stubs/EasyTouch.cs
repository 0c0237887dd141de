// Stand-in for EasyTouch (HedgehogTeam.EasyTouch): its gesture events, raised by the host's typed
// swipes and pinches instead of fingers. No raycast is made, so a gesture picks no object.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public GameObject pickedObject;
        public float deltaPinch;
        internal float x;
        internal float y;

        // The touch on a plane at that distance from the camera: a screen pixel is a hundredth of a unit.
        public Vector3 GetTouchToWorldPoint(float z)
        {
            return new Vector3((x - Screen.width / 2f) / 100f, (y - Screen.height / 2f) / 100f, z);
        }
    }

    public class EasyTouch
    {
        public delegate void GestureHandler(Gesture gesture);

        public static event GestureHandler On_Swipe;
        public static event GestureHandler On_SwipeStart;
        public static event GestureHandler On_SwipeEnd;
        public static event GestureHandler On_TouchStart2Fingers;
        public static event GestureHandler On_PinchIn;
        public static event GestureHandler On_PinchOut;
        public static event GestureHandler On_PinchEnd;

        private static bool enablePinch = true;

        // No twist is raised here.
        public static void SetEnableTwist(bool enable)
        {
        }

        public static void SetEnablePinch(bool enable)
        {
            enablePinch = enable;
        }

        // For the host: one finger from (x0, y0) to (x1, y1), in screen pixels.
        public static void Swipe(float x0, float y0, float x1, float y1)
        {
            Raise(On_SwipeStart, new Gesture { x = x0, y = y0 });
            Raise(On_Swipe, new Gesture { x = x1, y = y1 });
            Raise(On_SwipeEnd, new Gesture { x = x1, y = y1 });
        }

        // For the host: two fingers closing (in) or opening (out) by that many pixels.
        public static void Pinch(bool pinchIn, float amount)
        {
            Gesture gesture = new Gesture { x = Screen.width / 2f, y = Screen.height / 2f, deltaPinch = amount };
            Raise(On_TouchStart2Fingers, gesture);
            if (enablePinch)
            {
                Raise(pinchIn ? On_PinchIn : On_PinchOut, gesture);
                Raise(On_PinchEnd, gesture);
            }
        }

        private static void Raise(GestureHandler handler, Gesture gesture)
        {
            if (handler != null)
            {
                Engine.Call(() => handler(gesture));
            }
        }

        internal static void Reset()
        {
            On_Swipe = On_SwipeStart = On_SwipeEnd = On_TouchStart2Fingers = On_PinchIn = On_PinchOut = On_PinchEnd = null;
            enablePinch = true;
        }
    }
}
