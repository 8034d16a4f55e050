// Stand-in for Unity (the host, which no registry serves): the immediate-mode GUI and the textures of
// Resources, with only the members that the scripts and the start call. Nothing is rendered: each
// frame's draws are kept as lines for the start's `show`, and a button is pressed by a click that
// lands inside its rect in that frame.
using System;
using System.Buffers.Binary;
using System.IO;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;

        public static void DrawTexture(Rect position, Texture image) => Engine.Draw("texture " + image.name, position);

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => DrawTexture(position, image);

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.Draw("button " + style.name, position);
            return Input.mouseDown && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }

        public static void Label(Rect position, string text, GUIStyle style) => Engine.Draw("label \"" + text + "\"", position);
    }

    public enum ScaleMode
    {
        StretchToFill,
    }

    public class GUIStyle
    {
        public string name;
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public int fontSize;
        public float fixedWidth, fixedHeight;
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
        public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
    }

    public static class Resources
    {
        // src/Resources/<path>.png, copied beside the build; its size is read from the PNG header.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file))
                return null;
            byte[] png = File.ReadAllBytes(file);
            return new Texture2D { name = path, width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
