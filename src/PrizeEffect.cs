/*
 * Runs AnimationObjt around the edge of a target's box collider in an endless loop, one edge per
 * tween leg. SetPosition stores half the collider size and its centre, then InitialAnimation puts
 * the object at the bottom-left corner, matches the target's layer and starts the first leg.
 */
using UnityEngine;

public class PrizeEffect : MonoBehaviour {
	
	public GameObject AnimationObjt;
	public TweenPosition tween;
	
	BoxCollider _collider;
	float _width;
	float _heiht;
	float _centerX;
	float _centerY;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void SetPosition(GameObject objt) {
		_collider = objt.GetComponent<BoxCollider>();
		// Half sizes, so each corner is the centre plus or minus these values.
		_width = _collider.size.x*0.5f;         //width
		_heiht = _collider.size.y*0.5f;         //height
		_centerX = _collider.center.x;
		_centerY = _collider.center.y;
		InitialAnimation(objt);
	}
	
	public void InitialAnimation(GameObject objt) {
		AnimationObjt.transform.localPosition = new Vector3(-_width,-_heiht, 0) + new Vector3(_centerX,_centerY,0);
		AnimationObjt.layer = objt.layer;
		AnimationObjt.SetActiveRecursively(true);
		AnimationLeft();
	}
	
	public void AnimationLeft() {
		tween.Reset();
		
		tween.from = new Vector3(-_width, -_heiht, 0) + new Vector3(_centerX,_centerY,0);
		tween.to = new Vector3(-_width, _heiht, 0) + new Vector3(_centerX,_centerY,0);
		
		// Each leg names the next as its finish callback, so left, up, right and down repeat in
		// that order.
		tween.callWhenFinished = "AnimationUp";
		// Duration is 0.005 seconds per unit of half edge length: a 200-high collider gives 100 *
		// 0.005 = 0.5 s for this side.
		tween.duration = _heiht*0.005f;
		tween.Play(true);
	}
	
	public void AnimationUp() {
		tween.Reset();
		
		tween.from = new Vector3(-_width, _heiht, 0) + new Vector3(_centerX,_centerY,0);
		tween.to = new Vector3(_width, _heiht, 0) + new Vector3(_centerX,_centerY,0);
		
		tween.callWhenFinished = "AnimationRight";
		tween.duration = _width*0.005f;
		tween.Play(true);
	}
	
	public void AnimationRight() {
		tween.Reset();
		
		tween.from = new Vector3(_width, _heiht, 0) + new Vector3(_centerX,_centerY,0);
		tween.to = new Vector3(_width, -_heiht, 0) + new Vector3(_centerX,_centerY,0);
		
		tween.callWhenFinished = "AnimationDown";
		tween.duration = _heiht*0.005f;
		tween.Play(true);
	}
	
	public void AnimationDown() {
		tween.Reset();
		
		tween.from = new Vector3(_width, -_heiht, 0) + new Vector3(_centerX,_centerY,0);
		tween.to = new Vector3(-_width, -_heiht, 0) + new Vector3(_centerX,_centerY,0);
		
		tween.callWhenFinished = "AnimationLeft";
		tween.duration = _width*0.005f;
		tween.Play(true);
	}
}
