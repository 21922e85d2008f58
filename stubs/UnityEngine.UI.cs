// Stand-in for the Unity engine's UI: a text that the scripts write.
namespace UnityEngine.UI;

public class Text : Component
{
    /// <summary>
    /// A field here; Unity's Text.text is a property.
    /// </summary>
    public string text;
}
