// Stand-in for the Unity engine's Renderer, Material, SpriteRenderer, Sprite and Font (plain own code, not the
// engine): they hold data, nothing is drawn.
namespace UnityEngine
{
    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Behaviour
    {
        Material _material;

        public Material material { get { return _material ??= new Material(); } set { _material = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public int sortingOrder;
        public Color color = Color.white;
    }

    public class Sprite
    {
        public string name;
    }

    public class Font
    {
        public string name;
    }
}
