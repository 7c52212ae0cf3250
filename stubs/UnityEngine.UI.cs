// Stand-in for UnityEngine.UI, the engine's UI module (a plain stand-in): a Text label holds its
// string and nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
