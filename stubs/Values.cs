// Stand-in for the Unity engine: value types, time, input, random numbers, saved settings and
// scene loading. Members as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's value types, time, input, random numbers, saved settings and scene loading
    /// with plain state. Time values, pressed keys and scene loads are driven through Host.
    /// </summary>
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }
        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Only Euler angles are stored, so no rotation is composed or applied, unlike Unity's
        /// four-component quaternion.
        /// </summary>
        public Vector3 eulerAngles;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
        public static implicit operator Color32(Color c) { return new Color32((byte)Math.Round(c.r * 255), (byte)Math.Round(c.g * 255), (byte)Math.Round(c.b * 255), (byte)Math.Round(c.a * 255)); }
    }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
    }

    public struct Plane
    {
        public Vector3 normal;
        public float distance;
        public Plane(Vector3 inNormal, float d) { normal = inNormal; distance = d; }
        public float GetDistanceToPoint(Vector3 p) { return normal.x * p.x + normal.y * p.y + normal.z * p.z + distance; }
    }

    public static class Mathf
    {
        public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>
        /// This never returns max, whereas Unity's float Range can return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
        public static int RandomRange(int min, int max) { return Range(min, max); }
        public static float RandomRange(float min, float max) { return Range(min, max); }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720, where Unity reports the real window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public enum KeyCode { None, Space, Return, Escape, LeftArrow, RightArrow, UpArrow, DownArrow }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Host.keys.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>Ints kept in PlayerPrefs.txt in the working folder, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string FilePath { get { return Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.txt"); } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] part = line.Split('=');
                        if (part.Length == 2 && int.TryParse(part[1].Trim(), out int v)) values[part[0].Trim()] = v;
                    }
                return values;
            }
        }

        public static int GetInt(string key) { return Values.TryGetValue(key, out int v) ? v : 0; }
        /// <summary>
        /// The whole file is rewritten on every change, where Unity defers writing until Save or
        /// quitting, and the file is read only once per run.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value)); }
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool allowSceneActivation = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }
        public static void LoadLevel(string name) { Host.levelToLoad = name; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { scene = sceneName };
            Host.LoadAsync(op);
            return op;
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(Host.SceneName(sceneBuildIndex)); }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Empty, so that the namespace exists; no ad service is rebuilt.</summary>
    public static class Advertisement { }
}
