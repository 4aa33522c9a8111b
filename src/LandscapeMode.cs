using UnityEngine;

/// <summary>
/// Locks the screen to landscape for the scene it sits in.
/// </summary>
public class LandscapeMode : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        // Auto-rotation is turned on before the allowed directions are set, then a fixed landscape
        // orientation is forced last.
        Screen.orientation = ScreenOrientation.AutoRotation;

        Screen.autorotateToLandscapeLeft = false;

        Screen.autorotateToLandscapeRight = false;

        Screen.autorotateToPortrait = false;

        Screen.autorotateToPortraitUpsideDown = true;

        Screen.orientation = ScreenOrientation.LandscapeLeft;
       
    }

    // Update is called once per frame
    void Update()
    {

    }

}
