/*
 * Each frame, clamps the local X of the object named by _cameraName to -12..12 and its Y to
 * -11..11, keeping its Z, so nothing can leave it outside those limits.
 */
using UnityEngine;

public class ScrollPanelCtrl : MonoBehaviour {
	//滚动地图	
	GameObject scrollPanel = null;
	//摄像机地图
	string _cameraName = "CameraMap";
	GameObject _cameraMap;
	Vector3 screenPos;
	float _minX = -12;
	float _maxX = 12;
	float _minY = -11;
	float _maxY = 11;
	// Use this for initialization
	void Start () {
		// GameObject.Find returns null when no active object has this name, and Update then throws
		// on every frame.
		_cameraMap = GameObject.Find(_cameraName);
	}
	
	// Update is called once per frame
	void Update () {
		screenPos = new Vector3(_cameraMap.transform.localPosition.x,_cameraMap.transform.localPosition.y,0);
		screenPos.x = Mathf.Max(_minX,screenPos.x);
		screenPos.x = Mathf.Min(_maxX,screenPos.x); 
		screenPos.y = Mathf.Max(_minY,screenPos.y);
		screenPos.y = Mathf.Min(_maxY,screenPos.y); 
		_cameraMap.transform.localPosition = new Vector3(screenPos.x,screenPos.y,_cameraMap.transform.localPosition.z);
	}
	
	
}
