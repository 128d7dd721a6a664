// Stand-in for TextMeshPro's TMP_Text: a text that draws nothing.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        public string text = "";
    }
}
