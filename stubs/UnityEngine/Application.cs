/*
 * Stand-in for the engine's Application, PlayerPrefs, Resources, WWW, Debug, Random and Screen:
 * folders from settings, preferences saved to a file, assets and files read from disk.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        // The setting PERSISTENT_DATA_PATH, else a folder in the user's local data.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "shell-collection");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // The folder that holds the copied Resources and StreamingAssets.
        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
        }

        public static string streamingAssetsPath
        {
            get { return dataPath + "/StreamingAssets"; }
        }

        public static void OpenURL(string url)
        {
            // Only logs the address; nothing is opened.
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            // Only sets the flag that Run and wait check; the process ends when Program's loop
            // stops.
            EngineLoop.QuitRequested = true;
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> _values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); }
        }

        // The saved file is read on first use.
        private static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return _values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            return Values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string value;
            return Values.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
        }

        public static void Save()
        {
            // Nothing else writes this file: values set without Save are lost when the process
            // ends, whereas Unity also saves them on quit.
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        // The file Resources/<path>.<ext>: a prefab gives an object outside the scene, an image a
        // texture, or a sprite when one is asked for.
        private static Object Load(string path, Type type)
        {
            string folder = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null)
            {
                return null;
            }
            string name = Path.GetFileNameWithoutExtension(file);
            if (file.EndsWith(".prefab"))
            {
                return new GameObject(name, false);
            }
            Texture2D texture = new Texture2D { name = name };
            return type == typeof(Sprite) ? new Sprite { name = name, texture = texture } : texture;
        }
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class AudioClip : Object
    {
    }

    // Reads a file path or file:// address; a missing file gives no bytes and an error.
    public class WWW : IDisposable
    {
        public byte[] bytes;
        public string error;

        public WWW(string url)
        {
            // The file is read at once in the constructor, and only local paths work. Unity's WWW
            // downloads asynchronously and also fetches http addresses.
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(path))
            {
                bytes = File.ReadAllBytes(path);
            }
            else
            {
                bytes = new byte[0];
                error = "file not found: " + path;
            }
        }

        public void Dispose()
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        // The maximum is excluded.
        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }

    public enum ScreenOrientation
    {
        Portrait,
        AutoRotation,
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed phone-like size that code can assign, whereas Unity's Screen.width and height
        /// report the real screen and are read-only.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
        public static bool autorotateToLandscapeLeft;
        public static bool autorotateToLandscapeRight;
        public static bool autorotateToPortrait;
        public static bool autorotateToPortraitUpsideDown;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }
}
