// Stand-in for TextMeshPro: the text is kept as written, rich-text tags and all.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component { public string text; }
}
