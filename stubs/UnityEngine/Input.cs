// Stand-in for UnityEngine.Input. The host sets the mouse, the keys held and the axes.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition;
        /// <summary>Set by the host: whether the left mouse button is held.</summary>
        public static bool mouseButton;

        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> wentDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => wentDown.Contains(key);
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && GetKeyDown(KeyCode.Space);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        /// <summary>Set by the host: a key goes down or up.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down) held.Add(key);
            else held.Remove(key);
        }

        /// <summary>Set by the host: an axis holds this value until set again.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        /// <summary>Set by the host: nothing held, no axis moved.</summary>
        public static void Reset()
        {
            held.Clear();
            axes.Clear();
            mouseButton = false;
        }

        internal static void NextFrame()
        {
            wentDown.Clear();
            foreach (KeyCode key in held)
                if (!heldLastFrame.Contains(key)) wentDown.Add(key);
            heldLastFrame.Clear();
            heldLastFrame.UnionWith(held);
        }
    }
}
