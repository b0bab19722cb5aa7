/*
 * Toggles the MainUI block named ToggleUIName when clicked.
 */
using UnityEngine;

public class UIToggleButton : MonoBehaviour {
    public string ToggleUIName;

    public void OnClick() {
        MainUI.Instance.ToggleUIBlock(ToggleUIName);
    }
}
