// Stand-in for the Unity engine's values, clock, settings and platform calls, which are not on
// this machine: only what the game's scripts and the example player call.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public Vector2 normalized => this * (x == 0 && y == 0 ? 0 : 1 / Mathf.Sqrt(x * x + y * y));

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
    }

    // Advanced by the player loop.
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    // Kept in memory only.
    public static class PlayerPrefs
    {
        public static Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => saved.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => saved[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum SystemLanguage { English, Russian }

    public static class Application
    {
        // The level that a script asked for, until the player loads it.
        public static string levelToLoad;

        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;

        public static void LoadLevel(string name) => levelToLoad = name;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Collision { }

    public class Collider { }
}
