// Stand-in for the Unity engine (not the engine): values, time, input, logging, settings and attributes.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0f, 0f);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1f };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1f, 1f, 1f);
        public static Color black => new Color(0f, 0f, 0f);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
    }

    public static class ColorUtility
    {
        // Parses #RRGGBB and #RRGGBBAA.
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = default;
            // Only # with six or eight hex digits parses here; Unity also takes #RGB, #RGBA and
            // names such as red.
            if (htmlString == null || !htmlString.StartsWith("#") || (htmlString.Length != 7 && htmlString.Length != 9)) return false;
            if (!uint.TryParse(htmlString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v)) return false;
            if (htmlString.Length == 7) v = (v << 8) | 0xFF;
            color = new Color((v >> 24) / 255f, ((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f);
            return true;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0f, 1f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float Log10(float f) => (float)Math.Log10(f);
        public static float Abs(float f) => Math.Abs(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    /// <summary>
    /// Only None and Escape exist here, while Unity's KeyCode names every key, so the host's key
    /// command accepts only these names.
    /// </summary>
    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        static bool mouseDown;
        static KeyCode keyDown;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && keyDown == key;

        /// <summary>Host: the key is down for the next frame.</summary>
        public static void PressKey(KeyCode key) => keyDown = key;

        internal static void PressMouse(Vector3 position)
        {
            mousePosition = position;
            mouseDown = true;
        }

        internal static void EndFrame()
        {
            mouseDown = false;
            keyDown = KeyCode.None;
        }
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        /// <summary>The cursor image now shown (null: the system's).</summary>
        public static Texture2D current { get; internal set; }
        /// <summary>
        /// Hotspot and mode are ignored and the texture is only recorded; Unity changes the cursor
        /// on screen and has no current property.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => current = texture;
    }

    public static class Application
    {
        /// <summary>Host: the game asked to stop.</summary>
        public static bool quitRequested { get; internal set; }
        /// <summary>
        /// This only sets a flag that the host checks after each frame; Unity closes the player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are held in memory, wiped by Engine.Reset, and limited to floats; Unity keeps
        /// PlayerPrefs on disk between runs.
        /// </summary>
        internal static readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out float v) ? v : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public class AudioSource : Behaviour
    {
        float position;
        public AudioClip clip;
        public bool playOnAwake = true, loop;
        public float pitch = 1f, volume = 1f;

        /// <summary>The clip last played once with PlayOneShot.</summary>
        public AudioClip lastPlayedOnce { get; private set; }

        public bool isPlaying { get; private set; }
        public float time { get => position; set => position = value; }

        void Awake()
        {
            if (playOnAwake) Play();
        }

        public void Play() => isPlaying = clip != null;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip oneShot) => lastPlayedOnce = oneShot;

        public void Stop()
        {
            isPlaying = false;
            position = 0f;
        }

        internal override void Tick(float dt)
        {
            if (!isPlaying) return;
            position += dt * pitch;
            if (position < clip.length) return;
            if (loop) position %= clip.length;
            else Stop();
        }
    }
}
