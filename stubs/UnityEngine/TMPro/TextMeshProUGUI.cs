// Stand-in for TextMeshPro's TextMeshProUGUI: a UI text.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
