// A stand-in for the Unity engine (not Unity's code): Input and KeyCode. The host says what is
// pressed in each frame through the lowerCamelCase members, which are not Unity's.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        // Held keys and mouse buttons (as Mouse0..Mouse2) with the frames they stay held.
        static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        static Vector3 pointer;
        static Vector3 lastPointer;
        static Vector2 scroll;

        public static bool GetKey(KeyCode key) { return held.ContainsKey(key); }

        // True only in the first frame the key is held.
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        public static bool anyKey { get { return held.Count > 0; } }

        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(KeyCode.Mouse0 + button); }

        public static Vector3 mousePosition { get { return pointer; } }
        public static Vector2 mouseScrollDelta { get { return scroll; } }

        // "Mouse X"/"Mouse Y": the pointer's move in this frame, in pixels times 0.1 (Unity's
        // default mouse sensitivity); any other axis is 0.
        public static float GetAxis(string axisName)
        {
            if (axisName == "Mouse X") return (pointer.x - lastPointer.x) * 0.1f;
            if (axisName == "Mouse Y") return (pointer.y - lastPointer.y) * 0.1f;
            return 0f;
        }

        //====== stand-in only: set by the host before a frame
        // Holds the key for the next frames frames (at least 1); it is "down" in the first.
        public static void holdKey(KeyCode key, int frames)
        {
            if (!held.ContainsKey(key)) down.Add(key);
            held[key] = frames < 1 ? 1 : frames;
        }

        public static void holdMouseButton(int button, int frames) { holdKey(KeyCode.Mouse0 + button, frames); }

        // Screen pixels, (0, 0) bottom left.
        public static void setMousePosition(Vector3 position) { pointer = position; }

        public static void setScrollDelta(Vector2 delta) { scroll = delta; }

        // After a frame: "down" and "up" flags clear, held keys count down, the ones that run out
        // are "up" in the next frame, the scroll delta is used up.
        public static void endFrame()
        {
            down.Clear();
            up.Clear();
            foreach (KeyCode k in new List<KeyCode>(held.Keys))
            {
                if (--held[k] <= 0)
                {
                    held.Remove(k);
                    up.Add(k);
                }
            }
            lastPointer = pointer;
            scroll = Vector2.zero;
        }

        internal static void clear()
        {
            held.Clear();
            down.Clear();
            up.Clear();
            pointer = Vector3.zero;
            lastPointer = Vector3.zero;
            scroll = Vector2.zero;
        }
    }

    //============================================
    // Unity's values: they are saved as ints and scanned by number.
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
        Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106,
        K = 107, L = 108, M = 109, N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116,
        U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127,
        Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260,
        Keypad5 = 261, Keypad6 = 262, Keypad7 = 263, Keypad8 = 264, Keypad9 = 265,
        KeypadPeriod = 266,
        KeypadDivide = 267,
        KeypadMultiply = 268,
        KeypadMinus = 269,
        KeypadPlus = 270,
        KeypadEnter = 271,
        KeypadEquals = 272,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Insert = 277,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289,
        F9 = 290, F10 = 291, F11 = 292, F12 = 293, F13 = 294, F14 = 295, F15 = 296,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329,
        JoystickButton0 = 330, JoystickButton1 = 331, JoystickButton2 = 332, JoystickButton3 = 333,
        JoystickButton4 = 334, JoystickButton5 = 335, JoystickButton6 = 336, JoystickButton7 = 337,
        JoystickButton8 = 338, JoystickButton9 = 339, JoystickButton10 = 340, JoystickButton11 = 341,
        JoystickButton12 = 342, JoystickButton13 = 343, JoystickButton14 = 344, JoystickButton15 = 345,
        JoystickButton16 = 346, JoystickButton17 = 347, JoystickButton18 = 348, JoystickButton19 = 349,
        Joystick1Button0 = 350, Joystick1Button1 = 351, Joystick1Button2 = 352, Joystick1Button3 = 353,
        Joystick1Button4 = 354, Joystick1Button5 = 355, Joystick1Button6 = 356, Joystick1Button7 = 357,
        Joystick1Button8 = 358, Joystick1Button9 = 359, Joystick1Button10 = 360, Joystick1Button11 = 361,
        Joystick1Button12 = 362, Joystick1Button13 = 363, Joystick1Button14 = 364, Joystick1Button15 = 365,
        Joystick1Button16 = 366, Joystick1Button17 = 367, Joystick1Button18 = 368, Joystick1Button19 = 369
    }
}
