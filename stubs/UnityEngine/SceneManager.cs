// Stand-in for the Unity engine: scene loading. Scenes are not engine files here: the host
// registers one builder per scene name, which creates that scene's objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The host's, not Unity's: one builder per scene name.
        /// </summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        /// <summary>
        /// The host's, not Unity's: the name of the scene loaded last.
        /// </summary>
        public static string activeSceneName { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();

        /// <summary>
        /// The host's, not Unity's: the objects with no parent, in the order they were made.
        /// </summary>
        public static List<GameObject> rootObjects
        {
            get { return objects.FindAll(o => o.transform.parent == null); }
        }

        public static void LoadScene(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out Action build))
            {
                throw new ArgumentException("No scene called " + sceneName + " is registered with a builder.");
            }
            foreach (GameObject root in rootObjects)
            {
                if (!kept.Contains(root))
                {
                    Object.Destroy(root);
                }
            }
            // New objects are added at the end, so the scene's own start where the list ends now.
            int first = objects.Count;
            activeSceneName = sceneName;
            build();
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject made in objects.GetRange(first, objects.Count - first))
            {
                foreach (Component component in made.GetComponents())
                {
                    if (component is MonoBehaviour script)
                    {
                        scripts.Add(script);
                    }
                }
            }
            Call(scripts, "Awake");
            Call(scripts, "Start");
        }

        /// <summary>
        /// Calls the private message on each script, as the engine does; a destroyed one gets none.
        /// </summary>
        static void Call(List<MonoBehaviour> scripts, string message)
        {
            foreach (MonoBehaviour script in scripts)
            {
                MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (script != null && method != null)
                {
                    method.Invoke(script, null);
                }
            }
        }

        /// <summary>
        /// Takes an object and its children out of the scene, destroying them when asked.
        /// </summary>
        internal static void Remove(GameObject gameObject, bool destroy)
        {
            objects.Remove(gameObject);
            kept.Remove(gameObject);
            gameObject.destroyed |= destroy;
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                Remove(gameObject.transform.GetChild(i).gameObject, destroy);
            }
            foreach (Component component in gameObject.GetComponents())
            {
                component.destroyed |= destroy;
            }
        }
    }
}
