/*
 * Draws a tutorial spotlight around one target's BoxCollider. SetPosition reads the target
 * collider's half-size and center, places four blocker colliders around it on the target's layer,
 * then starts a marker circling the rectangle. The four Animation methods form a loop: each
 * retargets the shared TweenPosition along one edge and names the next method in callWhenFinished,
 * so the order left, up, right, down repeats. SetPosition must run before the animation methods
 * because they read the half-sizes and center it stores.
 */
using UnityEngine;

public class GuideModalState : MonoBehaviour
{	
	public BoxCollider Up;
	public BoxCollider Down;
	public BoxCollider Left;
	public BoxCollider Right;

	public Transform UpTr;
	public Transform DownTr;
	public Transform LeftTr;
	public Transform RightTr;

	public GameObject AnimationObjt;
	public TweenPosition tween;

	private BoxCollider _collider;

	private float _width;
	private float _heiht;

	private float _centerX;
	private float _centerY;
	
	public void SetPosition(GameObject objt)
	{
		_collider = objt.GetComponent<BoxCollider>();

		_width = _collider.size.x/2;
		_heiht = _collider.size.y/2;

		_centerX = _collider.center.x;
		_centerY = _collider.center.y;

		// Up's center is shifted by 1000 plus the half-height; for example, a collider height of
		// 80 gives a center y of 1040 above the target center.
		Up.center = new Vector3(0,1000 + _heiht, 0);
		Up.gameObject.layer = objt.layer;
		Up.transform.localPosition = new Vector3(_centerX,_centerY,Up.transform.localPosition.z);


		Down.center = new Vector3(0,-1000 - _heiht, 0);
		Down.gameObject.layer = objt.layer;
		Down.transform.localPosition = new Vector3(_centerX,_centerY,Down.transform.localPosition.z);

		Left.center = new Vector3(-1500 - _width, 0, 0);
		Left.gameObject.layer = objt.layer;
		Left.transform.localPosition = new Vector3(_centerX,_centerY,Left.transform.localPosition.z);

		Right.center = new Vector3(1500 + _width, 0, 0);
		Right.gameObject.layer = objt.layer;
		Right.transform.localPosition = new Vector3(_centerX,_centerY,Right.transform.localPosition.z);


		InitialAnimation(objt);
	}

	public void OnDisable()
	{

	}

	public void InitialAnimation(GameObject objt)
	{
		// The marker starts at the bottom-left corner, which is where AnimationLeft's first leg
		// begins.
		AnimationObjt.transform.localPosition = new Vector3(-_width,-_heiht,0)+ new Vector3(_centerX,_centerY,0);
		AnimationObjt.layer = objt.layer;
		AnimationObjt.SetActiveRecursively(true);
		AnimationLeft();
	}
	public void AnimationLeft()
	{
		tween.Reset();
		
		tween.from = new Vector3(-_width,-_heiht,0) + new Vector3(_centerX,_centerY,0);
		tween.to   = new Vector3(-_width, _heiht,0) + new Vector3(_centerX,_centerY,0);
		
		tween.callWhenFinished = "AnimationUp";
		
		// Duration scales with the edge's half-length at 0.005 s per unit; for example, a
		// half-height of 100 makes a 0.5 s leg.
		tween.duration = _heiht * 0.005f;
		tween.Play(true);
	}
	
	public void AnimationUp()
	{
		tween.Reset();
		
		tween.from = new Vector3(-_width,_heiht,0)+ new Vector3(_centerX,_centerY,0);
		tween.to   = new Vector3(  _width,_heiht,0)+ new Vector3(_centerX,_centerY,0);
		
		tween.callWhenFinished = "AnimationRight";
		
		tween.duration = _width * 0.005f;
		tween.Play(true);
	}
	
	public void AnimationRight()
	{
		tween.Reset();
		
		tween.from = new Vector3(_width,_heiht,0)+ new Vector3(_centerX,_centerY,0);
		tween.to   = new Vector3(_width,-_heiht,0)+ new Vector3(_centerX,_centerY,0);
		
		tween.callWhenFinished = "AnimationDown";
		
		tween.duration = _heiht * 0.005f;
		tween.Play(true);
	}
	
	public void AnimationDown()
	{
		tween.Reset();
		
		tween.from = new Vector3(_width,-_heiht,0)+ new Vector3(_centerX,_centerY,0);
		tween.to   = new Vector3(-_width,-_heiht,0)+ new Vector3(_centerX,_centerY,0);

		tween.callWhenFinished = "AnimationLeft";
		
		tween.duration = _width * 0.005f;
		tween.Play(true);
	}

	void Start()
	{

	}

	void Update()
	{

	}
}
