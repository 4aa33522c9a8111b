using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GenderSceneSaver : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Stores the choice through PlayerPrefsMain, true for male, before showing the tree.
    /// </summary>
    public void SaveMale()
    {
        PlayerPrefsMain.GenderSelect(true);
        SceneManager.LoadScene("FamilyTree"); // tree
    }

    public void SaveFemale()
    {
        PlayerPrefsMain.GenderSelect(false);
        SceneManager.LoadScene("FamilyTree"); // tree

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
