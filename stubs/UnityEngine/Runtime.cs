// Stand-in for the Unity engine's services: time, screen, camera, input, random numbers,
// application, saved data (PlayerPrefs in a file) and JsonUtility, plus the plain-state
// components Animator, SpriteRenderer and AudioSource.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
        internal static float time;
        internal static int frameCount;
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        // An orthographic camera at its position: the screen spans 2 * size in height.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = orthographicSize * 2f;
            float width = height * Screen.width / Screen.height;
            Vector3 at = transform.position;
            return new Vector3(at.x + (position.x / Screen.width - 0.5f) * width, at.y + (position.y / Screen.height - 0.5f) * height, at.z + position.z);
        }
    }

    public enum KeyCode
    {
        None = 0,
        Q = 113
    }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        // The console has no axes bound: the player walks with the on-screen Left and Right buttons.
        public static float GetAxisRaw(string axisName)
        {
            return 0f;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>An int from min to max, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }

    public static class Application
    {
        public static int loadedLevel
        {
            get { return Engine.activeScene.buildIndex; }
        }

        /// <summary>PERSISTENT_DATA_PATH when set, else a folder in the user's local data.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "arcade-game");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>Sends OnApplicationQuit and ends the frame loop; the process goes on.</summary>
        public static void Quit()
        {
            Engine.SendToAll("OnApplicationQuit");
            Engine.Running = false;
        }
    }

    /// <summary>
    /// Kept as JSON in playerprefs.json in Application.persistentDataPath, written on every set.
    /// </summary>
    public static class PlayerPrefs
    {
        internal class Values
        {
            public Dictionary<string, string> strings = new Dictionary<string, string>();
            public Dictionary<string, int> ints = new Dictionary<string, int>();
        }

        internal static Values values;

        static Values Data
        {
            get
            {
                if (values == null)
                {
                    string file = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                    values = File.Exists(file) ? JsonConvert.DeserializeObject<Values>(File.ReadAllText(file)) : new Values();
                }
                return values;
            }
        }

        static void Save()
        {
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "playerprefs.json"), JsonConvert.SerializeObject(Data, Formatting.Indented));
        }

        public static string GetString(string key, string defaultValue)
        {
            return Data.strings.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Data.strings[key] = value;
            Save();
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Data.ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Data.ints[key] = value;
            Save();
        }
    }

    /// <summary>Public fields to and from JSON, handed on to Newtonsoft.Json.</summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();

        public float speed = 1f;

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return integers.TryGetValue(name, out int value) ? value : 0;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        /// <summary>Records the clip and the volume it played at; no sound is made.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            Engine.Sounds.Add(string.Format("{0} (volume {1})", clip == null ? "none" : clip.name, volume));
        }
    }
}
