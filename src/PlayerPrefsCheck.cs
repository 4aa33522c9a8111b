/*
 * Sends the player to the family tree scene when a saved gender choice exists, otherwise to gender
 * selection. It also shows or hides a delete-confirmation overlay, whose CanvasGroup controls
 * clicks as well as visibility, and wipes all saved preferences on confirmation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerPrefsCheck : MonoBehaviour {

    public GameObject DeleteConfirmationCanvas;

	// Use this for initialization
	void Start () {
		
	}
	
    public void CheckIfPlayed()
    {
        // The Gender key is written only by gender selection, so its presence marks a player who
        // has already started.
        if (PlayerPrefs.HasKey("Gender"))
        {
            SceneManager.LoadScene("FamilyTree");
        }
        else
        {
            SceneManager.LoadScene("GenderSelect");
        }
    }

    public void DeletePlayerPrefs()
    {
        PlayerPrefs.DeleteAll();
        // Hiding needs both steps: with alpha at zero but raycasts still blocked, the invisible
        // overlay would keep swallowing clicks.
        DeleteConfirmationCanvas.GetComponent<CanvasGroup>().blocksRaycasts = false;
        DeleteConfirmationCanvas.GetComponent<CanvasGroup>().alpha = 0f;
    }

    public void raiseConcern()
    {
        DeleteConfirmationCanvas.GetComponent<CanvasGroup>().blocksRaycasts = true;
        DeleteConfirmationCanvas.GetComponent<CanvasGroup>().alpha = 1f;
    }

    public void DropConcern()
    {
        DeleteConfirmationCanvas.GetComponent<CanvasGroup>().blocksRaycasts = false;
        DeleteConfirmationCanvas.GetComponent<CanvasGroup>().alpha = 0f;
    }

	// Update is called once per frame
	void Update () {
		
	}
}
