// A plain stand-in for Unity's UI module: only what src/ and example/ call.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
