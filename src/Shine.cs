/*
 * Moves a highlight object around the edges of this object's box collider in an endless loop.
 * Start caches half the collider size and its centre, and AnimationStart places the object at the
 * bottom-left corner and begins the chain. Each step tweens along one edge and names the next step
 * as the tween's finish callback: up the left side, across the top, down the right, back along the
 * bottom, then round again. AnimationEnd hides the object and clears the moving flag that ChatView
 * checks.
 */
using UnityEngine;


public class Shine : MonoBehaviour
{
    /// <summary>
    /// Seconds per unit of distance; each edge tween lasts half that edge's length times this
    /// value.
    /// </summary>
    private float _duration = 0.008f;
    public GameObject AnimationObjt;
    public TweenPosition tween;
    private BoxCollider _collider;

    private float _width;
    private float _height;
    private float _centerX;
    private float _centerY;
    private bool _isMoving = false;

    void Start ()
    {
        _collider = GetComponent<BoxCollider>();
        _width = _collider.size.x * 0.5f;
        _height = _collider.size.y * 0.5f;
        _centerX = _collider.center.x;
        _centerY = _collider.center.y;
    }

    void Update()
    {
        
    }

    public void OnDisable()
    {        
    }

    public bool isMoving()
    {
        return _isMoving;
    }

    public void AnimationStart()
    {
        _isMoving = true;
        // Start must have run first, since the corners come from values cached there.
        AnimationObjt.transform.localPosition = new Vector3(-_width, -_height, 0) + new Vector3(_centerX, _centerY, 0);
        AnimationObjt.SetActiveRecursively(true);
        AnimationLeft();
    }

    public void AnimationEnd()
    {
        _isMoving = false;
        AnimationObjt.SetActiveRecursively(false);

    }

    public void AnimationLeft()
    {
        tween.Reset();
        tween.from = new Vector3(-_width, -_height, 0) + new Vector3(_centerX, _centerY, 0);
        tween.to = new Vector3(-_width, _height, 0) + new Vector3(_centerX, _centerY, 0);
        tween.callWhenFinished = "AnimationUp";
        // A half-height of 50 gives 50 * 0.008 = 0.4 seconds up the left edge.
        tween.duration = _height * _duration;
        tween.Play(true);
    }

    public void AnimationUp()
    {
        tween.Reset();
        tween.from = new Vector3(-_width, _height, 0) + new Vector3(_centerX, _centerY, 0);
        tween.to = new Vector3(_width, _height, 0) + new Vector3(_centerX, _centerY, 0);
        tween.callWhenFinished = "AnimationRight";
        tween.duration = _width * _duration;
        tween.Play(true);
    }

    public void AnimationRight()
    {
        tween.Reset();
        tween.from = new Vector3(_width, _height, 0) + new Vector3(_centerX, _centerY, 0);
        tween.to = new Vector3(_width, -_height, 0) + new Vector3(_centerX, _centerY, 0);
        tween.callWhenFinished = "AnimationDown";
        tween.duration = _height * _duration;
        tween.Play(true);
    }

    public void AnimationDown()
    {
        tween.Reset();
        tween.from = new Vector3(_width, -_height, 0) + new Vector3(_centerX, _centerY, 0);
        tween.to = new Vector3(-_width, -_height, 0) + new Vector3(_centerX, _centerY, 0);
        tween.callWhenFinished = "AnimationLeft";
        tween.duration = _width * _duration;
        tween.Play(true);
    }
}
