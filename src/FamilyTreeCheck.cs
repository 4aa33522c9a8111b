/*
 * Builds a family-tree screen from saved PlayerPrefs strings, where each relative's key decides
 * whether that relative's button shows a locked picture, is made invisible, or shows its picture
 * and opens an info panel when clicked. Awake first collects every info panel into PanelList, then
 * sets up each relative's Image and click listener, and finally calls checkAll. checkAll reads the
 * same keys to choose between showing the continue button and showing the congratulations group. A
 * click runs ActivatePanel, which hides every panel in PanelList, shows the chosen one and writes
 * a sentence built from a relation word and the saved value.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Every relative GameObject below needs an Image, and it needs a Button wherever a click listener
/// is added. Every panel needs a CanvasGroup and a Text on itself or a child.
/// </summary>
public class FamilyTreeCheck : MonoBehaviour
{
    public GameObject LeftGrandma;
    public GameObject LeftGrandmaPanel;
    public GameObject LeftGrandpa;
    public GameObject LeftGrandpaPanel;
    public GameObject RightGrandma;
    public GameObject RightGrandmaPanel;
    public GameObject RightGrandpa;
    public GameObject RightGrandpaPanel;

    public GameObject LeftAunt;
    public GameObject LeftAuntPanel;

    public GameObject Mother;
    public GameObject MotherPanel;
    public GameObject Father;
    public GameObject FatherPanel;

    public GameObject RightAunt;
    public GameObject RightAuntPanel;
    public GameObject RightUncle;
    public GameObject RightUnclePanel;

    public GameObject LeftCousin;
    public GameObject LeftCousinPanel;
    public GameObject Sister;
    public GameObject SisterPanel;

    /// <summary>
    /// The player's own slot only gets a sprite chosen from the Gender key. It has no panel, is not
    /// in PanelList and gets no click listener.
    /// </summary>
    public GameObject You;

    public GameObject Brother;
    public GameObject BrotherPanel;
    public GameObject RightCousin;
    public GameObject RightCousinPanel;

    /// <summary>
    /// Each of these four objects needs a CanvasGroup, because checkAll shows and hides them
    /// through alpha and blocksRaycasts rather than by turning them on or off.
    /// </summary>
    public GameObject ContinueButton;
    public GameObject CongratulationsPanel;
    public GameObject ReturnToStart;
    public GameObject Redo;

    /// <summary>
    /// This is the set of panels ActivatePanel hides before it shows one. A panel left out of this
    /// list would stay visible when another relative is clicked.
    /// </summary>
    public List<GameObject> PanelList = new List<GameObject>();



    /// <summary>
    /// The thirteen relative blocks below all follow one pattern. A missing key gives the locked
    /// sprite. A key whose value is the literal text "null" loads the relative's sprite but makes
    /// it fully transparent. Any other value loads the sprite and adds a listener that opens the
    /// matching panel.
    /// </summary>
    void Awake()
    {
        // PanelList is filled here, before any listener is added, so it is complete by the time a
        // click can call ActivatePanel.
        PanelList.Add(LeftGrandmaPanel);
        PanelList.Add(LeftGrandpaPanel);
        PanelList.Add(RightGrandmaPanel);
        PanelList.Add(RightGrandpaPanel);

        PanelList.Add(LeftAuntPanel);
        PanelList.Add(MotherPanel);
        PanelList.Add(FatherPanel);
        PanelList.Add(RightAuntPanel);
        PanelList.Add(RightUnclePanel);

        PanelList.Add(LeftCousinPanel);
        PanelList.Add(SisterPanel);
        PanelList.Add(BrotherPanel);
        PanelList.Add(RightCousinPanel);

        // A stored "Male" gives the boy sprite, and any other stored value, including an empty
        // one, gives the girl sprite. Only a missing key gives the locked picture.
        if (PlayerPrefs.HasKey("Gender") == true)
        {
            if (PlayerPrefs.GetString("Gender") == "Male")
            {
                You.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/Male Boy"); //change sprite
            }
            else
            {
                You.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/Female Girl");
            }
        }
        else
        {
            You.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }
        // This line sits after the if/else, so it applies whichever sprite was chosen, and the
        // same holds for each relative below.
        You.GetComponent<Image>().preserveAspect = true;

        // The prefs key names the side of the family ("MotherGrandma"), while the GameObject and
        // sprite name the screen side ("LeftGrandma"). Keep the key, the sprite path and the panel
        // matched when changing a block.
        if (PlayerPrefs.HasKey("MotherGrandma") == true)
        {
            LeftGrandma.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/LeftGrandma"); //change sprite
            if (PlayerPrefs.GetString("MotherGrandma") == "null")
            {
                // A colour of (0, 0, 0, 0) hides the picture but leaves the button in place. No
                // listener is added, so clicking it does nothing from this script.
                LeftGrandma.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                // The lambda passes this relative's own panel and its key string to ActivatePanel.
                // Each time Awake runs, it adds one more listener to the Button.
                LeftGrandma.GetComponent<Button>().onClick.AddListener(() => { ActivatePanel(LeftGrandmaPanel, "MotherGrandma"); });
            }

        }
        else
        {
            // A locked relative gets no listener. The Image colour is left as it is, so the locked
            // picture stays visible.
            LeftGrandma.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }
        LeftGrandma.GetComponent<Image>().preserveAspect = true;

        if (PlayerPrefs.HasKey("MotherGrandpa") == true)
        {
            LeftGrandpa.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/LeftGrandpa"); //change sprite
            if (PlayerPrefs.GetString("MotherGrandpa") == "null")
            {
                LeftGrandpa.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                LeftGrandpa.GetComponent<Button>().onClick.AddListener(() => { ActivatePanel(LeftGrandpaPanel, "MotherGrandpa"); });
            }

        }
        else
        {
            LeftGrandpa.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }
        LeftGrandpa.GetComponent<Image>().preserveAspect = true;

        if (PlayerPrefs.HasKey("FatherGrandma") == true)
        {
            RightGrandma.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/RightGrandma"); //change sprite
            if (PlayerPrefs.GetString("FatherGrandma") == "null")
            {
                RightGrandma.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                RightGrandma.GetComponent<Button>().onClick.AddListener(() => { ActivatePanel(RightGrandmaPanel, "FatherGrandma"); });
            }

        }
        else
        {
            RightGrandma.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }
        RightGrandma.GetComponent<Image>().preserveAspect = true;

        // For example, if FatherGrandpa holds "null", the grandpa is drawn invisible here, and
        // checkAll below will also refuse the congratulations state.
        if (PlayerPrefs.HasKey("FatherGrandpa") == true)
        {
            RightGrandpa.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/RightGrandpa"); //change sprite
            if (PlayerPrefs.GetString("FatherGrandpa") == "null")
            {
                RightGrandpa.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                RightGrandpa.GetComponent<Button>().onClick.AddListener(() => { ActivatePanel(RightGrandpaPanel, "FatherGrandpa"); });
            }

        }
        else
        {
            RightGrandpa.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }
        RightGrandpa.GetComponent<Image>().preserveAspect = true;

        if (PlayerPrefs.HasKey("LeftAunt") == true)
        {
            LeftAunt.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/LeftAunt"); //change sprite
            if (PlayerPrefs.GetString("LeftAunt") == "null")
            {
                LeftAunt.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                LeftAunt.GetComponent<Button>().onClick.AddListener(() => { ActivatePanel(LeftAuntPanel, "LeftAunt"); });
            }

        }
        else
        {
            LeftAunt.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }
        LeftAunt.GetComponent<Image>().preserveAspect = true;

        // Mother, Father, LeftAunt and the two maternal grandparents are set up like the others
        // but are not part of checkAll's test.
        if (PlayerPrefs.HasKey("Mother") == true)
        {
            Mother.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/Mother"); //change sprite
            if (PlayerPrefs.GetString("Mother") == "null")
            {
                Mother.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                Mother.GetComponent<Button>().onClick.AddListener(() => { ActivatePanel(MotherPanel, "Mother"); });
            }

        }
        else
        {
            Mother.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }
        Mother.GetComponent<Image>().preserveAspect = true;

        if (PlayerPrefs.HasKey("Father") == true)
        {
            Father.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/Father"); //change sprite
            if (PlayerPrefs.GetString("Father") == "null")
            {
                Father.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                Father.GetComponent<Button>().onClick.AddListener(() => { ActivatePanel(FatherPanel, "Father"); });
            }

        }
        else
        {
            Father.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }
        Father.GetComponent<Image>().preserveAspect = true;

        if (PlayerPrefs.HasKey("RightAunt") == true)
        {
            RightAunt.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/RightAunt"); //change sprite
            if (PlayerPrefs.GetString("RightAunt") == "null")
            {
                RightAunt.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                RightAunt.GetComponent<Button>().onClick.AddListener(() => { ActivatePanel(RightAuntPanel, "RightAunt"); });
            }

        }
        else
        {
            RightAunt.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }
        RightAunt.GetComponent<Image>().preserveAspect = true;

        if (PlayerPrefs.HasKey("RightUncle") == true)
        {
            RightUncle.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/RightUncle"); //change sprite
            if (PlayerPrefs.GetString("RightUncle") == "null")
            {
                RightUncle.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                RightUncle.GetComponent<Button>().onClick.AddListener(() => { ActivatePanel(RightUnclePanel, "RightUncle"); });
            }

        }
        else
        {
            RightUncle.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }
        RightUncle.GetComponent<Image>().preserveAspect = true;

        if (PlayerPrefs.HasKey("LeftCousin") == true)
        {
            LeftCousin.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/LeftCousin"); //change sprite
            if (PlayerPrefs.GetString("LeftCousin") == "null")
            {
                LeftCousin.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                LeftCousin.GetComponent<Button>().onClick.AddListener(() => { ActivatePanel(LeftCousinPanel, "LeftCousin"); });
            }

        }
        else
        {
            LeftCousin.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }
        LeftCousin.GetComponent<Image>().preserveAspect = true;

        if (PlayerPrefs.HasKey("Sister") == true)
        {
            Sister.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/Sister"); //change sprite
            if (PlayerPrefs.GetString("Sister") == "null")
            {
                Sister.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                Sister.GetComponent<Button>().onClick.AddListener(() => { ActivatePanel(SisterPanel, "Sister"); });
            }

        }
        else
        {
            Sister.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }
        Sister.GetComponent<Image>().preserveAspect = true;

        // Brother's panel uses its own sentence template in ActivatePanel.
        if (PlayerPrefs.HasKey("Brother") == true)
        {
            Brother.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/Brother"); //change sprite
            if (PlayerPrefs.GetString("Brother") == "null")
            {
                Brother.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                Brother.GetComponent<Button>().onClick.AddListener(() => { ActivatePanel(BrotherPanel, "Brother"); });
            }

        }
        else
        {
            Brother.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }
        Brother.GetComponent<Image>().preserveAspect = true;

        if (PlayerPrefs.HasKey("RightCousin") == true)
        {
            RightCousin.GetComponent<Image>().sprite = Resources.Load<Sprite>("Family Sprites/RightCousin"); //change sprite
            if (PlayerPrefs.GetString("RightCousin") == "null")
            {
                RightCousin.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                RightCousin.GetComponent<Button>().onClick.AddListener(() => { ActivatePanel(RightCousinPanel, "RightCousin"); });
            }

        }
        else
        {
            RightCousin.GetComponent<Image>().sprite = Resources.Load<Sprite>("Flair Images/LockedMember");
        }

        // The Image comes from the same GetComponent call used in every block, so this only needs
        // the component to exist. It has no effect on whether a click listener was added.
        RightCousin.GetComponent<Image>().preserveAspect = true;

        // This runs last so the continue or congratulations state matches the prefs that were just
        // used to draw the tree.
        checkAll();

    }

    /// <summary>
    /// checkAll is public and only reads PlayerPrefs, so calling it again after prefs change
    /// updates the four CanvasGroups without redrawing the tree.
    /// </summary>
    public void checkAll()
    {
        // Only seven keys are tested here: RightCousin, LeftCousin, Sister, Brother, RightUncle,
        // RightAunt and FatherGrandpa. The trailing "== true" applies only to the last HasKey,
        // which gives the same result because each HasKey already returns a bool.
        if (PlayerPrefs.HasKey("RightCousin") && PlayerPrefs.HasKey("LeftCousin") && PlayerPrefs.HasKey("Sister") && PlayerPrefs.HasKey("Brother") && PlayerPrefs.HasKey("RightUncle") && PlayerPrefs.HasKey("RightAunt") && PlayerPrefs.HasKey("FatherGrandpa") == true)
        {
            // Each of the same seven values must also differ from the literal text "null". One
            // relative marked "null" is enough to keep the continue state.
            if (PlayerPrefs.GetString("RightCousin") != "null" && PlayerPrefs.GetString("Brother") != "null" && PlayerPrefs.GetString("Sister") != "null" && PlayerPrefs.GetString("LeftCousin") != "null" && PlayerPrefs.GetString("RightUncle") != "null" && PlayerPrefs.GetString("RightAunt") != "null" && PlayerPrefs.GetString("FatherGrandpa") != "null")
            {
                // This is the success state: continue is hidden and unclickable, while the
                // congratulations panel and the return and redo buttons are shown and take clicks.
                ContinueButton.GetComponent<CanvasGroup>().alpha = 0; ContinueButton.GetComponent<CanvasGroup>().blocksRaycasts = false;
                CongratulationsPanel.GetComponent<CanvasGroup>().alpha = 1; CongratulationsPanel.GetComponent<CanvasGroup>().blocksRaycasts = true;
                ReturnToStart.GetComponent<CanvasGroup>().alpha = 1; ReturnToStart.GetComponent<CanvasGroup>().blocksRaycasts = true;
                Redo.GetComponent<CanvasGroup>().alpha = 1; Redo.GetComponent<CanvasGroup>().blocksRaycasts = true;
            }
            else
            {
                // This branch and the outer else set the same four CanvasGroups. A missing key and
                // a "null" value both lead to the continue state.
                ContinueButton.GetComponent<CanvasGroup>().alpha = 1; ContinueButton.GetComponent<CanvasGroup>().blocksRaycasts = true;
                CongratulationsPanel.GetComponent<CanvasGroup>().alpha = 0; CongratulationsPanel.GetComponent<CanvasGroup>().blocksRaycasts = false;
                ReturnToStart.GetComponent<CanvasGroup>().alpha = 0; ReturnToStart.GetComponent<CanvasGroup>().blocksRaycasts = false;
                Redo.GetComponent<CanvasGroup>().alpha = 0; Redo.GetComponent<CanvasGroup>().blocksRaycasts = false;
            }

        }
        else
        {
            ContinueButton.GetComponent<CanvasGroup>().alpha = 1; ContinueButton.GetComponent<CanvasGroup>().blocksRaycasts = true;
            CongratulationsPanel.GetComponent<CanvasGroup>().alpha = 0; CongratulationsPanel.GetComponent<CanvasGroup>().blocksRaycasts = false;
            ReturnToStart.GetComponent<CanvasGroup>().alpha = 0; ReturnToStart.GetComponent<CanvasGroup>().blocksRaycasts = false;
            Redo.GetComponent<CanvasGroup>().alpha = 0; Redo.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
    }

    /// <summary>
    /// ID must be one of the thirteen keys used in Awake. It picks the relation word, the stored
    /// value and, for two keys, the sentence template.
    /// </summary>
    public void ActivatePanel(GameObject PanelTarget, string ID)
    {
        // Only alpha changes here, and blocksRaycasts is left as it is. A hidden panel can
        // therefore still catch clicks if its CanvasGroup was set to block raycasts elsewhere.
        foreach (GameObject item in PanelList)
        {
            item.GetComponent<CanvasGroup>().alpha = 0;

        }
        PanelTarget.GetComponent<CanvasGroup>().alpha = 1;

        // If ID matches none of the tests below, the relation stays empty and the sentence is
        // built without a relation word.
        string relation = string.Empty;

        if (ID == "Mother") { relation = "妈妈"; }
        if (ID == "LeftAunt") { relation = "阿姨"; }
        if (ID == "Father") { relation = "爸爸"; }
        if (ID == "RightAunt") { relation = "姑姑"; }
        if (ID == "RightUncle") { relation = "叔叔"; }
        if (ID == "LeftCousin") { relation = "表妹"; }
        if (ID == "Sister") { relation = "妹妹"; }
        if (ID == "Brother") { relation = "哥哥"; }
        if (ID == "FatherGrandpa") { relation = "爷爷"; }
        if (ID == "FatherGrandma") { relation = "奶奶"; }
        if (ID == "MotherGrandpa") { relation = "外公"; }
        if (ID == "MotherGrandma") { relation = "外婆"; }
        if (ID == "RightCousin") { relation = "表哥"; }

        // Through the Awake listeners, this only runs for keys that exist and whose value is not
        // "null", so savedChoice is always a real saved answer.
        string savedChoice = PlayerPrefs.GetString(ID);
        // The default sentence is built as fixed text, then the relation, then a fixed linking
        // word, then the saved value, then a full stop. GetComponentInChildren returns the first
        // Text found on the panel or its children, so extra Text elements there could receive the
        // sentence instead.
        PanelTarget.GetComponentInChildren<Text>().text = "我的" + relation + "喜欢" + savedChoice + "。";
        // This overwrites the text set just above and uses a different linking word between the
        // relation and the saved value.
        if (ID == "Brother") PanelTarget.GetComponentInChildren<Text>().text = "我的" + relation + "在" + savedChoice + "。";
        // This template puts the saved value straight after the relation with no linking word and
        // adds a fixed ending, so the stored FatherGrandpa value must read correctly in that
        // position.
        if (ID == "FatherGrandpa") PanelTarget.GetComponentInChildren<Text>().text = "我的" + relation + savedChoice + "了。";

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
