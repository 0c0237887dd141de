// Stand-in for Unity's UI components (UnityEngine.UI): they hold what the game sets; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class CanvasScaler : Component
    {
        public float matchWidthOrHeight;
    }
}
