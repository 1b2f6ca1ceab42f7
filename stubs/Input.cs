// Stands in for the Unity engine: touches, keys and tilt, which the host sets for each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum iPhoneTouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

    /// <summary>Positions in screen pixels from the bottom left.</summary>
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
        public TouchPhase phase;
    }

    public struct iPhoneTouch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
        public iPhoneTouchPhase phase;
    }

    public static class Input
    {
        /// <summary>Set by the host for one frame: touches, held keys, and a click on the GUI (pixels from the top left).</summary>
        public static Touch[] touches = new Touch[0];
        public static List<KeyCode> keys = new List<KeyCode>();
        public static Vector2? click;
        private static List<KeyCode> keysBefore = new List<KeyCode>();
        /// <summary>Kept until changed.</summary>
        public static Vector3 acceleration;
        public static Vector3 mousePosition;
        public static bool multiTouchEnabled;

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetKey(KeyCode key) => keys.Contains(key);

        /// <summary>True on the first frame the key is held.</summary>
        public static bool GetKeyDown(string name)
        {
            var key = Enum.Parse<KeyCode>(name, true);
            return keys.Contains(key) && !keysBefore.Contains(key);
        }

        public static float GetAxis(string axis) =>
            axis == "Vertical" ? Axis(KeyCode.UpArrow, KeyCode.DownArrow) : Axis(KeyCode.RightArrow, KeyCode.LeftArrow);

        private static float Axis(KeyCode plus, KeyCode minus) => GetKey(plus) ? 1 : GetKey(minus) ? -1 : 0;

        internal static void EndFrame()
        {
            keysBefore = keys;
            keys = new List<KeyCode>();
            touches = new Touch[0];
            click = null;
        }
    }

    public static class iPhoneInput
    {
        public static int touchCount => Input.touchCount;

        public static iPhoneTouch[] touches => Array.ConvertAll(Input.touches, t => new iPhoneTouch
        {
            position = t.position, deltaPosition = t.deltaPosition, deltaTime = t.deltaTime, phase = (iPhoneTouchPhase)t.phase
        });
    }
}
