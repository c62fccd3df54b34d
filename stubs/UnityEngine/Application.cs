// Stand-in for the Unity engine (not Unity's code): Application, Time, Input, Debug and Resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                // Read from the PERSISTENT_DATA_PATH variable, else a folder under local
                // application data, created on each read; Unity uses its own per-app folder.
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStandIn");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // Loads at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.pendingLoad = name;
        }

        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < Engine.scenes.Count)
            {
                Engine.pendingLoad = Engine.scenes[index].Key;
            }
            else
            {
                Engine.LogLine("Level index " + index + " couldn't be loaded: no scene registered at that index.");
            }
        }

        public static int loadedLevel { get { return Engine.SceneIndex(Engine.sceneName); } }
        public static string loadedLevelName { get { return Engine.sceneName; } }
        public static bool isLoadingLevel { get { return Engine.pendingLoad != null; } }

        public static void Quit()
        {
            foreach (Component c in Engine.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed && Engine.IsLive(b.gameObject))
                {
                    Engine.SendTo(b, "OnApplicationQuit", null);
                }
            }
            PlayerPrefs.Save();
            // Unlike a Unity player nothing exits: with hasQuit set, later engine steps return at
            // once.
            Engine.hasQuit = true;
        }

        public static void OpenURL(string url)
        {
            // Only recorded, not opened as in Unity.
            Engine.openedUrl = url;
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return Engine.deltaTime; } }
        public static float time { get { return (float)Engine.time; } }
        public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelStart); } }

        public static float timeScale
        {
            get { return Engine.timeScale; }
            set { Engine.timeScale = Math.Max(0f, value); }
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mouse; } }

        // True only during the frame after a host tap.
        public static bool GetButtonDown(string buttonName)
        {
            return buttonName == "Fire1" && Engine.fire1Down;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.LogLine(message == null ? "Null" : message.ToString());
        }
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

        public static Object Load(string path)
        {
            return Engine.resources.TryGetValue(path, out Object asset) ? asset : null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (Engine.resources.TryGetValue(path, out Object asset))
            {
                if (systemTypeInstance.IsInstanceOfType(asset))
                {
                    return asset;
                }
                if (asset is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance))
                {
                    return go.GetComponent(systemTypeInstance);
                }
                return null;
            }
            // Missing art gives a blank object named after the path's last part, reused per path
            // and type, where Unity returns null.
            bool art = systemTypeInstance == typeof(Sprite) || systemTypeInstance == typeof(AudioClip)
                || systemTypeInstance == typeof(Material) || systemTypeInstance == typeof(Texture) || systemTypeInstance == typeof(Texture2D);
            if (!art)
            {
                return null;
            }
            var key = (path, systemTypeInstance);
            if (!placeholders.TryGetValue(key, out Object blank))
            {
                blank = (Object)Activator.CreateInstance(systemTypeInstance, true);
                blank.name = path.Substring(path.LastIndexOf('/') + 1);
                placeholders[key] = blank;
            }
            return blank;
        }

        internal static void Clear()
        {
            placeholders.Clear();
        }
    }
}
