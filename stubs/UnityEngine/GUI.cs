// A stand-in for the Unity engine: the immediate mode GUI, rendered as text. Each call prints a line
// with what it draws and where, and a button is pressed when this frame's click lies in its rect.
using System;

namespace UnityEngine
{
    public class Texture : Object { }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
    }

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

        public override string ToString() => $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})";
    }

    public static class GUI
    {
        public static GUISkin skin;

        public static void DrawTexture(Rect position, Texture image) => Console.WriteLine($"texture {image?.name} at {position}");

        public static void Label(Rect position, string text, GUIStyle style) =>
            Console.WriteLine($"label \"{text}\" {style.name} size {style.fontSize} at {position}");

        public static bool Button(Rect position, string text) => Press(position, $"\"{text}\"");

        public static bool Button(Rect position, string text, GUIStyle style) => Press(position, $"\"{text}\" {style.name}");

        public static bool Button(Rect position, Texture image, GUIStyle style) => Press(position, $"{image?.name} {style.name}");

        static bool Press(Rect r, string what)
        {
            Console.WriteLine($"button {what} at {r}");
            return Input.click is (float x, float y) && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
        }
    }
}
