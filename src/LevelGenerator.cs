/*
 * Runs one quiz screen in one of two modes chosen by a StateDeterminant when the scene starts: an
 * unlock quiz with two answer buttons, or a relative's quiz with three. Start loads the question
 * set, picks one question by mode and relative, fills text, images and audio, and wires button
 * listeners that call back into this class. Answers go through response or UnlockAnswer, which
 * start coroutines that play a RIGHT or WRONG clip and, after a wait, show a success, retry or
 * wrong-answer panel. Input is gated by switching CanvasGroup blocksRaycasts and Button
 * interactable on and off, so each wait decides when the player may act again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelGenerator : MonoBehaviour
{
    public GameObject BackgroundImage;

    public GameObject AudioPlayerButton;
    public GameObject AudioPlayer;

    /// <summary>
    /// Filled in Start and read by index: entries 0 to 2 serve the unlock quizzes and entries 3 to
    /// 15 the thirteen relatives, so the list needs at least 16 questions.
    /// </summary>
    ScenerySet Quizzes;

    public GameObject CharacterSpriteImageBox;
    public GameObject QuestionTextbox;

    public GameObject Answer1;
    public GameObject Answer2;
    public GameObject Answer3;

    public GameObject AnswerCanvas;

    public GameObject successButton;
    public GameObject retryButton;

    public GameObject MotherAns;
    public GameObject FatherAns;
    public GameObject MotherGrandmaAns;
    public GameObject MotherGrandpaAns;
    public GameObject FatherGrandmaAns;
    public GameObject FatherGrandpaAns;
    public GameObject BrotherAns;
    public GameObject SisterAns;
    public GameObject RightCousinAns;
    public GameObject LeftCousinAns;
    public GameObject RightUncleAns;
    public GameObject LeftAuntAns;
    public GameObject RightAuntAns;

    /// <summary>
    /// Stays null unless Parent_To_Play matches one of the thirteen names below; correctdelay sets
    /// its alpha, so an unmatched name reaches that coroutine with nothing to show.
    /// </summary>
    GameObject SelectedAnsPanel;
    /// <summary>
    /// One-based, like the numbers passed to response and UnlockAnswer, so a value of 2 means the
    /// second button and option_parts[1].
    /// </summary>
    int correctAnswer;

    public ScenerySet.question currentQuestion;

    /// <summary>
    /// Static, so the last relative chosen outlives this instance and stays readable after the
    /// scene changes.
    /// </summary>
    public static string Awardee = string.Empty;

    StateDeterminant myDeterminant = new StateDeterminant();

    //==================================================
    //============= UNLOCK STUFFFFFF ===================
    //==================================================

    public GameObject QuizTypePanel;
    public GameObject UnlockTypePanel;

    public GameObject UnlockQuestionTextbox;
    public GameObject UnlockQuizPicture;

    public GameObject UnlockQuizButton1;
    public GameObject UnlockQuizButton2;

    public GameObject Successfulunlockbutton;
    public GameObject retryunlockButton;

    public GameObject unlockwrongAnsPanel;

    /// <summary>
    /// Kept from test_parentID so SuccessfulUnlock knows which group of PlayerPrefs keys to write.
    /// </summary>
    int parentID;


    // Start is called before the first frame update
    void Start()
    {
        Parser_Quiz_Usual parser = new Parser_Quiz_Usual();
        Quizzes = parser.Start("Quiz");

        // Must run before unlocktest, test_parentID or Parent_To_Play are read below.
        myDeterminant.Determine();

        //==================================================
        //============= UNLOCK STUFFFFFF ===================
        //==================================================
        if (myDeterminant.unlocktest == true)
        {
            // Alpha and blocksRaycasts are set together so the panel is both visible and
            // clickable.
            UnlockTypePanel.GetComponent<CanvasGroup>().alpha = 1;
            UnlockTypePanel.GetComponent<CanvasGroup>().blocksRaycasts = true;
            Debug.Log("UNLOCK");

            parentID = myDeterminant.test_parentID;

            // test_parentID must be 1, 2 or 3 for currentQuestion to be chosen here; the lines
            // after these checks read it straight away.
            if (myDeterminant.test_parentID == 1) // father grandpa, father grandma, mother grandpa, mother grandma
            {
                currentQuestion = Quizzes.Questions_list[0];
                BackgroundImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Background/Unlocks/Test1");

            }

            if (myDeterminant.test_parentID == 2) // right cousin, left cousin, brother, sister
            {
                currentQuestion = Quizzes.Questions_list[1];
                BackgroundImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Background/Unlocks/Test2");
            }

            if (myDeterminant.test_parentID == 3) // right uncle, left aunt, right aunt
            {
                currentQuestion = Quizzes.Questions_list[2];
                BackgroundImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Background/Unlocks/Test3");

            }

            UnlockQuestionTextbox.GetComponentInChildren<Text>().text = currentQuestion.question_text;

            // Random.Range with ints excludes the upper bound, giving 0 to 49, so 25 even and 25
            // odd values make each layout equally likely.
            int num = Random.Range(0, 50);
            if (num % 2 == 0)
            {
                UnlockQuizButton1.GetComponent<Button>().onClick.AddListener(delegate { UnlockAnswer(1); });
                UnlockQuizButton1.GetComponentInChildren<Text>().text = currentQuestion.option_parts[0].text;
                UnlockQuizButton2.GetComponent<Button>().onClick.AddListener(delegate { UnlockAnswer(2); });
                UnlockQuizButton2.GetComponentInChildren<Text>().text = currentQuestion.option_parts[1].text;
            }
            else
            {
                // The swap only moves the texts: UnlockAnswer(1) always goes with option_parts[0],
                // so the check against correct_option stays right whichever button it lands on.
                UnlockQuizButton2.GetComponent<Button>().onClick.AddListener(delegate { UnlockAnswer(1); });
                UnlockQuizButton2.GetComponentInChildren<Text>().text = currentQuestion.option_parts[0].text;
                UnlockQuizButton1.GetComponent<Button>().onClick.AddListener(delegate { UnlockAnswer(2); });
                UnlockQuizButton1.GetComponentInChildren<Text>().text = currentQuestion.option_parts[1].text;
            }


            // UnlockAnswer checks correct_option[0] directly, so this copy is not what decides an
            // unlock answer.
            correctAnswer = currentQuestion.correct_option[0];

            // Plays the question audio and enables both buttons only after six seconds, so the
            // player hears the question before answering.
            StartCoroutine(UnlockQuestionProcedure());

            retryunlockButton.GetComponent<Button>().onClick.AddListener(delegate { failedunlock(); });
            // Drops the last four characters, a file extension, because Resources.Load takes paths
            // without one; "Nan.png" becomes "Nan". Names shorter than four characters make
            // Substring throw.
            UnlockQuizPicture.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/" + currentQuestion.question_image.Substring(0, currentQuestion.question_image.Length - 4));

            // Clicks only get through once UnlockSuccess turns on blocksRaycasts, four seconds
            // after a correct answer.
            Successfulunlockbutton.GetComponent<Button>().onClick.AddListener(delegate { SceneManager.LoadScene("FamilyTree"); });
        }
        else
        {
            // The background is looked up by the relative's name, so each name needs a sprite
            // under Background/FamilyQuiz.
            BackgroundImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Background/FamilyQuiz/" + myDeterminant.Parent_To_Play);
            QuizTypePanel.GetComponent<CanvasGroup>().alpha = 1;
            QuizTypePanel.GetComponent<CanvasGroup>().blocksRaycasts = true;

            // Each name maps to one question index, answer panel and Awardee value; the colour
            // lines repeat in every branch, so a name that matches none leaves the default
            // colours.
            if (myDeterminant.Parent_To_Play == "Mother")
            {
                currentQuestion = Quizzes.Questions_list[3];
                AnswerCanvas.GetComponent<Image>().color = Color.yellow;
                QuestionTextbox.GetComponent<Image>().color = Color.yellow;
                SelectedAnsPanel = MotherAns;
                Awardee = "Mother";
            }

            if (myDeterminant.Parent_To_Play == "Father")
            {
                currentQuestion = Quizzes.Questions_list[4];
                AnswerCanvas.GetComponent<Image>().color = Color.yellow;
                QuestionTextbox.GetComponent<Image>().color = Color.yellow;
                SelectedAnsPanel = FatherAns;
                Awardee = "Father";
            }

            if (myDeterminant.Parent_To_Play == "MotherGrandma")
            {
                currentQuestion = Quizzes.Questions_list[5];
                AnswerCanvas.GetComponent<Image>().color = Color.yellow;
                QuestionTextbox.GetComponent<Image>().color = Color.yellow;
                SelectedAnsPanel = MotherGrandmaAns;
                Awardee = "MotherGrandma";
            }

            if (myDeterminant.Parent_To_Play == "MotherGrandpa")
            {
                currentQuestion = Quizzes.Questions_list[6];
                AnswerCanvas.GetComponent<Image>().color = Color.yellow;
                QuestionTextbox.GetComponent<Image>().color = Color.yellow;
                SelectedAnsPanel = MotherGrandpaAns;
                Awardee = "MotherGrandpa";
            }

            if (myDeterminant.Parent_To_Play == "FatherGrandma")
            {
                currentQuestion = Quizzes.Questions_list[7];
                AnswerCanvas.GetComponent<Image>().color = Color.yellow;
                QuestionTextbox.GetComponent<Image>().color = Color.yellow;
                SelectedAnsPanel = FatherGrandmaAns;
                Awardee = "FatherGrandma";
            }

            if (myDeterminant.Parent_To_Play == "FatherGrandpa")
            {
                currentQuestion = Quizzes.Questions_list[8];
                AnswerCanvas.GetComponent<Image>().color = Color.yellow;
                QuestionTextbox.GetComponent<Image>().color = Color.yellow;
                SelectedAnsPanel = FatherGrandpaAns;
                Awardee = "FatherGrandpa";
            }

            if (myDeterminant.Parent_To_Play == "Brother")
            {
                currentQuestion = Quizzes.Questions_list[9];
                AnswerCanvas.GetComponent<Image>().color = Color.yellow;
                QuestionTextbox.GetComponent<Image>().color = Color.yellow;
                SelectedAnsPanel = BrotherAns;
                Awardee = "Brother";
            }

            if (myDeterminant.Parent_To_Play == "Sister")
            {
                currentQuestion = Quizzes.Questions_list[10];
                AnswerCanvas.GetComponent<Image>().color = Color.yellow;
                QuestionTextbox.GetComponent<Image>().color = Color.yellow;
                SelectedAnsPanel = SisterAns;
                Awardee = "Sister";
            }

            if (myDeterminant.Parent_To_Play == "RightCousin")
            {
                currentQuestion = Quizzes.Questions_list[11];
                AnswerCanvas.GetComponent<Image>().color = Color.yellow;
                QuestionTextbox.GetComponent<Image>().color = Color.yellow;
                SelectedAnsPanel = RightCousinAns;
                Awardee = "RightCousin";
            }

            if (myDeterminant.Parent_To_Play == "LeftCousin")
            {
                currentQuestion = Quizzes.Questions_list[12];
                AnswerCanvas.GetComponent<Image>().color = Color.yellow;
                QuestionTextbox.GetComponent<Image>().color = Color.yellow;
                SelectedAnsPanel = LeftCousinAns;
                Awardee = "LeftCousin";
            }

            if (myDeterminant.Parent_To_Play == "RightUncle")
            {
                currentQuestion = Quizzes.Questions_list[13];
                AnswerCanvas.GetComponent<Image>().color = Color.yellow;
                QuestionTextbox.GetComponent<Image>().color = Color.yellow;
                SelectedAnsPanel = RightUncleAns;
                Awardee = "RightUncle";
            }

            if (myDeterminant.Parent_To_Play == "LeftAunt")
            {
                currentQuestion = Quizzes.Questions_list[14];
                AnswerCanvas.GetComponent<Image>().color = Color.yellow;
                QuestionTextbox.GetComponent<Image>().color = Color.yellow;
                SelectedAnsPanel = LeftAuntAns;
                Awardee = "LeftAunt";
            }

            if (myDeterminant.Parent_To_Play == "RightAunt")
            {
                currentQuestion = Quizzes.Questions_list[15];
                AnswerCanvas.GetComponent<Image>().color = Color.yellow;
                QuestionTextbox.GetComponent<Image>().color = Color.yellow;
                SelectedAnsPanel = RightAuntAns;
                Awardee = "RightAunt";
            }

            // The clip path is built when the button is clicked, from the currentQuestion in place
            // at that moment.
            AudioPlayerButton.GetComponent<Button>().onClick.AddListener(delegate { play(Resources.Load<AudioClip>("AudioSources/Question/" + currentQuestion.question_audio.Substring(0, currentQuestion.question_audio.Length - 4))); });
            CharacterSpriteImageBox.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/" + currentQuestion.question_image.Substring(0, currentQuestion.question_image.Length - 4));
            CharacterSpriteImageBox.GetComponent<Image>().preserveAspect = true;
            QuestionTextbox.GetComponentInChildren<Text>().text = currentQuestion.question_text;
            Answer1.GetComponent<Button>().onClick.AddListener(delegate { response(1); });
            Answer1.GetComponentInChildren<Text>().text = currentQuestion.option_parts[0].text;
            Answer2.GetComponent<Button>().onClick.AddListener(delegate { response(2); });
            Answer2.GetComponentInChildren<Text>().text = currentQuestion.option_parts[1].text;
            Answer3.GetComponent<Button>().onClick.AddListener(delegate { response(3); });
            Answer3.GetComponentInChildren<Text>().text = currentQuestion.option_parts[2].text;
            // Unlike the unlock mode, answers here are checked against this stored value in
            // response.
            correctAnswer = currentQuestion.correct_option[0];
            successButton.GetComponent<Button>().onClick.AddListener(delegate { transport(); });
            retryButton.GetComponent<Button>().onClick.AddListener(delegate { retry(); });

            // The audio button and answer canvas stay disabled until delay has waited one frame.
            AudioPlayerButton.GetComponent<Button>().interactable = false;

            //so this is basically the starting action
            AudioPlayer.GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("AudioSources/Question/" + currentQuestion.question_audio.Substring(0, currentQuestion.question_audio.Length - 4)));
            // Stops answer clicks while the question clip starts; delay turns them back on.
            AnswerCanvas.GetComponent<CanvasGroup>().blocksRaycasts = false;

            StartCoroutine(delay());
        }
    }


    /// <summary>
    /// Wired to successButton, which correctdelay shows only after a correct answer.
    /// </summary>
    public void transport()
    {
        SceneManager.LoadScene("FamilyCustomise");
    }

    /// <summary>
    /// Undoes what wrongdelay set: answers take clicks again and the retry button is hidden and no
    /// longer blocks input.
    /// </summary>
    public void retry()
    {
        //back to default state
        AnswerCanvas.GetComponent<CanvasGroup>().blocksRaycasts = true;
        retryButton.GetComponent<CanvasGroup>().blocksRaycasts = false;
        retryButton.GetComponent<CanvasGroup>().alpha = 0;
    }

    /// <summary>
    /// Blocking the answer canvas first stops a second click while a result coroutine is running;
    /// retry is what opens it again after a wrong answer.
    /// </summary>
    public void response(int i)
    {
        AnswerCanvas.GetComponent<CanvasGroup>().blocksRaycasts = false;
        
        // Example: with correctAnswer 3, only the third button, which calls response(3), takes the
        // correct branch.
        if (correctAnswer == i)
        {
            i--;
            StartCoroutine(correctdelay());
        }
        else
        {
            i--;
            StartCoroutine(wrongdelay());
        }
    }

    /// <summary>
    /// The coroutine runs up to its first yield before PlayOneShot, so the button is already
    /// disabled when the clip starts.
    /// </summary>
    void play(AudioClip a)
    {

        StartCoroutine(replayquestion());

        AudioPlayer.GetComponent<AudioSource>().PlayOneShot(a);
    }

    /// <summary>
    /// Disables the audio button for a single frame only, not for the length of the clip.
    /// </summary>
    IEnumerator replayquestion()
    {
        AudioPlayerButton.GetComponent<Button>().interactable = false;
        yield return null;
        AudioPlayerButton.GetComponent<Button>().interactable = true;

    }

    /// <summary>
    /// Re-enables answers and the audio button one frame after Start, without waiting for the
    /// question clip to finish.
    /// </summary>
    IEnumerator delay()
    {
        AudioPlayerButton.GetComponent<Button>().interactable = false;
        yield return null;
        AnswerCanvas.GetComponent<CanvasGroup>().blocksRaycasts = true;

        AudioPlayerButton.GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// The one-second wait lets the WRONG clip play before the retry button appears and takes
    /// clicks.
    /// </summary>
    IEnumerator wrongdelay()
    {
        AudioPlayer.GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("AudioSources/Question/WRONG"));
        yield return new WaitForSeconds(1f);
        retryButton.GetComponent<CanvasGroup>().blocksRaycasts = true;
        retryButton.GetComponent<CanvasGroup>().alpha = 1;
    }

    /// <summary>
    /// The relative's answer panel is shown at once, while the success button waits a second before
    /// it becomes visible and clickable.
    /// </summary>
    IEnumerator correctdelay()
    {
        SelectedAnsPanel.GetComponent<CanvasGroup>().alpha = 1;
        AudioPlayer.GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("AudioSources/Question/RIGHT"));
        yield return new WaitForSeconds(1f);
        successButton.GetComponent<CanvasGroup>().blocksRaycasts = true;
        successButton.GetComponent<CanvasGroup>().alpha = 1;
    }

    /// <summary>
    /// The two Debug.Log lines print the chosen option and the stored answer for tracing.
    /// </summary>
    void UnlockAnswer(int response)
    {
        Debug.Log("response : " + response.ToString());
        Debug.Log(correctAnswer);
        // Compared with the option number, not the button, so the random layout in Start does not
        // change the outcome.
        if (response == currentQuestion.correct_option[0])
        {
            AudioPlayer.GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("AudioSources/Question/RIGHT"));
            // Blocks clicks on the unlock panel so the answer buttons cannot be pressed again.
            UnlockTypePanel.GetComponent<CanvasGroup>().blocksRaycasts = false;
            SuccessfulUnlock();
        }
        else
        {

            StartCoroutine(WrongUnlockAnswer());
        }
    }

    IEnumerator CorrectUnlockAnswer()
    {
        UnlockQuizButton1.GetComponent<Button>().interactable = false;
        UnlockQuizButton2.GetComponent<Button>().interactable = false;
        yield return new WaitForSeconds(2f);

    }

    /// <summary>
    /// Both buttons are disabled at once; the wrong-answer panel comes six seconds later, and its
    /// retry button leads to failedunlock.
    /// </summary>
    IEnumerator WrongUnlockAnswer()
    {
        UnlockQuizButton1.GetComponent<Button>().interactable = false;
        UnlockQuizButton2.GetComponent<Button>().interactable = false;
        AudioPlayer.GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("AudioSources/Question/WRONG"));
        yield return new WaitForSeconds(6f);
        unlockwrongAnsPanel.GetComponent<CanvasGroup>().alpha = 1;
        unlockwrongAnsPanel.GetComponent<CanvasGroup>().blocksRaycasts = true;

    }


    /// <summary>
    /// Writes the string "null" under each key in the group for parentID: four keys for 1, four for
    /// 2, three for 3; any other value writes none.
    /// </summary>
    void SuccessfulUnlock()
    {
        if (parentID == 1)
        {
            PlayerPrefs.SetString("MotherGrandma", "null");
            PlayerPrefs.SetString("MotherGrandpa", "null");
            PlayerPrefs.SetString("FatherGrandma", "null");
            PlayerPrefs.SetString("FatherGrandpa", "null");
        }

        if (parentID == 2)
        {
            PlayerPrefs.SetString("LeftCousin", "null");
            PlayerPrefs.SetString("Sister", "null");
            PlayerPrefs.SetString("Brother", "null");
            PlayerPrefs.SetString("RightCousin", "null");
        }

        if (parentID == 3)
        {
            PlayerPrefs.SetString("LeftAunt", "null");
            PlayerPrefs.SetString("RightAunt", "null");
            PlayerPrefs.SetString("RightUncle", "null");
        }

        UnlockQuizButton1.GetComponent<Button>().interactable = false;
        UnlockQuizButton2.GetComponent<Button>().interactable = false;
        // The success button becomes visible here but only takes clicks once UnlockSuccess sets
        // blocksRaycasts.
        Successfulunlockbutton.GetComponent<CanvasGroup>().alpha = 1;

        // Flushes the keys written above to storage before the scene can change.
        PlayerPrefs.Save();
        StartCoroutine(UnlockSuccess());
    }

    IEnumerator UnlockSuccess()
    {
        yield return new WaitForSeconds(4f);
        Successfulunlockbutton.GetComponent<CanvasGroup>().blocksRaycasts = true;
    }

    /// <summary>
    /// Hides the wrong-answer panel and replays the question, which enables the buttons again after
    /// six seconds.
    /// </summary>
    void failedunlock()
    {
        unlockwrongAnsPanel.GetComponent<CanvasGroup>().alpha = 0;
        unlockwrongAnsPanel.GetComponent<CanvasGroup>().blocksRaycasts = false;

        StartCoroutine(UnlockQuestionProcedure());
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Called from Start and failedunlock; each call replays the question clip and enables both
    /// buttons after the wait.
    /// </summary>
    IEnumerator UnlockQuestionProcedure()
    {
        AudioPlayer.GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("AudioSources/Question/" + currentQuestion.question_audio.Substring(0, currentQuestion.question_audio.Length - 4)));
        yield return new WaitForSeconds(6f);
        UnlockQuizButton1.GetComponent<Button>().interactable = true;
        UnlockQuizButton2.GetComponent<Button>().interactable = true;
    }

}
