/*
 * Sets the skip button label to localized text on start. OnSkip then destroys the GameObject named
 * CGScene, logging an error when it is not found.
 */
using UnityEngine;

public class CGScript : MonoBehaviour {
    public SwitchButton skipBtn;

    // Use this for initialization
    void Start() {
        UILabel label = skipBtn.GetComponentInChildren<UILabel>();
        label.gameObject.SetActiveRecursively(true);
        label.text = Localization.GetString("cg_skip");
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Finds the scene root by name, so only the first object called CGScene is destroyed.
    /// </summary>
    void OnSkip() {
        try {

            GameObject obj = GameObject.Find("CGScene");
            if (obj != null) {
                Debug.Log("Detroy CGScene");
                Destroy(obj);
            } else {
                Debug.LogError("Can't find CGScene");
            }
        } catch (System.Exception) {
            Debug.LogError("Destroy ui that is not exist.");
        }
    }
}
