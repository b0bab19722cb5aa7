using UnityEngine;

/// <summary>
/// Empty component with no behaviour yet; it can be attached without effect.
/// </summary>
public class PositionChange : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
