// Stand-in for the Unity engine: the UI components and events that the game's scripts use.
// Nothing is drawn; the host reads these components to show the screen as text.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool preserveAspect;
    }

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;

        /// <summary>
        /// A copy has no listeners.
        /// </summary>
        internal override Component Copy(GameObject owner)
        {
            Button copy = (Button)base.Copy(owner);
            copy.onClick = new UnityEvent();
            return copy;
        }
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize;
    }

    public class VerticalLayoutGroup : MonoBehaviour
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;

        /// <summary>
        /// The host's, not Unity's: whether anything listens.
        /// </summary>
        public bool hasListeners
        {
            get { return listeners != null; }
        }

        public void AddListener(UnityAction call)
        {
            listeners += call;
        }

        public void Invoke()
        {
            listeners?.Invoke();
        }
    }
}
