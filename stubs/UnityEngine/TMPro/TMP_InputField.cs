// Stand-in for TextMeshPro's TMP_InputField: each typed character goes through its validator.
using UnityEngine;

namespace TMPro
{
    public class TMP_InputField : MonoBehaviour
    {
        public string text = "";
        public int caretPosition;
        public TMP_InputValidator inputValidator;

        public void Append(char input)
        {
            inputValidator.Validate(ref text, ref caretPosition, input);
        }
    }
}
