// Stands in for the Unity engine's immediate GUI, which is the renderer here: nothing is drawn, but
// each call made in OnGUI is kept as a line of what the screen shows, for the host to print, and a
// button answers the frame's click.
using System;
using System.Collections.Generic;
using System.Linq;
using static System.FormattableString;

namespace UnityEngine
{
    public class GUIStyle
    {
        public Font font;

        public static implicit operator GUIStyle(string name) => new GUIStyle();
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle();
        public GUIStyle button = new GUIStyle();
    }

    public class GUIContent
    {
        public static readonly GUIContent none = new GUIContent();
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        private static readonly GUISkin defaultSkin = new GUISkin();
        private static GUISkin current = defaultSkin;
        /// <summary>How far the Window and ScrollView being drawn move what is inside them.</summary>
        private static Vector2 offset;
        private static readonly Stack<Vector2> outer = new Stack<Vector2>();
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = new Color(1);

        /// <summary>Set to null, it gives back the default skin.</summary>
        public static GUISkin skin { get => current; set => current = value ?? defaultSkin; }

        /// <summary>Each script's OnGUI starts from the defaults.</summary>
        internal static void Reset()
        {
            skin = null;
            matrix = Matrix4x4.identity;
            color = new Color(1);
            offset = Vector2.zero;
            outer.Clear();
        }

        public static Rect Window(int id, Rect rect, WindowFunction func, string text)
        {
            Show("Window", text, rect);
            Inside(new Vector2(rect.x, rect.y));
            func(id);
            offset = outer.Pop();
            return rect;
        }

        /// <summary>The scroll position is kept within the content, as in the engine.</summary>
        public static Vector2 BeginScrollView(Rect view, Vector2 scroll, Rect content, bool alwaysHorizontal, bool alwaysVertical)
        {
            scroll = new Vector2(Math.Clamp(scroll.x, 0, Math.Max(0, content.width - view.width)), Math.Clamp(scroll.y, 0, Math.Max(0, content.height - view.height)));
            Inside(new Vector2(view.x - scroll.x, view.y - scroll.y));
            return scroll;
        }

        public static void EndScrollView() => offset = outer.Pop();

        private static void Inside(Vector2 move)
        {
            outer.Push(offset);
            offset = new Vector2(offset.x + move.x, offset.y + move.y);
        }

        public static void Box(Rect position, string text, GUIStyle style = null) => Show("Box", text, position);

        public static void Box(Rect position, GUIContent content, GUIStyle style) => Show("Box", "", position);

        public static void Label(Rect position, string text, GUIStyle style = null) => Show("Label", text, position);

        public static void DrawTexture(Rect position, Texture image) => Show("DrawTexture", image.name, position);

        public static bool Button(Rect position, string text) => Clicked(Show("Button", text, position));

        public static bool Button(Rect position, Texture image, GUIStyle style) => Clicked(Show("Button", image.name, position));

        private static bool Clicked(Rect place)
        {
            if (!(Input.click is Vector2 click && place.Contains(click))) return false;
            Input.click = null;
            return true;
        }

        /// <summary>Keeps the line and gives the rect's place on screen: moved by its Window and ScrollView, then taken through the matrix.</summary>
        private static Rect Show(string kind, string text, Rect rect)
        {
            var corners = new[] { (rect.x, rect.y), (rect.x + rect.width, rect.y), (rect.x, rect.y + rect.height), (rect.x + rect.width, rect.y + rect.height) }
                .Select(c => matrix.MultiplyPoint3x4(new Vector3(c.Item1 + offset.x, c.Item2 + offset.y, 0))).ToList();
            float left = corners.Min(c => c.x), top = corners.Min(c => c.y);
            var place = new Rect(left, top, corners.Max(c => c.x) - left, corners.Max(c => c.y) - top);
            var turned = MathF.Round(MathF.Atan2(matrix[1, 0], matrix[0, 0]) * 180 / MathF.PI);
            Engine.screen.Add(Invariant($"{kind} \"{text}\" {place}") + (color.a < 1 ? Invariant($" alpha {color.a:0.##}") : "") + (turned != 0 ? Invariant($" turned {turned}") : ""));
            return place;
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot) =>
            GUI.matrix = Matrix4x4.TRS(new Vector3(pivot.x, pivot.y, 0), Quaternion.Euler(0, 0, angle), Vector3.one)
                * Matrix4x4.TRS(new Vector3(-pivot.x, -pivot.y, 0), Quaternion.identity, Vector3.one) * GUI.matrix;
    }
}
