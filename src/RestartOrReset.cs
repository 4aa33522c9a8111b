using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartOrReset : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void GoStart()
    {
        SceneManager.LoadScene("StartScene");
    }

    /// <summary>
    /// Deletes every saved key, including gender and unlocks, and saves at once so the reset
    /// persists before the start scene loads.
    /// </summary>
    public void ResetAll()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        SceneManager.LoadScene("StartScene");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
