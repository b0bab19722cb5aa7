/*
 * Each time the object is enabled, points the UIAnchor at the camera found by object name,
 * fetching the anchor component first if it is unassigned.
 */
using UnityEngine;

public class AnchorController : MonoBehaviour {
	
	public UIAnchor Anchor;
	public string CameraName = "UICamera";
	
	void Start(){
		if (Anchor == null){
			Anchor = gameObject.GetComponent<UIAnchor>();
		}
	}
	
	void OnEnable() {
		if (Anchor == null){
			Anchor = gameObject.GetComponent<UIAnchor>();
		}
		GameObject tmpCamera = GameObject.Find(CameraName);
		if(tmpCamera != null) {
			Camera tmpCam = tmpCamera.GetComponent<Camera>();
			Anchor.uiCamera = tmpCam;
		}
	}
}
