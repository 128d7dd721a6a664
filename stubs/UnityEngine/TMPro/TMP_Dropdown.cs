// Stand-in for TextMeshPro's TMP_Dropdown: the selected index, -1 while its placeholder shows.
using UnityEngine;

namespace TMPro
{
    public class TMP_Dropdown : MonoBehaviour
    {
        public int value;
    }
}
