using UnityEngine;

public class AGManorUIView : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Both open and close leave the view as it is.
	/// </summary>
	public void OnUIToggle(UIBlock ui){
		if (ui.Opened) {

		} else {
	
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
