// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI, which keeps its settings and draws nothing.
namespace UnityEngine
{
    public static class GUI
    {
        public static Color color = new Color(1f, 1f, 1f, 1f);

        internal static void SetDefaults()
        {
            color = new Color(1f, 1f, 1f, 1f);
        }
    }

    public static class GUILayout
    {
        public static void Label(string text)
        {
        }
    }
}
