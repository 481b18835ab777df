// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run; not Unity's code.
// The two UI components the scripts call (shared/STANDIN.md).
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }

    public class Button : Behaviour { }
}
