// Stand-in for the Unity engine: the UI components that the scripts fill; Engine.Screen lists what they show.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }
}
