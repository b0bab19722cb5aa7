/*
 * Hides the main camera and the "UICamera" object while an instance is alive, and reactivates them
 * when that instance is destroyed.
 */
using UnityEngine;

public class CGController : MonoBehaviour {

    public static CGController Instance;
    private GameObject _mainCamera;
    private GameObject _uiCamera;

	// Use this for initialization
	void Awake() {
        CGController previous = Instance;
        Instance = this;
        this.gameObject.AddComponent<cg_Component>(); 

        // Reusing the previous instance's references matters because Camera.main and
        // GameObject.Find skip inactive objects, so a second lookup would miss cameras already
        // hidden.
        _mainCamera = previous != null ? previous._mainCamera : Camera.main.gameObject;
        _uiCamera = previous != null ? previous._uiCamera : GameObject.Find("UICamera");
    }

    void OnDestroy() {
        // Clearing only when still registered keeps a newer instance from being unregistered.
        if (Instance == this) Instance = null;
        _mainCamera.SetActiveRecursively(true);
        _uiCamera.SetActiveRecursively(true);
    }

    void Start() {
        _mainCamera.SetActiveRecursively(false);
        _uiCamera.SetActiveRecursively(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
