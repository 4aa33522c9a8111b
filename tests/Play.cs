using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as a player does, through the example's scenes and its tap.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        MonoBehaviour.RunFrames();
    }

    protected static void Tap(string nameOrText)
    {
        Assert.True(Host.Tap(nameOrText), "nothing tappable called " + nameOrText + " on\n" + Host.Show());
    }

    /// <summary>
    /// The screen's line for the object of that name, or null when the player does not see it.
    /// </summary>
    protected static string Line(string name)
    {
        return Host.Show().Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l == name || l.StartsWith(name + " "));
    }

    protected static string LastSound()
    {
        return Host.Find("AudioPlayer").GetComponent<AudioSource>().played.Last().name;
    }

    protected static void Save(params string[] keysAndValues)
    {
        for (int i = 0; i < keysAndValues.Length; i += 2)
        {
            PlayerPrefs.SetString(keysAndValues[i], keysAndValues[i + 1]);
        }
    }
}
