using UnityEngine;

public class CheckBoxCell : MonoBehaviour {

    public CheckBoxControl.SelectResult result;

    private CheckBoxControl _checkBoxCtl;

	// Use this for initialization
	void Start () 
    {
        // Expects the control on the direct parent.
        _checkBoxCtl = gameObject.transform.parent.GetComponent<CheckBoxControl>();
	}
	
    void OnClick()
    {
        // Selection is set before the backgrounds are redrawn, which read it.
        _checkBoxCtl.Selected = result;
        _checkBoxCtl.ResetBG();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
