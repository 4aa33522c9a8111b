// Stand-in for the Unity engine: objects, components, the transform hierarchy and scripts with
// their coroutines, only as far as the game's scripts and its host use them.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// A destroyed object equals null, as in Unity.
        /// </summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null) || x.destroyed;
            bool yNull = ReferenceEquals(y, null) || y.destroyed;
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Copies a GameObject with its children and components into the current scene; other
        /// objects are returned as they are.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            if (original is GameObject gameObject)
            {
                GameObject copy = gameObject.Copy();
                copy.name = gameObject.name + "(Clone)";
                return copy;
            }
            return original;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                SceneManager.Remove(gameObject, true);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            SceneManager.kept.Add((GameObject)target);
        }
    }

    public sealed class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            SceneManager.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is Transform replacement)
            {
                // A RectTransform takes the place of the plain Transform, keeping its place.
                replacement.Take(transform);
                components.Remove(transform);
                transform = replacement;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The object itself first, then its children depth first.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>
        /// The object itself first, then each parent upwards.
        /// </summary>
        public T GetComponentInParent<T>() where T : class
        {
            T found = GetComponent<T>();
            if (found == null && transform.parent != null)
            {
                found = transform.parent.gameObject.GetComponentInParent<T>();
            }
            return found;
        }

        /// <summary>
        /// The host's, not Unity's: every component, in the order they were added.
        /// </summary>
        public IEnumerable<Component> GetComponents()
        {
            return components.ToArray();
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name);
            foreach (Component component in components)
            {
                if (!(component is Transform))
                {
                    copy.components.Add(component.Copy(copy));
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.Copy().transform.SetParent(copy.transform, false);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        /// <summary>
        /// A copy of the component for the copy of its object, as Instantiate makes.
        /// </summary>
        internal virtual Component Copy(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray())
            {
                child.SetParent(null, true);
            }
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (this.parent != null)
            {
                this.parent.children.Remove(this);
            }
            this.parent = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }

        internal void Take(Transform old)
        {
            children = old.children;
            foreach (Transform child in children)
            {
                child.parent = this;
            }
            if (old.parent != null)
            {
                old.parent.children[old.parent.children.IndexOf(old)] = this;
                parent = old.parent;
            }
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Settable for the host, which lays out no UI.
        /// </summary>
        public Rect rect;
    }

    public class MonoBehaviour : Component
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static double clock;

        /// <summary>
        /// The simulated time of one frame, in seconds.
        /// </summary>
        const double frameTime = 0.02;

        /// <summary>
        /// Runs the routine to its first yield at once; the rest runs in the frames of RunFrames.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Step(new Routine { owner = this, steps = routine });
        }

        /// <summary>
        /// The host's, not Unity's: runs frames, moving the simulated clock on, until it has moved
        /// the given seconds or no coroutine is waiting.
        /// </summary>
        public static void RunFrames(double seconds = double.PositiveInfinity)
        {
            double end = clock + seconds;
            while (routines.Count > 0 && clock < end - 1e-9)
            {
                clock += frameTime;
                foreach (Routine routine in routines.ToArray())
                {
                    // Coroutines of destroyed objects stop.
                    bool due = clock >= routine.resumeAt - 1e-9;
                    if (routine.owner == null || due)
                    {
                        routines.Remove(routine);
                    }
                    if (routine.owner != null && due)
                    {
                        Step(routine);
                    }
                }
            }
        }

        static void Step(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                return;
            }
            // null waits for the next frame; WaitForSeconds for the clock to move that far.
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.resumeAt = wait == null ? clock : clock + wait.seconds;
            routines.Add(routine);
        }
    }
}
