// Stand-in for the Unity engine's value types, assets, audio and services that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color clear => new Color(0, 0, 0, 0);
    public static Color white => new Color(1, 1, 1, 1);
    public static Color black => new Color(0, 0, 0, 1);
    public static Color operator -(Color x, Color y) => new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
    public override string ToString() => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
}

// blank art: an asset with a name
public class Sprite : Object { }
public class Font : Object { }
public class AudioClip : Object { public float length; }
public class TextAsset : Object { public string text; }

public class AudioSource : Component
{
    public AudioClip clip;
    public float volume = 1, pitch = 1;
    public bool loop, mute;
    float playedAt = -1;
    public void Play() => playedAt = Host.now;
    public bool isPlaying => playedAt >= 0 && clip != null && (loop || Host.now < playedAt + clip.length);
}

public static class Time
{
    /// <summary>
    /// A fixed 0.02 per frame in this stub, unlike Unity, where deltaTime is the measured time of
    /// the last frame.
    /// </summary>
    public static float deltaTime => 0.02f;
}

public static class Random
{
    static readonly System.Random random = new System.Random();
    public static int Range(int min, int max) => random.Next(min, max);
}

public enum KeyCode { K }

public static class Input
{
    internal static KeyCode? pressed, down;
    public static bool GetKeyDown(KeyCode key) => down == key;
}

public static class Debug
{
    public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    public static void LogError(object message) => Console.WriteLine("Error: " + message);
}

// saves, kept in a file beside the program so that the next start sees them
public static class PlayerPrefs
{
    class Store
    {
        public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
        public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
    }
    static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
    static Store store;
    static Store S => store ??= File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
    static void Write() => File.WriteAllText(path, JsonSerializer.Serialize(S));

    public static int GetInt(string key) => S.Ints.TryGetValue(key, out int v) ? v : 0;
    public static string GetString(string key) => S.Strings.TryGetValue(key, out string v) ? v : "";
    /// <summary>
    /// Each set writes the file at once in this stub; Unity keeps changes in memory until
    /// PlayerPrefs.Save or a normal quit.
    /// </summary>
    public static void SetInt(string key, int value) { S.Ints[key] = value; Write(); }
    public static void SetString(string key, string value) { S.Strings[key] = value; Write(); }
    public static void DeleteAll() { store = new Store(); Write(); }
}

// reads Resources/<path>.json or .txt beside the program
public static class Resources
{
    /// <summary>
    /// Only text assets come back here: any other T yields null through the as cast, while Unity
    /// loads sprites, fonts, clips and other asset types from Resources.
    /// </summary>
    public static T Load<T>(string path) where T : Object
    {
        foreach (string ext in new[] { ".json", ".txt" })
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
            if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T;
        }
        return null;
    }
}

public static class JsonUtility
{
    public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
}

public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, Japanese }

public static class Application
{
    // from LANG: zh → ChineseSimplified, as the engine reports it, ja → Japanese, else English
    public static SystemLanguage systemLanguage
    {
        get
        {
            string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
            return lang.StartsWith("zh") ? SystemLanguage.ChineseSimplified : lang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
        }
    }
}

public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
