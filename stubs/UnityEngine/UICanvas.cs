// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): Canvas and CanvasScaler, which keep their settings.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
    }
}

namespace UnityEngine.UI
{
    public class CanvasScaler : EventSystems.UIBehaviour
    {
        public enum ScreenMatchMode
        {
            MatchWidthOrHeight = 0,
        }

        public ScreenMatchMode screenMatchMode;
        public float matchWidthOrHeight;
    }
}
