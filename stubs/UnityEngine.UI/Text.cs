// Stand-in for the Unity engine's UI Text label.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
