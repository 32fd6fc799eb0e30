// Engine stand-in: Unity's immediate-mode GUI; each frame's draws are recorded for the renderer stand-in.
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class GUI
    {
        public static Color color { get; set; } = new Color(1, 1, 1);
        public static int depth { get; set; }
        public static Matrix4x4 matrix { get; set; }
        public static GUISkin skin { get; set; }

        internal static void BeginFrame() { color = new Color(1, 1, 1); matrix = new Matrix4x4(); }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image != null) Engine.Draw("texture " + (image.name == "" ? "(plain)" : image.name), position);
        }
        public static void Label(Rect position, string text) { Label(position, text, GUIStyle.none); }
        public static void Label(Rect position, string text, GUIStyle style)
        {
            Engine.Draw("label \"" + Regex.Replace(text ?? "", "<[^>]*>", "") + "\"", position);
        }
        /// <summary>
        /// Returns the scroll position it was given, so nothing ever scrolls; Unity updates it from
        /// user input.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) { return scrollPosition; }
        public static void EndScrollView() { }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            // Unity multiplies the current matrix by the rotation, but this stub adds the angle
            // and keeps only the last pivot.
            GUI.matrix = new Matrix4x4 { angle = GUI.matrix.angle + angle, pivot = pivotPoint };
        }
    }

    public class GUIStyle
    {
        public static GUIStyle none { get { return new GUIStyle(); } }
        public int fontSize { get; set; } = 12;
        /// <summary>Text measured at about half the font size per character.</summary>
        public Vector2 CalcSize(GUIContent content)
        {
            return new Vector2((content.text ?? "").Length * fontSize * 0.5f, fontSize * 1.2f);
        }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class GUISkin : Object { }
}
