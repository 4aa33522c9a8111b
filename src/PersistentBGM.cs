using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One background music object kept across scene loads.
/// </summary>
public class PersistentBGM : MonoBehaviour
{
    public static PersistentBGM persistent;

    void Awake()
    {

        // A copy that comes with a reloaded scene destroys itself, so the music is never played
        // twice.
        if (persistent != null && persistent != this)
        {
            Destroy(gameObject);
        }
        else
        {
            persistent = this;
            DontDestroyOnLoad(gameObject);
        }
        
    }

    // Start is called before the first frame update
    void Start()
    {

        // Started only when not already playing, so returning to a scene does not restart the
        // track.
        if (!gameObject.GetComponent<AudioSource>().isPlaying)
        {
            gameObject.GetComponent<AudioSource>().Play();
            gameObject.GetComponent<AudioSource>().loop = true;
            gameObject.GetComponent<AudioSource>().volume = 0.2f;
        }

    }

    //used if you go into the customise panel and won't die down
    public static void stop()
    {
        // Throws if no instance has run Awake yet, because persistent is still null.
        if (persistent.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            persistent.gameObject.GetComponent<AudioSource>().Stop();
        }
    }

    //restart the audio
    public static void play()
    {
        // Sets loop and volume 0.2 again in case the source was changed while it was stopped.
        if (!persistent.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            persistent.gameObject.GetComponent<AudioSource>().Play();
            persistent.gameObject.GetComponent<AudioSource>().loop = true;
            persistent.gameObject.GetComponent<AudioSource>().volume = 0.2f;
        }
    }

        // Update is called once per frame
        void Update()
    {
        
    }
}
