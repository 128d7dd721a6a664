/*
 * On a button click, writes both dropdowns' selected indices to a label, or an error if the
 * placeholder dropdown has no selection.
 */
using UnityEngine;
using TMPro;

public class DropdownSample:MonoBehaviour
{
    [SerializeField] TextMeshProUGUI text;
    [SerializeField] TMP_Dropdown dropdownWithoutPlaceholder;
    [SerializeField] TMP_Dropdown dropdownWithPlaceholder;
   
    public void OnButtonClick()
    {
        // Only the placeholder dropdown is checked, and a value of -1 counts as no selection.
        text.text = dropdownWithPlaceholder.value > -1 ? "Selected values:\n" + dropdownWithoutPlaceholder.value.ToString() + " - " + dropdownWithPlaceholder.value.ToString() : "Error: Please make a selection";
    }
}
