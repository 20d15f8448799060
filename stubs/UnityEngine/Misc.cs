// Stands in for Unity's input, application, logging, gizmos, material, UI image and attributes.
// Not Unity: the host says which keys and buttons are held in each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { A, D, S, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

        /// <summary>The host's: the keys (KeyCode names) and buttons held in the coming frame.</summary>
        public static void Hold(params string[] names)
        {
            before = held;
            held = new HashSet<string>(names);
        }

        static bool Down(string name) => held.Contains(name) && !before.Contains(name);

        /// <summary>
        /// Only "Horizontal" is read, from the arrow keys. Unity also smooths GetAxis, which here
        /// equals GetAxisRaw.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);
        public static float GetAxisRaw(string axisName) => axisName != "Horizontal" ? 0
            : (held.Contains("RightArrow") ? 1 : 0) - (held.Contains("LeftArrow") ? 1 : 0);
        public static bool GetButtonDown(string buttonName) => Down(buttonName);
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => Down(key.ToString());
    }

    public static class Application
    {
        public static event Action quitting;
        internal static void ClearQuitting() => quitting = null;
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine($"[log] {message}");
        public static void LogWarning(object message) => Console.WriteLine($"[warning] {message}");
        /// <summary>There is nothing to draw on.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    /// <summary>There is nothing to draw on.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(params Type[] types) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1;
        public Color color = Color.white;
    }
}
