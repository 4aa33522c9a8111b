/*
 * Shows and hides a credits panel by flipping a shared flag and driving the panel's CanvasGroup.
 * On start, it also builds two parallel lists that pair icon resource paths with attribution
 * lines. Both public methods flip move and then apply the matching visibility, so the panel stays
 * in step with the flag whichever one a button calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CreditsActivation : MonoBehaviour
{
    public GameObject PanelofCredits;
    public GameObject credits;
    public GameObject content;
    /// <summary>
    /// Records whether the panel is showing. As a public field it starts at the inspector's value,
    /// which is false by default, so with the default the first call shows the panel.
    /// </summary>
    public bool move;

    // Start is called before the first frame update
    void Start()
    {
        // Resource paths, grouped by the screen that uses them. The entry at index i goes with
        // description[i], and each list holds 21 entries.
        List<string> icons = new List<string>();
        icons.Add("customisation/145478");
        icons.Add("customisation/974276");
        icons.Add("questions/003-grandmother");
        icons.Add("questions/028-grandfather");
        icons.Add("questions/145862-2");
        icons.Add("questions/163802-2");
        icons.Add("questions/375305-2");
        icons.Add("questions/701996");
        icons.Add("questions/BM1-2");
        icons.Add("questions/father-2");
        icons.Add("questions/girl2");
        icons.Add("questions/grandmother-2");
        icons.Add("questions/Grandpa");
        icons.Add("questions/mama-2");
        icons.Add("questions/man-2");
        icons.Add("splash page/boyy-2");
        icons.Add("splash page/fengmian-3");
        icons.Add("splash page/finaltree");
        icons.Add("splash page/mama-2");
        icons.Add("splash page/pass");
        icons.Add("splash page/point2");

        // Attribution lines in the same order as icons. An icon added above needs a line at the
        // same position here to keep the pairs aligned.
        List<string> description = new List<string>();
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Lumenpixel from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Monkik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Monkik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
        description.Add("Icon made by Freepik from www.flaticon.com");
    }

    /// <summary>
    /// Flips move first and then applies the new value, so two calls in a row return the panel to
    /// where it started.
    /// </summary>
    public void changeToNewCredits()
    {
        move = !move;
        if (move)
        {
            // Alpha and blocksRaycasts change together, because a hidden panel that still blocked
            // raycasts would swallow clicks meant for the controls beneath it. The panel must
            // carry a CanvasGroup, or GetComponent returns null and this line throws.
            PanelofCredits.GetComponent<CanvasGroup>().alpha = 1f;
            PanelofCredits.GetComponent<CanvasGroup>().blocksRaycasts = true;
        }
        else
        {
            PanelofCredits.GetComponent<CanvasGroup>().alpha = 0f;
            PanelofCredits.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
    }

    /// <summary>
    /// Uses the same flag and the same flip-then-apply steps as changeToNewCredits, so calls to
    /// either method can be mixed freely.
    /// </summary>
    public void toggle()
    {
        move = !move;
        if (move)
        {
            PanelofCredits.GetComponent<CanvasGroup>().alpha = 1f;
            PanelofCredits.GetComponent<CanvasGroup>().blocksRaycasts = true;
        }
        else {
            PanelofCredits.GetComponent<CanvasGroup>().alpha = 0f;
            PanelofCredits.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
    }
}
