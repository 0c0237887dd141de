/*
 * Once, in Awake, sets the attached CanvasScaler to match width or height, depending on the
 * screen's aspect ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasScalerSetter : MonoBehaviour
{
    void Awake()
    {
        CanvasScaler canvasScaler = gameObject.GetComponent<CanvasScaler>();
        // The 1.0f factors force float division; narrower screens match width (0) and others match
        // height (1).
        if (Screen.width * 1.0f / (Screen.height * 1.0f) < 0.5622189f)
        {
            canvasScaler.matchWidthOrHeight = 0;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
    }
}
