/*
 * Turns the object toward a camera every frame, taking the main camera on enable when none is set
 * and dropping the reference on disable.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour {
	
	public Transform cameraToLookAt;
	public bool billBorad = false;
	
	private void OnEnable() {
		if(cameraToLookAt == null) {
			cameraToLookAt = Camera.main.transform;	
		}		
	}
	
	// 结对象不要无谓的保留引用，尤其是在游戏场景和结对象的销毁非常频繁的情况下
	// 会对资源的加载的使用GC带来很大的潜在风险
	private void OnDisable() {
		cameraToLookAt = null;
	}
	
	void Update () {
		if(billBorad)
		{
			Vector3 v = cameraToLookAt.position - transform.position;
			// Billboard mode looks at the camera's x and z at the object's own height, so it turns
			// only about the vertical; otherwise it looks at the mirrored point, so forward points
			// away from the camera.
			v.x = v.z = 0.0f;
			transform.LookAt(cameraToLookAt.position - v); 
		}
		else
		{
			transform.LookAt(2 * transform.position - cameraToLookAt.position);
		}
	}
}
