// Stand-in for the Unity engine: assets read from the Resources folder beside the running
// program, saved player preferences, audio sources that print what they play, and canvas groups.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>
        /// The host's, not Unity's: registers a prefab under its path and takes it out of the
        /// scene, since a prefab is an asset.
        /// </summary>
        public static void AddPrefab(string path, GameObject prefab)
        {
            SceneManager.Remove(prefab, false);
            prefabs[path] = prefab;
        }

        /// <summary>
        /// Loads by path without extension: an image gives a Sprite, a sound an AudioClip, an xml
        /// or txt file a TextAsset; null when there is no such file.
        /// </summary>
        public static Object Load(string path)
        {
            if (prefabs.TryGetValue(path, out GameObject prefab))
            {
                return prefab;
            }
            string folder = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", path));
            string name = Path.GetFileName(path);
            if (!Directory.Exists(folder))
            {
                return null;
            }
            foreach (string found in Directory.GetFiles(folder, name + ".*"))
            {
                switch (Path.GetExtension(found).ToLowerInvariant())
                {
                    case ".png":
                    case ".jpg":
                        return new Sprite { name = name };
                    case ".wav":
                    case ".mp3":
                    case ".ogg":
                        return new AudioClip { name = name };
                    case ".xml":
                    case ".txt":
                        return new TextAsset { name = name, text = File.ReadAllText(found) };
                }
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    /// <summary>
    /// String keys in memory; Save writes them to a file beside the running program, which the
    /// first use reads back.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string file
        {
            get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"); }
        }

        static Dictionary<string, string> saved
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return saved.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return saved.TryGetValue(key, out string value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            saved[key] = value;
        }

        public static void DeleteAll()
        {
            saved.Clear();
        }

        public static void Save()
        {
            File.WriteAllText(file, JsonSerializer.Serialize(saved));
        }
    }

    /// <summary>
    /// The stand-in's speaker: records each clip it plays and prints a line for it.
    /// </summary>
    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// The host's, not Unity's: every clip played, in order.
        /// </summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
            Console.WriteLine("[sound] " + (clip == null ? "(no clip)" : clip.name));
        }

        public void Play()
        {
            isPlaying = true;
            PlayOneShot(clip);
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("[sound stopped] " + (clip == null ? "(no clip)" : clip.name));
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
    }
}
