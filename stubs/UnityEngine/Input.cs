// Stand-in for UnityEngine.Input: keys, mouse button 0, up to two touches and the accelerometer, all set by the host
// (SetKey, SetTouch, SetSecondTouch, SetAcceleration). A key pressed since the last frame is down (GetKeyDown) for one frame.
// Key names are the engine's: "a", "1", "space", "backspace", "left ctrl", "page up".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> _pressed = new HashSet<KeyCode>();
        private static HashSet<KeyCode> _down = new HashSet<KeyCode>();
        private static bool _touching;
        private static Vector2 _touchPosition;
        private static bool _secondTouching;
        private static Vector2 _secondTouchPosition;

        public static bool GetKey(KeyCode key) => _held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => _down.Contains(key);
        public static bool GetKeyDown(string name) => TryParseKey(name, out KeyCode key) && GetKeyDown(key);
        public static bool GetMouseButton(int button) => button == 0 && _touching;
        public static Vector3 mousePosition { get; private set; }
        public static Vector3 acceleration { get; private set; }
        public static int touchCount => _touching ? (_secondTouching ? 2 : 1) : 0;

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touchCount) throw new ArgumentException("Index out of bounds.");
            Touch touch = new Touch();
            touch.position = index == 0 ? _touchPosition : _secondTouchPosition;
            return touch;
        }

        /// <summary>Host side: hold or release a key.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (!down) _held.Remove(key);
            else if (_held.Add(key)) _pressed.Add(key);
        }

        /// <summary>Host side: the accelerometer reading.</summary>
        public static void SetAcceleration(Vector3 reading) => acceleration = reading;

        /// <summary>Host side: one finger at a screen position, or none; also mouse button 0 and mousePosition.</summary>
        public static void SetTouch(bool down, Vector2 screenPos)
        {
            _touching = down;
            _touchPosition = screenPos;
            mousePosition = new Vector3(screenPos.x, screenPos.y, 0);
            if (!down) _secondTouching = false;
        }

        /// <summary>Host side: a second finger at a screen position while the first is down, or none.</summary>
        public static void SetSecondTouch(bool down, Vector2 screenPos)
        {
            _secondTouching = down;
            _secondTouchPosition = screenPos;
        }

        internal static void BeginFrame()
        {
            _down = new HashSet<KeyCode>(_pressed);
            _pressed.Clear();
        }

        private static bool TryParseKey(string name, out KeyCode key)
        {
            string enumName = name.Trim().ToLowerInvariant();
            if (enumName.Length == 1 && char.IsDigit(enumName[0])) enumName = "alpha" + enumName;
            else if (enumName == "up" || enumName == "down" || enumName == "left" || enumName == "right") enumName += "arrow";
            enumName = enumName.Replace("ctrl", "control").Replace("cmd", "command").Replace(" ", "");
            return Enum.TryParse(enumName, true, out key) && !char.IsDigit(enumName[0]);
        }
    }
}
