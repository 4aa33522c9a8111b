// Stand-in for the Unity scenes, which are engine files: each builder makes in code the objects
// that its scene holds, adds the scripts, sets their GameObject fields and wires the buttons.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene by name; object names are what the game's scripts are given, so renaming one
/// here changes what their GameObject fields get in Wire.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The tree's portraits, each with a panel named after it.
    /// </summary>
    static readonly string[] portraits = { "LeftGrandma", "LeftGrandpa", "RightGrandma", "RightGrandpa", "LeftAunt", "Mother", "Father", "RightAunt", "RightUncle", "LeftCousin", "Sister", "Brother", "RightCousin" };

    /// <summary>
    /// The quiz's relatives, each with an answer panel named after it.
    /// </summary>
    static readonly string[] relatives = { "Mother", "Father", "MotherGrandma", "MotherGrandpa", "FatherGrandma", "FatherGrandpa", "Brother", "Sister", "RightCousin", "LeftCousin", "RightUncle", "LeftAunt", "RightAunt" };

    public static void Register()
    {
        // LoadScene looks a builder up by these exact names, throws on an unknown one, and calls
        // Awake and Start on the new scripts only after the builder returns.
        SceneManager.builders["StartScene"] = StartScene;
        SceneManager.builders["GenderSelect"] = GenderSelect;
        SceneManager.builders["FamilyTree"] = FamilyTree;
        SceneManager.builders["FamilyMemberQuiz"] = FamilyMemberQuiz;
        SceneManager.builders["FamilyCustomise"] = FamilyCustomise;

        // Make puts the prefab into the scene list; AddPrefab then takes it and its children out,
        // so it is never shown or found by name, but Resources.Load on this path returns it.
        GameObject option = Make("Customisation_OptionPrefab");
        option.AddComponent<Button>();
        Make("Image", option).AddComponent<Image>();
        Make("Text", option).AddComponent<Text>();
        Resources.AddPrefab("Prefabs/Customisation_OptionPrefab", option);
    }

    static void StartScene()
    {
        GameObject main = Make("Main");
        PlayerPrefsCheck check = main.AddComponent<PlayerPrefsCheck>();
        CreditsActivation credits = main.AddComponent<CreditsActivation>();
        main.AddComponent<PortraitMode>();
        GameObject music = Make("BGM");
        music.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("AudioSources/Music/BGM");
        music.AddComponent<PersistentBGM>();
        // A button inside no hidden group, with a listener, is shown with (tap) by the host.
        Tap("Play", check.CheckIfPlayed);
        Tap("Credits", credits.changeToNewCredits);
        Tap("DeleteProgress", check.raiseConcern);
        // The buttons made under a hidden object are neither shown nor tappable until some script
        // raises its CanvasGroup's alpha and blocksRaycasts.
        GameObject confirmation = Hide(Make("DeleteConfirmationCanvas"));
        Tap("Yes", check.DeletePlayerPrefs, confirmation);
        Tap("No", check.DropConcern, confirmation);
        GameObject panel = Hide(Make("PanelofCredits"));
        Make("content", panel).AddComponent<Image>();
        Make("credits", panel).AddComponent<Text>();
        Tap("Close", credits.toggle, panel);
        // Wire comes last because it looks fields up among objects already made; an object made
        // after it would not be found.
        Wire(main);
    }

    static void GenderSelect()
    {
        GameObject main = Make("Main");
        GenderSceneSaver saver = main.AddComponent<GenderSceneSaver>();
        main.AddComponent<PortraitMode>();
        // This builder calls no Wire, so the GameObject fields of its scripts are not set here.
        Tap("Boy", saver.SaveMale);
        Tap("Girl", saver.SaveFemale);
    }

    static void FamilyTree()
    {
        GameObject main = Make("Main");
        main.AddComponent<FamilyTreeCheck>();
        ContinueToScene next = main.AddComponent<ContinueToScene>();
        RestartOrReset restart = main.AddComponent<RestartOrReset>();
        main.AddComponent<LandscapeMode>();
        Make("You").AddComponent<Image>();
        foreach (string portrait in portraits)
        {
            GameObject relative = Make(portrait);
            relative.AddComponent<Image>();
            // These buttons get no listener here, so the host does not count them as tappable
            // until one is added.
            relative.AddComponent<Button>();
            Make("Text", Hide(Make(portrait + "Panel"))).AddComponent<Text>();
        }
        // These CanvasGroups keep the defaults, alpha 1 and blocksRaycasts true, so the buttons
        // start shown and tappable.
        Tap("ContinueButton", next.Continue).AddComponent<CanvasGroup>();
        Tap("ReturnToStart", restart.GoStart).AddComponent<CanvasGroup>();
        Tap("Redo", restart.ResetAll).AddComponent<CanvasGroup>();
        GameObject congratulations = Make("CongratulationsPanel");
        congratulations.AddComponent<Image>();
        congratulations.AddComponent<CanvasGroup>();
        Wire(main);
    }

    static void FamilyMemberQuiz()
    {
        GameObject main = Make("Main");
        main.AddComponent<LevelGenerator>();
        main.AddComponent<LandscapeMode>();
        Make("BackgroundImage").AddComponent<Image>();
        Make("AudioPlayer").AddComponent<AudioSource>();

        GameObject quiz = Hide(Make("QuizTypePanel"));
        Make("CharacterSpriteImageBox", quiz).AddComponent<Image>();
        Make("AudioPlayerButton", quiz).AddComponent<Button>();
        GameObject question = Make("QuestionTextbox", quiz);
        question.AddComponent<Image>();
        Make("Text", question).AddComponent<Text>();
        GameObject answers = Make("AnswerCanvas", quiz);
        answers.AddComponent<Image>();
        answers.AddComponent<CanvasGroup>();
        TextButton("Answer1", answers);
        TextButton("Answer2", answers);
        TextButton("Answer3", answers);
        foreach (string relative in relatives)
        {
            Hide(Make(relative + "Ans", quiz)).AddComponent<Image>();
        }
        Hide(Make("successButton", quiz)).AddComponent<Button>();
        Hide(Make("retryButton", quiz)).AddComponent<Button>();

        GameObject unlock = Hide(Make("UnlockTypePanel"));
        Make("Text", Make("UnlockQuestionTextbox", unlock)).AddComponent<Text>();
        Make("UnlockQuizPicture", unlock).AddComponent<Image>();
        // The unlock buttons start not interactable, so Tap skips them even once their panel is
        // shown.
        TextButton("UnlockQuizButton1", unlock).interactable = false;
        TextButton("UnlockQuizButton2", unlock).interactable = false;
        Hide(Make("Successfulunlockbutton")).AddComponent<Button>();
        Make("retryunlockButton", Hide(Make("unlockwrongAnsPanel"))).AddComponent<Button>();
        Wire(main);
    }

    static void FamilyCustomise()
    {
        GameObject main = Make("Main");
        main.AddComponent<customiserGenerator>();
        main.AddComponent<LandscapeMode>();
        // Adding a RectTransform replaces the plain Transform in place, keeping parent and
        // children; the 1024 by 768 rect is set only because the host lays nothing out.
        Make("Canvas").AddComponent<RectTransform>().rect = new Rect(0, 0, 1024, 768);
        Make("BackgroundImage").AddComponent<Image>();
        Make("AudioPlayer").AddComponent<AudioSource>();
        Make("Question1BG").AddComponent<Image>();
        GameObject box = Make("QuestionBox");
        box.AddComponent<Image>();
        Make("Question1Text", box).AddComponent<Text>();
        Make("GridView1").AddComponent<GridLayoutGroup>();
        Hide(Make("SubmitButton")).AddComponent<Button>();
        Wire(main);
    }

    /// <summary>
    /// With no parent the new object is a root, listed after every object made before it.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
        {
            made.transform.SetParent(parent.transform, false);
        }
        return made;
    }

    /// <summary>
    /// Hidden: a CanvasGroup with alpha 0 that does not block raycasts.
    /// </summary>
    static GameObject Hide(GameObject target)
    {
        // Alpha 0 makes the host leave out this object and all below it from the screen, and no
        // raycast blocking makes every button under it untappable.
        CanvasGroup group = target.AddComponent<CanvasGroup>();
        group.alpha = 0;
        group.blocksRaycasts = false;
        return target;
    }

    /// <summary>
    /// Returns the object rather than the Button so a caller can chain AddComponent, as the
    /// FamilyTree builder does.
    /// </summary>
    static GameObject Tap(string name, UnityAction call, GameObject parent = null)
    {
        GameObject button = Make(name, parent);
        button.AddComponent<Button>().onClick.AddListener(call);
        return button;
    }

    /// <summary>
    /// Returns the Button so a caller can set interactable; the label sits on a child called Text,
    /// which Tap reaches through GetComponentInChildren.
    /// </summary>
    static Button TextButton(string name, GameObject parent)
    {
        GameObject button = Make(name, parent);
        Make("Text", button).AddComponent<Text>();
        return button.AddComponent<Button>();
    }

    /// <summary>
    /// Sets each public GameObject field of the scripts on main to the object of that name.
    /// </summary>
    static void Wire(GameObject main)
    {
        // Components come in the order added, the Transform first; only public instance fields
        // typed GameObject are set, so other fields keep their values.
        foreach (Component script in main.GetComponents())
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.FieldType == typeof(GameObject))
                {
                    // Find searches every object, hidden ones included, and returns the first of
                    // that name in root order, children after their root; many objects are called
                    // Text, so such a field gets the earliest one, and a name with no object gives
                    // null.
                    field.SetValue(script, Host.Find(field.Name));
                }
            }
        }
    }
}
