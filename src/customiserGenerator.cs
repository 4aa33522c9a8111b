/*
 * Builds a one-question customisation screen for the family member named by LevelGenerator.Awardee
 * and saves the chosen answer. Start parses the "Custom" question set, picks the question and save
 * key for that member, plays an intro clip, sizes the grid and fills it with one button per
 * option. Clicking an option stores its text and reveals the submit button. Submitting writes that
 * text to PlayerPrefs under SaveTarget and loads the FamilyTree scene.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class customiserGenerator : MonoBehaviour
{
    public GameObject Question1BG;
    /// <summary>
    /// Key under which the answer is saved. Start sets it to the matched Awardee string, and it
    /// keeps its initial value if no name matches.
    /// </summary>
    private string SaveTarget= string.Empty;

    // Question One Handling
    public ScenerySet.question currentQuestion1;
    public GameObject GridView1;
    public GameObject Question1Text;

    // Others
    public GameObject BackgroundImage;
    public GameObject Canvas;

    string SelectedOption1;
    public GameObject SubmitButton;
    public GameObject AudioPlayer;
   
    void Start()
    {
        Parser_Quiz_Usual parser = new Parser_Quiz_Usual();
        // Questions_list must hold at least 14 entries, since indices up to 13 are read below.
        ScenerySet scenerySet = parser.Start("Custom");

        // Each name maps to a fixed index: Mother 1, Father 2, grandparents 3 to 6, Brother 7,
        // Sister 8, RightCousin 9, RightAunt 10, RightUncle 11, LeftAunt 12, LeftCousin 13. The
        // names all differ, so at most one of these independent ifs matches.
        if (LevelGenerator.Awardee == "Mother")
        {
            currentQuestion1 = scenerySet.Questions_list[1];
            Question1BG.GetComponent<Image>().color = new Color32(177, 255, 138, 70);
            SaveTarget = "Mother";
        }

        if (LevelGenerator.Awardee == "Father")
        {
            currentQuestion1 = scenerySet.Questions_list[2];
            Question1BG.GetComponent<Image>().color = Color.gray;
            SaveTarget = "Father";
        }

        if (LevelGenerator.Awardee == "MotherGrandma")
        {
            currentQuestion1 = scenerySet.Questions_list[3];
            Question1BG.GetComponent<Image>().color = Color.gray;
            SaveTarget = "MotherGrandma";
        }

        if (LevelGenerator.Awardee == "MotherGrandpa")
        {
            currentQuestion1 = scenerySet.Questions_list[4];
            Question1BG.GetComponent<Image>().color = Color.gray;
            SaveTarget = "MotherGrandpa";
        }

        if (LevelGenerator.Awardee == "FatherGrandma")
        {
            currentQuestion1 = scenerySet.Questions_list[5];
            Question1BG.GetComponent<Image>().color = Color.gray;
            SaveTarget = "FatherGrandma";
        }

        if (LevelGenerator.Awardee == "FatherGrandpa")
        {
            currentQuestion1 = scenerySet.Questions_list[6];
            Question1BG.GetComponent<Image>().color = Color.gray;
            SaveTarget = "FatherGrandpa";
        }

        if (LevelGenerator.Awardee == "Brother")
        {
            currentQuestion1 = scenerySet.Questions_list[7];
            Question1BG.GetComponent<Image>().color = Color.gray;
            SaveTarget = "Brother";
        }

        if (LevelGenerator.Awardee == "Sister")
        {
            currentQuestion1 = scenerySet.Questions_list[8];
            Question1BG.GetComponent<Image>().color = Color.gray;
            SaveTarget = "Sister";
        }

        if (LevelGenerator.Awardee == "RightCousin")
        {
            currentQuestion1 = scenerySet.Questions_list[9];
            Question1BG.GetComponent<Image>().color = Color.gray;
            SaveTarget = "RightCousin";
        }

        if (LevelGenerator.Awardee == "LeftCousin")
        {
            currentQuestion1 = scenerySet.Questions_list[13];
            Question1BG.GetComponent<Image>().color = Color.gray;
            SaveTarget = "LeftCousin";
        }

        if (LevelGenerator.Awardee == "RightUncle")
        {
            currentQuestion1 = scenerySet.Questions_list[11];
            Question1BG.GetComponent<Image>().color = Color.gray;
            SaveTarget = "RightUncle";
        }

        if (LevelGenerator.Awardee == "LeftAunt")
        {
            currentQuestion1 = scenerySet.Questions_list[12];
            Question1BG.GetComponent<Image>().color = Color.gray;
            SaveTarget = "LeftAunt";
        }

        if (LevelGenerator.Awardee == "RightAunt")
        {
            currentQuestion1 = scenerySet.Questions_list[10];
            Question1BG.GetComponent<Image>().color = Color.gray;
            SaveTarget = "RightAunt";
        }

        // Mother and Father each get their own clip, and every other member hears the shared ask-2
        // clip.
        if (LevelGenerator.Awardee == "Mother")
        {
            AudioPlayer.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("AudioSources/Custom/妈妈"));
        }

        else if (LevelGenerator.Awardee == "Father")
        {
            AudioPlayer.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("AudioSources/Custom/爸爸"));
        }

        else
        {
            AudioPlayer.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("AudioSources/Custom/ask-2"));
        }

        // Cell width is a fraction of the canvas width. A 1080-wide canvas gives 1080 / 3.2 =
        // 337.5, so three cells take 1012.5 and leave the rest for spacing, while the height stays
        // fixed at 275.
        GridView1.GetComponent<GridLayoutGroup>().cellSize = new Vector2(Canvas.GetComponent<RectTransform>().rect.width/3.2f,275);
        // The background sprite file must be named exactly as the Awardee string.
        BackgroundImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Background/CustomisationBG/" + LevelGenerator.Awardee);
        // This runs after the branches above, so every member ends up with this same tint.
        Question1BG.GetComponent<Image>().color = new Color32(177, 255, 138, 70);
        Question1Text.GetComponent<Text>().text = currentQuestion1.question_text;
        Question1Text.GetComponentInParent<Image>().color = new Color32(177, 255, 138, 180);
        SubmitButton.GetComponent<Button>().onClick.AddListener(() => { SubmitCustomisations();});

        //Generating Options for Quiz
        foreach (ScenerySet.option option in currentQuestion1.option_parts)
        {
            bool shouldSkip = false;

            GameObject opt = (GameObject)Instantiate(Resources.Load("Prefabs/Customisation_OptionPrefab"));

            if (option.image.Length != 0)
            {
                // Resources.Load takes paths without an extension, so the last four characters are
                // cut: "aunt.png" becomes "aunt". A name shorter than four characters makes
                // Substring throw.
                opt.GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("CustomisationSprites/" + option.image.Substring(0,option.image.Length-4));
                opt.GetComponentInChildren<Image>().preserveAspect = true;
                Debug.Log("CustomisationSprites/" + option.image.Substring(0, option.image.Length - 4));
                opt.GetComponentInChildren<Text>().text = option.text ;
            }

            else
            {
                // Children are read by position, so the prefab must keep the image at index 0 and
                // the text at index 1.
                GameObject image = opt.transform.GetChild(0).gameObject;
                GameObject textChild = opt.transform.GetChild(1).gameObject;

                // Re-parenting puts the text inside the image, and the added VerticalLayoutGroup
                // lays it out within the tile.
                opt.transform.DetachChildren();

                image.transform.SetParent(opt.transform, false);
                image.AddComponent<VerticalLayoutGroup>();
                textChild.transform.SetParent(image.transform, false);

                image.GetComponent<Image>().color = new Color32(255, 180, 0, 255);
                textChild.GetComponent<Text>().text = option.text;

                // An option with neither image nor text gets no listener and is never added to the
                // grid.
                if (option.text == string.Empty)
                {
                    shouldSkip = true;
                }
            }

            if (shouldSkip)
            {
                shouldSkip = false;
                continue;
            }

            // Each pass of the foreach has its own option variable, so every listener sends its
            // own option's text.
            opt.GetComponent<Button>().onClick.AddListener(() => { FirstOptionSubmit(option.text); });
            opt.transform.SetParent(GridView1.transform, false);
        }
    }

    /// <summary>
    /// Each click overwrites the stored choice. Setting blocksRaycasts together with alpha makes
    /// the submit button both visible and clickable.
    /// </summary>
    private void FirstOptionSubmit(string characteristic)
    {
        Debug.Log(characteristic);
        SelectedOption1 = characteristic;

        AudioPlayer.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("AudioSources/Custom/click-2"));
        SubmitButton.GetComponent<CanvasGroup>().blocksRaycasts = true;
        SubmitButton.GetComponent<CanvasGroup>().alpha = 1;
    }

    private void SubmitCustomisations()
    {
        // Save flushes PlayerPrefs before the scene changes, so the FamilyTree scene can read the
        // value under the same key.
        PlayerPrefs.SetString(SaveTarget, SelectedOption1);
        PlayerPrefs.Save();

        SceneManager.LoadScene("FamilyTree");
    }

    void Update()
    {
    }
}
