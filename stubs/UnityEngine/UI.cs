// Engine stand-in: Unity's uGUI components; the renderer stand-in prints them on `screen`.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = new Color(0, 0, 0);
        public int fontSize { get; set; } = 14;
    }

    public class Button : Behaviour
    {
        /// <summary>
        /// Unity returns the button's target graphic; this stub returns the object's own Image.
        /// </summary>
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class InputField : Behaviour
    {
        public string text { get; set; } = "";
    }
}
