// Stand-in for UnityEngine.GUI and Rect (Unity engine): immediate-mode labels kept as text for the player to print.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A screen rectangle in pixels.</summary>
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>Draws during OnGUI; what is drawn is collected by EngineLoop.DrawGUI.</summary>
    public static class GUI
    {
        internal static List<string> sDrawn;

        public static void Label(Rect position, string text)
        {
            if (sDrawn != null)
                sDrawn.Add(text);
        }
    }
}
