using UnityEngine;
using UnityEngine.UI;

public class CanvasScalerSetter : MonoBehaviour
{
    void Awake()
    {
        CanvasScaler Canvas = gameObject.GetComponent<CanvasScaler>();
        if (Screen.width * 1.0f / (Screen.height * 1.0f) < 0.5622189f)
        {
            Canvas.matchWidthOrHeight = 0;
        }
        else
        {
            Canvas.matchWidthOrHeight = 1;
        }
    }
}
