// Stand-in for the Unity engine's UI (Graphic, Text, Image, Button) and RectTransform (plain own code, not
// the engine): they hold data, nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public float lineSpacing = 1f;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;

        public Image image { get { return GetComponent<Image>(); } }
    }
}

namespace UnityEngine
{
    // Here a separate component beside the Transform.
    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }
}
