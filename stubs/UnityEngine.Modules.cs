// Stand-in for the game engine's UI, event and scene modules (namespaces UnityEngine.UI,
// UnityEngine.EventSystems and UnityEngine.SceneManagement), with only what src/ uses.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads the scene at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName) { Engine.LoadAtEndOfFrame(sceneName); }
    }
}
