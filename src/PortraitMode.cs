using UnityEngine;

/// <summary>
/// Forces portrait on start while auto-rotation still allows landscape turns.
/// </summary>
public class PortraitMode : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Screen.orientation = ScreenOrientation.AutoRotation;

        Screen.autorotateToLandscapeLeft = true;

        Screen.autorotateToLandscapeRight = true;

        Screen.autorotateToPortrait = true;

        Screen.autorotateToPortraitUpsideDown = false;

        // Set last so the screen begins in portrait whatever the rotation flags allow.
        Screen.orientation = ScreenOrientation.Portrait;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
