using UnityEngine;

/// <summary>
/// Forces portrait on start while auto-rotation still allows landscape turns.
/// </summary>
public class PortraitMode : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Screen.autorotateToLandscapeLeft = true;

        Screen.autorotateToLandscapeRight = true;

        Screen.autorotateToPortrait = true;

        Screen.autorotateToPortraitUpsideDown = false;

        // Portrait first so the screen begins in portrait, then auto-rotation so the flags above allow landscape turns.
        Screen.orientation = ScreenOrientation.Portrait;

        Screen.orientation = ScreenOrientation.AutoRotation;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
