// Stand-in for Unity's UI (not Unity's code): the members the game's scripts use.

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        // The button's graphic: an Image on the same object.
        public Image image => GetComponent<Image>();
    }
}
