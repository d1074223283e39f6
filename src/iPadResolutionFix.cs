/*
 * Sets a 300 by 400 reference resolution on the assigned canvas scaler when running on an iPad,
 * and requests 60 frames per second on every device.
 */
using UnityEngine;
using UnityEngine.UI;

public class iPadResolutionFix : MonoBehaviour {
	public CanvasScaler MainCanvasSc;

    private void Update ()
    {
    }

    public iPadResolutionFix ()
    {
    }

    private void Awake ()
    {
        // Matches any device model string containing "iPad", and MainCanvasSc must be assigned
        // before this runs.
        if(SystemInfo.deviceModel.Contains("iPad"))
        {
            MainCanvasSc.referenceResolution = new Vector2(300, 400);
        }
        Application.targetFrameRate = 60;
    }
}
