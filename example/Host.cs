// Stand-in for the Unity player: loads the first scene, runs the coroutines on the simulated
// clock, shows the screen as text and takes taps typed by name or by the text on a button.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Scenes.Register();
        SceneManager.LoadScene("StartScene");
        while (true)
        {
            MonoBehaviour.RunFrames();
            Console.Write(Show());
            Console.Write("> ");
            string typed = Console.ReadLine();
            if (typed == null || typed.Trim() == "quit")
            {
                // Unity saves the player preferences on quit.
                PlayerPrefs.Save();
                return;
            }
            if (!Tap(typed.Trim()))
            {
                Console.WriteLine("Nothing tappable on this screen is called " + typed.Trim() + ".");
            }
        }
    }

    /// <summary>
    /// The scene's name, then a line for each object a player sees: its name, its sprite, its text
    /// and (tap) where a tap reaches its button.
    /// </summary>
    public static string Show()
    {
        StringBuilder screen = new StringBuilder("== " + SceneManager.activeSceneName + "\n");
        foreach (GameObject shown in Objects(true))
        {
            for (Transform above = shown.transform.parent; above != null; above = above.parent)
            {
                screen.Append("  ");
            }
            screen.Append(shown.name);
            Image image = shown.GetComponent<Image>();
            if (image != null && image.sprite != null)
            {
                screen.Append(" [" + image.sprite.name + "]");
            }
            Text text = shown.GetComponent<Text>();
            if (text != null && text.text.Length > 0)
            {
                screen.Append(" \"" + text.text + "\"");
            }
            screen.Append(Tappable(shown) ? " (tap)\n" : "\n");
        }
        return screen.ToString();
    }

    /// <summary>
    /// Taps the first button on the screen that has that name or shows that text; false when
    /// there is none.
    /// </summary>
    public static bool Tap(string nameOrText)
    {
        foreach (GameObject shown in Objects(true))
        {
            Text text = shown.GetComponentInChildren<Text>();
            if (Tappable(shown) && (shown.name == nameOrText || (text != null && text.text == nameOrText)))
            {
                shown.GetComponent<Button>().onClick.Invoke();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The object of that name in the scene, searching each root and then its children.
    /// </summary>
    public static GameObject Find(string name)
    {
        return Objects(false).Find(o => o.name == name);
    }

    /// <summary>
    /// The scene's objects, each root followed by its children; only the seen ones when asked.
    /// </summary>
    static List<GameObject> Objects(bool seenOnly)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject root in SceneManager.rootObjects)
        {
            Collect(root, found, seenOnly);
        }
        return found;
    }

    /// <summary>
    /// Adds the object and its children; when only the seen ones are asked for, a hidden
    /// CanvasGroup leaves out all below it, and an object with no image, text, button or child, or
    /// an Image cleared to transparent, is left out itself.
    /// </summary>
    static void Collect(GameObject target, List<GameObject> found, bool seenOnly)
    {
        CanvasGroup group = target.GetComponent<CanvasGroup>();
        if (seenOnly && group != null && group.alpha == 0)
        {
            return;
        }
        Image image = target.GetComponent<Image>();
        bool seen = image != null ? image.color.a > 0 : target.GetComponent<Text>() != null || target.GetComponent<Button>() != null || target.transform.childCount > 0;
        if (seen || !seenOnly)
        {
            found.Add(target);
        }
        for (int i = 0; i < target.transform.childCount; i++)
        {
            Collect(target.transform.GetChild(i).gameObject, found, seenOnly);
        }
    }

    /// <summary>
    /// An interactable button with a listener, and no CanvasGroup on it or above it that stops
    /// raycasts.
    /// </summary>
    static bool Tappable(GameObject target)
    {
        Button button = target.GetComponent<Button>();
        if (button == null || !button.interactable || !button.onClick.hasListeners)
        {
            return false;
        }
        for (Transform at = target.transform; at != null; at = at.parent)
        {
            CanvasGroup group = at.gameObject.GetComponent<CanvasGroup>();
            if (group != null && !group.blocksRaycasts)
            {
                return false;
            }
        }
        return true;
    }
}
