// Stand-in for the Unity engine: Input, Touch, TouchPhase (fed by EngineHost between frames).
namespace UnityEngine
{
    /// <summary>
    /// Unity's TouchPhase also has a Canceled phase, which this stub leaves out.
    /// </summary>
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3], pressed = new bool[3], downThisFrame = new bool[3];

        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButtonDown(int button) => downThisFrame[button];

        internal static void SetButton(int button, bool down)
        {
            if (down && !held[button]) pressed[button] = true;
            held[button] = down;
        }

        internal static void BeginFrame()
        {
            for (int i = 0; i < held.Length; i++) { downThisFrame[i] = pressed[i]; pressed[i] = false; }
        }
    }
}
