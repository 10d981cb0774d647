// Stand-in for the rest of the Unity engine that the game's scripts call: values, assets, saved
// preferences, scenes, input, time and the log. A plain stand-in, not the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3 (float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

        public static Vector3 operator + (Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator - (Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity { get { return new Quaternion { w = 1f }; } }

        /// <summary>Degrees, applied in Unity's order: z, then x, then y.</summary>
        public static Quaternion Euler (float x, float y, float z)
        {
            double h = Math.PI / 360.0;
            double cx = Math.Cos(x * h), sx = Math.Sin(x * h), cy = Math.Cos(y * h), sy = Math.Sin(y * h), cz = Math.Cos(z * h), sz = Math.Sin(z * h);
            return new Quaternion
            {
                x = (float)(sx * cy * cz + cx * sy * sz),
                y = (float)(cx * sy * cz - sx * cy * sz),
                z = (float)(cx * cy * sz - sx * sy * cz),
                w = (float)(cx * cy * cz + sx * sy * sz)
            };
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class AudioClip : Object
    {
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class LayerMask
    {
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player" };

        public static int NameToLayer (string layerName)
        {
            return Array.IndexOf(layers, layerName);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>From min up to max, max left out.</summary>
        public static int Range (int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log (object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning (object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    public static class Input
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        /// <summary>
        /// Unity has no Press: keys come only from this call and count as down during the next
        /// frame, not from a device.
        /// </summary>
        public static void Press (KeyCode key)
        {
            pressed.Add(key);
        }

        internal static void NextFrame ()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }

        /// <summary>True during the frame after the key was pressed.</summary>
        public static bool GetKeyDown (KeyCode key)
        {
            return down.Contains(key);
        }
    }

    public static class Application
    {
        /// <summary>Each scene's builder, by name.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static event Action quitting;

        /// <summary>At the end of the frame, destroys every root object not kept by DontDestroyOnLoad and builds the scene.</summary>
        public static void LoadLevel (string name)
        {
            Engine.nextScene = name;
        }

        /// <summary>
        /// Unity closes the player here; this only logs and raises quitting, and the program goes
        /// on.
        /// </summary>
        public static void Quit ()
        {
            Debug.Log("Application.Quit");
            if (quitting != null) quitting();
        }

        /// <summary>
        /// Unity opens the address in the browser; this only logs it.
        /// </summary>
        public static void OpenURL (string url)
        {
            Debug.Log("Open URL: " + url);
        }
    }

    public static class Resources
    {
        /// <summary>Each prefab's builder, by path. It returns the prefab's root object, inactive.</summary>
        public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>The prefab registered under that path; else a blank placeholder for the missing art.</summary>
        public static Object Load (string path)
        {
            // Unity gives null for a path with no asset. Here an unknown path gives a GameObject,
            // or a Texture2D under Textures/, and it is cached like a found one.
            Object asset;
            if (!loaded.TryGetValue(path, out asset))
            {
                string name = path.Substring(path.LastIndexOf('/') + 1);
                Func<GameObject> build;
                prefabs.TryGetValue(path, out build);
                if (build == null && path.StartsWith("Textures/")) asset = new Texture2D { name = name };
                else asset = new GameObject(name, build);
                loaded[path] = asset;
            }
            return asset;
        }
    }

    /// <summary>Kept in PlayerPrefs.json in the working folder, written at each change.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.json";
        static readonly Dictionary<string, string> values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();

        public static int GetInt (string key, int defaultValue = 0)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : defaultValue;
        }

        public static void SetInt (string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString (string key, string defaultValue = "")
        {
            string value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString (string key, string value)
        {
            values[key] = value;
            Save();
        }

        public static void DeleteAll ()
        {
            values.Clear();
            Save();
        }

        public static void Save ()
        {
            File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
    }
}

namespace UnityEngine.Analytics
{
    /// <summary>The analytics service is not rebuilt: an event is printed with its data.</summary>
    public static class Analytics
    {
        /// <summary>
        /// Unity's version sends the event to the service and returns an AnalyticsResult; this one
        /// returns nothing.
        /// </summary>
        public static void CustomEvent (string customEventName, IDictionary<string, object> eventData)
        {
            List<string> data = new List<string>();
            foreach (KeyValuePair<string, object> pair in eventData)
            {
                data.Add(pair.Key + "=" + pair.Value);
            }
            Debug.Log("Analytics event " + customEventName + ": " + string.Join(", ", data));
        }
    }
}

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }
}
