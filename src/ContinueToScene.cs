using UnityEngine;
using UnityEngine.SceneManagement;

public class ContinueToScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Loads the relative quiz scene by name; it must be in the build settings.
    /// </summary>
    public void Continue()
    {
        SceneManager.LoadScene("FamilyMemberQuiz");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
