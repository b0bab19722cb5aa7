/*
 * Moves this object's camera along its local z axis between -26 (farthest) and -12 (closest). On
 * touch devices, Update compares the gap between the first two touches with the gap saved on the
 * previous moved frame. A wider gap steps the camera forward and a narrower gap steps it back. On
 * PC, each middle mouse click jumps the camera to one limit or the other, using _mouseIn to
 * alternate.
 */
using UnityEngine;
using System.Collections.Generic;
public class ZoomInOut : MonoBehaviour {

	#region Components
	const float _zoomLevel1 = -12f;		//放大一级
	const float _zoomLevel2 = -26f;		//初始缩放大小
	float _zoomSpeed = 0.5f;
	/// <summary>
	/// A gesture counts only if the finger gap changes by more than this many pixels, so a gap
	/// going from 100 to 100.1 moves nothing.
	/// </summary>
	float _zoomOffset = .15f;   //距离往前往后阀值，若落在此范围内说明该方向没有移动
	/// <summary>
	/// After a reset both points are zero, so the next moved frame counts as zoom-in whenever the
	/// fingers are more than 0.15 apart.
	/// </summary>
	Vector2 _oldPosition1;
	Vector2 _oldPosition2;
	Camera _camera3D;
	List<WMDragCamera> _allGB;
	Transform _cameraTransform;
	bool _mouseIn = true;
	#endregion

	#region Unity Function
	void Start () {
		_camera3D = GetComponent<Camera>();
		_cameraTransform = _camera3D.transform;

		Debug.Log (_cameraTransform.localPosition);
	}
	bool IsZoomIn(Vector2 op1, Vector2 op2, Vector2 np1, Vector2 np2)
	{
		Vector2 v = op1 - op2;
		if((np1 - np2).magnitude > v.magnitude + _zoomOffset)
		{
			return true;
		}
		return false;
	}
	bool IsZoomOut(Vector2 op1, Vector2 op2, Vector2 np1, Vector2 np2)
	{
		Vector2 v = op1 - op2;
		if((np1 - np2).magnitude < v.magnitude - _zoomOffset)
		{
			return true;
		}
		return false;
	}
	void Update(){
		if(Input.touchCount > 1)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved 
			   || Input.GetTouch(1).phase == TouchPhase.Moved)
			{
				Vector2 newPos1 = Input.GetTouch(0).position;
				Vector2 newPos2 = Input.GetTouch(1).position;
				if(IsZoomIn(_oldPosition1, _oldPosition2, newPos1, newPos2))   //往外移动，放大
				{   
					// At -12 or closer, z is clamped to -12; otherwise it steps by 0.5, so -12.3
					// becomes -11.8, and the next zoom-in frame clamps it back to -12.
					if(_cameraTransform.localPosition.z >= _zoomLevel1)
					{
						_cameraTransform.localPosition = new Vector3(_cameraTransform.localPosition.x, _cameraTransform.localPosition.y,_zoomLevel1);
					}else{
						_cameraTransform.localPosition += new Vector3(0, 0, _zoomSpeed);
					}
				}
				if(IsZoomOut(_oldPosition1, _oldPosition2, newPos1, newPos2))   //往内移动，缩小
				{
					if(_cameraTransform.localPosition.z <= _zoomLevel2)
					{
						// At or beyond the far limit this snaps to (0, -1, -26), which also resets
						// x and y.
						_cameraTransform.localPosition = new Vector3(0, -1.0f, _zoomLevel2);
					}else{
						_cameraTransform.localPosition -= new Vector3(0, 0, _zoomSpeed);
					}
				}
				
				
				
				_oldPosition1 = newPos1;   //保存好上一次触摸点坐标，用于下次对比
				_oldPosition2 = newPos2;
			}else{
				// Runs whenever two or more touches exist but neither of the first two moved this
				// frame.
				_oldPosition1 = _oldPosition2 = Vector3.zero;  //一旦有手指移开，就会立马初始化
			}
		}
		//PC--------------------------
		if(Input.GetMouseButtonDown(2))
		{
			//防止鼠标中间键滚动
			if(_mouseIn)
			{
				// _mouseIn starts true, so the first middle click zooms in to -12.
				_cameraTransform.localPosition = new Vector3(_cameraTransform.localPosition.x, _cameraTransform.localPosition.y, _zoomLevel1);
				_mouseIn = false;
				Debug.Log("放大技术1");
			}else
			{
				_cameraTransform.localPosition = new Vector3(_cameraTransform.localPosition.x, _cameraTransform.localPosition.y, _zoomLevel2);
				_mouseIn = true;
				Debug.Log("放大技术2");
			}
			Debug.Log("拖放响应");
		}
	}
	#endregion
}
