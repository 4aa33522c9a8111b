/*
 * Plays the game through its scenes as a player would: each test seeds PlayerPrefs strings, loads
 * a scene, taps objects by name or text, and checks the active scene, the saved keys, the last
 * clip played and the screen's text lines. Timed steps are advanced with MonoBehaviour.RunFrames.
 * Pairs of waits just under and just over a threshold pin down when a button appears, and a line
 * ending in "(tap)" marks something the player can tap at that moment.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// One short test for each job of the game.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void PlayOpensTheGenderChoiceFirstAndTheTreeOnceAGenderIsSaved()
    {
        // With no Gender saved, Play leads to the gender choice; the same tap with Gender saved
        // goes straight to the tree.
        Load("StartScene");
        Tap("Play");
        Assert.Equal("GenderSelect", SceneManager.activeSceneName);

        Save("Gender", "Female");
        Load("StartScene");
        Tap("Play");
        Assert.Equal("FamilyTree", SceneManager.activeSceneName);
    }

    [Fact]
    public void DeleteProgressAsksFirstAndOnlyYesDeletes()
    {
        Save("Gender", "Male", "Mother", "null");
        Load("StartScene");
        Assert.Null(Line("Yes"));
        // The Yes line appears only once the prompt is open; No closes it and keeps the keys,
        // while Yes removes both Gender and Mother.
        Tap("DeleteProgress");
        Assert.Equal("Yes (tap)", Line("Yes"));

        Tap("No");
        Assert.Null(Line("No"));
        Assert.True(PlayerPrefs.HasKey("Gender"));

        Tap("DeleteProgress");
        Tap("Yes");
        Assert.Null(Line("Yes"));
        Assert.False(PlayerPrefs.HasKey("Gender"));
        Assert.False(PlayerPrefs.HasKey("Mother"));
    }

    [Fact]
    public void CreditsOpenAndClose()
    {
        Load("StartScene");
        Tap("Credits");
        Assert.Equal("Close (tap)", Line("Close"));
        Tap("Close");
        Assert.Null(Line("Close"));
    }

    [Fact]
    public void TheFirstGenderChosenIsKept()
    {
        // Boy saves Gender as Male and seeds Mother and Father with the string "null"; a later
        // Girl leaves Male in place.
        Load("GenderSelect");
        Tap("Boy");
        Assert.Equal("Male", PlayerPrefs.GetString("Gender"));
        Assert.Equal("null", PlayerPrefs.GetString("Mother"));
        Assert.Equal("null", PlayerPrefs.GetString("Father"));
        Assert.Equal("You [Male Boy]", Line("You"));

        Load("GenderSelect");
        Tap("Girl");
        Assert.Equal("Male", PlayerPrefs.GetString("Gender"));
    }

    [Fact]
    public void TheTreeShowsEachRelativeByItsProgress()
    {
        // Mother, Brother and FatherGrandpa hold words; Father holds "null" and gets no line at
        // all, and LeftGrandma, with no key, shows as locked.
        Save("Gender", "Female", "Mother", "花", "Father", "null", "Brother", "学校", "FatherGrandpa", "钓鱼");
        Load("FamilyTree");
        Assert.Equal("You [Female Girl]", Line("You"));
        Assert.Equal("LeftGrandma [LockedMember]", Line("LeftGrandma"));
        Assert.Null(Line("Father"));

        Tap("Mother");
        Assert.Contains("\"我的妈妈喜欢花。\"", Host.Show());
        // Each tap replaces the shown sentence, which is built around the relative's saved word.
        Tap("Brother");
        Assert.Contains("\"我的哥哥在学校。\"", Host.Show());
        Assert.DoesNotContain("我的妈妈", Host.Show());
        // The object named RightGrandpa reads the FatherGrandpa key.
        Tap("RightGrandpa");
        Assert.Contains("\"我的爷爷钓鱼了。\"", Host.Show());
    }

    [Fact]
    public void CompletionOffersReturnAndRedo()
    {
        // These seven keys, without Gender, bring up the congratulations panel, with Redo offered
        // and ContinueButton hidden.
        Save("RightCousin", "篮球", "LeftCousin", "猫", "Sister", "狗", "Brother", "学校", "RightUncle", "车", "RightAunt", "书", "FatherGrandpa", "钓鱼");
        Load("FamilyTree");
        Assert.Equal("CongratulationsPanel", Line("CongratulationsPanel"));
        Assert.Equal("Redo (tap)", Line("Redo"));
        Assert.Null(Line("ContinueButton"));

        // ReturnToStart keeps the progress; Redo, after a fresh load of the tree, also goes to the
        // start but deletes it.
        Tap("ReturnToStart");
        Assert.Equal("StartScene", SceneManager.activeSceneName);
        Assert.True(PlayerPrefs.HasKey("RightCousin"));

        Load("FamilyTree");
        Tap("Redo");
        Assert.Equal("StartScene", SceneManager.activeSceneName);
        Assert.False(PlayerPrefs.HasKey("RightCousin"));
    }

    [Fact]
    public void TheMothersQuizRetriesAWrongAnswerAndLeadsARightOneToHerCustomisation()
    {
        Load("GenderSelect");
        Tap("Girl");
        Tap("ContinueButton");
        Assert.Equal("Mother", LastSound());
        MonoBehaviour.RunFrames();
        // The audio button replays the question clip, so Mother is counted twice.
        Tap("AudioPlayerButton");
        Assert.Equal(2, Host.Find("AudioPlayer").GetComponent<AudioSource>().played.FindAll(c => c.name == "Mother").Count);

        Tap("爸爸");
        Assert.Equal("WRONG", LastSound());
        // After a wrong answer the retry button appears between 0.9 and 1.1 seconds, while the
        // answers stay on screen.
        MonoBehaviour.RunFrames(0.9);
        Assert.Null(Line("retryButton"));
        Assert.Equal("Answer2", Line("Answer2"));
        MonoBehaviour.RunFrames(0.2);
        Tap("retryButton");

        Tap("妈妈");
        Assert.Equal("RIGHT", LastSound());
        Assert.Equal("MotherAns", Line("MotherAns"));
        Assert.Null(Line("successButton"));
        // The right answer shows MotherAns at once, but successButton only after 1.1 seconds.
        MonoBehaviour.RunFrames(1.1);
        Tap("successButton");
        Assert.Equal("FamilyCustomise", SceneManager.activeSceneName);
        Assert.Equal("妈妈", LastSound());
    }

    [Fact]
    public void AnUnlockTestOpensTheGrandparentsOrRetries()
    {
        Save("Gender", "Male", "Mother", "花", "Father", "足球");
        Load("FamilyMemberQuiz");
        // With both parents played, the quiz is an unlock test; the right answer sets all four
        // grandparents to "null" at once.
        Tap("外婆");
        foreach (string grandparent in new[] { "MotherGrandma", "MotherGrandpa", "FatherGrandma", "FatherGrandpa" })
        {
            Assert.Equal("null", PlayerPrefs.GetString(grandparent));
        }
        // At 3.9 seconds the success line is shown without "(tap)"; 0.2 seconds later it can be
        // tapped.
        MonoBehaviour.RunFrames(3.9);
        Assert.Equal("Successfulunlockbutton", Line("Successfulunlockbutton"));
        MonoBehaviour.RunFrames(0.2);
        Tap("Successfulunlockbutton");
        Assert.Equal("FamilyTree", SceneManager.activeSceneName);

        PlayerPrefs.DeleteAll();
        Save("Gender", "Male", "Mother", "花", "Father", "足球");
        Load("FamilyMemberQuiz");
        Tap("奶奶");
        Assert.False(PlayerPrefs.HasKey("MotherGrandma"));
        // After a wrong answer the retry button comes between 5.9 and 6.1 seconds, and after a
        // retry the answers are untappable for the same span.
        MonoBehaviour.RunFrames(5.9);
        Assert.Null(Line("retryunlockButton"));
        MonoBehaviour.RunFrames(0.2);
        Tap("retryunlockButton");
        MonoBehaviour.RunFrames(5.9);
        Assert.False(Host.Tap("外婆"));
        MonoBehaviour.RunFrames(0.2);
        Tap("外婆");
    }

    [Fact]
    public void TheFathersCustomisationSavesTheTappedOption()
    {
        Save("Gender", "Male", "Mother", "花", "Father", "null");
        Load("FamilyMemberQuiz");
        Tap("爸爸");
        MonoBehaviour.RunFrames();
        Tap("successButton");
        MonoBehaviour.RunFrames();
        Assert.Equal("爸爸", LastSound());
        Assert.Contains("\"喝茶\"", Host.Show());
        // SubmitButton stays hidden until an option is tapped; Submit saves that option as Father.
        Assert.Null(Line("SubmitButton"));

        Tap("做饭");
        Tap("SubmitButton");
        Assert.Equal("做饭", PlayerPrefs.GetString("Father"));
        Assert.Equal("FamilyTree", SceneManager.activeSceneName);
    }

    [Fact]
    public void OneMusicObjectLivesOnAcrossScenes()
    {
        Load("StartScene");
        PersistentBGM music = PersistentBGM.persistent;
        Load("FamilyTree");
        Load("StartScene");
        // Reloading StartScene keeps the first instance and a single BGM root object.
        Assert.Same(music, PersistentBGM.persistent);
        Assert.Single(SceneManager.rootObjects.FindAll(o => o.name == "BGM"));
        AudioSource source = music.gameObject.GetComponent<AudioSource>();
        Assert.True(source.isPlaying && source.loop);
        Assert.Equal(0.2f, source.volume);

        PersistentBGM.stop();
        Assert.False(source.isPlaying);
        PersistentBGM.play();
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void TheStartIsPortraitAndTheTreeLandscape()
    {
        Load("StartScene");
        Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
        Assert.True(Screen.autorotateToLandscapeLeft && Screen.autorotateToLandscapeRight && Screen.autorotateToPortrait);
        Assert.False(Screen.autorotateToPortraitUpsideDown);

        // The tree fixes LandscapeLeft and inverts all four autorotate flags that StartScene set.
        Load("FamilyTree");
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.False(Screen.autorotateToLandscapeLeft || Screen.autorotateToLandscapeRight || Screen.autorotateToPortrait);
        Assert.True(Screen.autorotateToPortraitUpsideDown);
    }
}
