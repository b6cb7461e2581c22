 /*
  * Chooses the map camera's orthographic size once at Start. It rounds the screen's
  * width-to-height ratio to one decimal and matches it against 16:9, 4:3 and 3:2; any other ratio
  * falls back to size 1.
  */
 using UnityEngine;

public class ScreenAspectMapCamCorrection : MonoBehaviour
{
    [SerializeField]
    private Camera m_camera;

    [SerializeField]
    private float m_16isto9AspectCamSize = 1.0f;
    [SerializeField]
    private float m_4isto3AspectCamSize = 1.0f;
    [SerializeField]
    private float m_3isto2AspectCamSize = 1.0f;



    // Use this for initialization
    void Start()
    {
        // Example: 1920x1080 gives 1.777…, rounded to 1.8, matching 16:9. 1024x768 gives 1.3 for
        // 4:3, and 960x640 gives 1.5 for 3:2. A 16:10 screen gives 1.6, and portrait 1080x1920
        // gives 0.6; both get the default. Both sides are rounded the same way so the float
        // equality can match.
        float aspect = (float)(System.Math.Round((float)Screen.width / (float)Screen.height, 1, System.MidpointRounding.AwayFromZero));
        Debug.Log("W" + Screen.width + " H" + Screen.height + "  R " + aspect);
        if (aspect == (float)(System.Math.Round(1.7777777910232544, 1, System.MidpointRounding.AwayFromZero)))
        {
            Debug.Log("16/9");
            m_camera.orthographicSize = m_16isto9AspectCamSize;
        }
        else if (aspect == (float)(System.Math.Round(1.3333333730697632, 1, System.MidpointRounding.AwayFromZero)))
        {
            Debug.Log("4/3");
            m_camera.orthographicSize = m_4isto3AspectCamSize;
        }
        else if (aspect == (float)(System.Math.Round(1.5, 1, System.MidpointRounding.AwayFromZero)))
        {
            Debug.Log("3/2");
            m_camera.orthographicSize = m_3isto2AspectCamSize;
        }
        else
        {
            Debug.Log("Unknown Defaulting to Cam Size 1");
            m_camera.orthographicSize = 1.0f;
        }
        Debug.Log("Setting Map Cam Aspect Size to: " + m_camera.orthographicSize);
    }

}
