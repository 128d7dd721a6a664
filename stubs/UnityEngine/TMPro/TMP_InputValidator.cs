// Stand-in for TextMeshPro's TMP_InputValidator: decides and inserts each typed character.
using UnityEngine;

namespace TMPro
{
    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
