// Stand-in for Unity (not Unity itself): value types, math, time, input, screen, application paths, Debug, PlayerPrefs, JsonUtility.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public float sqrMagnitude => x * x + y * y + z * z;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Math.Clamp(t, 0, 1); return a + (b - a) * t; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            return Normalize(new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t));
        }
        /// <summary>
        /// Only a forward vector is taken and the shortest rotation from +Z is built, so roll is
        /// left free; Unity's LookRotation also aligns with an up vector, which defaults to world
        /// up.
        /// </summary>
        internal static Quaternion LookRotation(Vector3 forward)
        {
            float len = (float)Math.Sqrt(forward.sqrMagnitude);
            if (len == 0) return identity;
            Vector3 f = forward * (1 / len);
            if (f.z < -0.9999f) return new Quaternion(0, 1, 0, 0);
            return Normalize(new Quaternion(-f.y, f.x, 0, 1 + f.z));
        }
        static Quaternion Normalize(Quaternion q)
        {
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return n == 0 ? identity : new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }
        static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color yellow => new Color(1, 0.92156863f, 0.015686275f, 1);
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public struct Rect
    {
        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Vector2 position { get => new Vector2(x, y); set { x = value.x; y = value.y; } }
        public Vector2 size { get => new Vector2(width, height); set { width = value.x; height = value.y; } }
        public static bool operator ==(Rect lhs, Rect rhs) => lhs.x == rhs.x && lhs.y == rhs.y && lhs.width == rhs.width && lhs.height == rhs.height;
        public static bool operator !=(Rect lhs, Rect rhs) => !(lhs == rhs);
        public override bool Equals(object other) => other is Rect r && this == r;
        public override int GetHashCode() => HashCode.Combine(x, y, width, height);
    }

    public struct Bounds
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public void Encapsulate(Vector3 point)
        {
            Vector3 h = size * 0.5f, min = center - h, max = center + h;
            min = new Vector3(Math.Min(min.x, point.x), Math.Min(min.y, point.y), Math.Min(min.z, point.z));
            max = new Vector3(Math.Max(max.x, point.x), Math.Max(max.y, point.y), Math.Max(max.z, point.z));
            center = (min + max) * 0.5f;
            size = max - min;
        }
    }

    public struct Mathf
    {
        public static float PingPong(float t, float length)
        {
            float span = length * 2, r = t - (float)Math.Floor(t / span) * span;
            return length - Math.Abs(r - length);
        }
        public static float Round(float f) => (float)Math.Round(f);
        public static int Abs(int value) => Math.Abs(value);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// NextDouble stays below 1, so maxInclusive is never returned here, unlike Unity, whose
        /// float Range can return its maximum.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive > minInclusive ? random.Next(minInclusive, maxExclusive) : minInclusive;
    }

    public enum KeyCode { C, L, O, T, Alpha1, Alpha3, UpArrow, DownArrow, RightArrow, LeftArrow, PageUp, PageDown, F2, F3, F5, F6, F7, F11, Return }

    public static class Input
    {
        /// <summary>
        /// Keys are read from the set that Engine fills, not from a keyboard as in Unity.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Width, height and safe area start as fixed 1920x1080 values and change only when
        /// assigned, whereas Unity reports the real display.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static Rect safeArea { get; set; } = new Rect(0, 0, 1920, 1080);
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
    }

    public static class Application
    {
        static string checkout;
        public static int targetFrameRate { get; set; } = -1;
        public static string dataPath => Setting("UNITY_DATA_PATH") ?? Path.Combine(Checkout, "src", "Assets");
        public static string persistentDataPath
        {
            get { var p = Setting("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine(Checkout, ".persistent"); Directory.CreateDirectory(p); return p; }
        }
        /// <summary>
        /// The URL is only printed to the console; Unity opens it in the system's handler.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);
        /// <summary>
        /// Quit only prints and raises Engine.QuitRequested, so the program ends only when Engine
        /// acts on that flag; Unity shuts the player down itself.
        /// </summary>
        public static void Quit() { Console.WriteLine("Application.Quit"); Engine.QuitRequested = true; }
        static string Setting(string name) => Environment.GetEnvironmentVariable(name) is { Length: > 0 } v ? v : null;
        static string Checkout
        {
            get
            {
                if (checkout != null) return checkout;
                for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Games.csproj"))) return checkout = d.FullName;
                return checkout = Directory.GetCurrentDirectory();
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message ?? "Null");
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, string> Prefs => prefs ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
        static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
        public static string GetString(string key) => Prefs.TryGetValue(key, out var v) ? v : "";
        /// <summary>
        /// Every set or delete rewrites the JSON file at once, while Unity writes preferences on
        /// PlayerPrefs.Save or on quit.
        /// </summary>
        public static void SetString(string key, string value) { Prefs[key] = value ?? ""; Save(); }
        public static float GetFloat(string key) => Prefs.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        internal static void Clear() { prefs = new Dictionary<string, string>(); if (File.Exists(FilePath)) File.Delete(FilePath); }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, NumberHandling = JsonNumberHandling.AllowReadingFromString };
        public static T FromJson<T>(string json) => string.IsNullOrEmpty(json) ? default : JsonSerializer.Deserialize<T>(json, options);
    }
}
