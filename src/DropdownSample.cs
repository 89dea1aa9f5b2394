/*
 * On button click, writes both dropdowns' selected indices to the label, or an error text when the
 * placeholder dropdown's value is below zero.
 */
using UnityEngine;
using TMPro;

public class DropdownSample : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI text;
    [SerializeField] TMP_Dropdown dropdownWithoutPlaceholder;
    [SerializeField] TMP_Dropdown dropdownWithPlaceholder;
    public void OnButtonClick()
    {
        text.text = dropdownWithPlaceholder.value > -1
            ? "Selected values:\n" + dropdownWithoutPlaceholder.value.ToString() + " - " + dropdownWithPlaceholder.value.ToString()
            : "Error: Please make a selection";
    }
}
