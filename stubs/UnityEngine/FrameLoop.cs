// A plain stand-in for the Unity engine: the frame loop a host runs, with its time, keys and dice.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { None, Space, LeftArrow, RightArrow, UpArrow, DownArrow }

    public static class Input
    {
        internal static KeyCode pressed;
        internal static KeyCode held;

        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == pressed;

        // Raw -1, 0 or 1 from the arrow keys held, with no smoothing.
        public static float GetAxis(string axis)
        {
            KeyCode plus = axis == "Horizontal" ? KeyCode.RightArrow : KeyCode.UpArrow;
            KeyCode minus = axis == "Horizontal" ? KeyCode.LeftArrow : KeyCode.DownArrow;
            return held == plus ? 1 : held == minus ? -1 : 0;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random dice = new System.Random();

        public static int Range(int min, int max) => dice.Next(min, max);
    }

    public static class FrameLoop
    {
        public const float FrameTime = 1f / 60;
        private const double FixedStep = 0.02;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static long frames;
        private static double time;
        private static double fixedTime;

        // Forgets every object and starts time again, for a fresh scene.
        public static void Reset()
        {
            objects.Clear();
            frames = 0;
            time = fixedTime = 0;
            Time.timeScale = 1;
            Time.realtimeSinceStartup = 0;
        }

        // One frame with the key held (KeyCode.None for none), and pressed down in it when pressed is true.
        public static void Step(KeyCode key, bool pressed)
        {
            Input.held = key;
            Input.pressed = pressed ? key : KeyCode.None;
            frames++;
            Time.realtimeSinceStartup = (float)(frames / 60.0);
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            while (fixedTime + FixedStep <= time)
            {
                fixedTime += FixedStep;
                Call("FixedUpdate");
            }
            Call("Update");
        }

        // Calls the method on every enabled behaviour of every active object, after its Start.
        private static void Call(string method)
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (!gameObject.activeSelf || !(component is MonoBehaviour behaviour) || !behaviour.enabled)
                    {
                        continue;
                    }
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        Invoke(behaviour, "Start");
                    }
                    Invoke(behaviour, method);
                }
            }
        }

        private static void Invoke(MonoBehaviour behaviour, string method)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            behaviour.GetType().GetMethod(method, flags)?.Invoke(behaviour, null);
        }
    }
}
