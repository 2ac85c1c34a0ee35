// Stand-in for the Unity engine (not rebuilt): Input, fed by Engine.Tap / PressKey / ReleaseKey for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32
    }

    public static class Input
    {
        internal static bool pendingMouseDown, mouseDown;
        internal static readonly HashSet<KeyCode> pendingKeysDown = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<string> pendingKeysUp = new HashSet<string>(), keysUp = new HashSet<string>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool multiTouchEnabled { get; set; } = true;

        /// <summary>
        /// Only button 0 is ever reported here, unlike Unity, which also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        /// <summary>
        /// An unknown name gives false here; Unity throws for it.
        /// </summary>
        public static bool GetKeyUp(string name) => keysUp.Contains(name.ToLowerInvariant());

        internal static void BeginFrame()
        {
            mouseDown = pendingMouseDown;
            pendingMouseDown = false;
            keysDown.UnionWith(pendingKeysDown);
            pendingKeysDown.Clear();
            keysUp.UnionWith(pendingKeysUp);
            pendingKeysUp.Clear();
        }

        internal static void EndFrame()
        {
            mouseDown = false;
            keysDown.Clear();
            keysUp.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            pendingMouseDown = false;
            pendingKeysDown.Clear();
            pendingKeysUp.Clear();
            mousePosition = Vector3.zero;
            multiTouchEnabled = true;
        }
    }
}
