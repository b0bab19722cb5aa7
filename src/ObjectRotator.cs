/*
 * Drag-rotates TargetObject about its y axis while pressed, then tweens it back to the y angle
 * recorded at Start. Start must run first: it stores that angle and adds a disabled TweenRotation,
 * which OnPress uses on release. OnPress starts and stops dragging, and Update applies each
 * frame's mouse movement.
 */
using UnityEngine;

public class ObjectRotator : MonoBehaviour
{
    public GameObject TargetObject;
    public float Sensitivity = 0.4f;

    private Vector3 _mouseReference;
    private Vector3 _mouseOffset;
    private Vector3 _rotation;
    private bool _isRotating;
	
	private float _originalRotate;
	
	private TweenRotation _tween;

    void Start()
    {
        _rotation = Vector3.zero;
		_originalRotate = TargetObject.transform.localRotation.eulerAngles.y;
		
		_tween = TargetObject.AddComponent<TweenRotation>();
		_tween.duration = 0.6f;
		_tween.enabled = false;
    }

    void Update()
    {
        if (_isRotating)
        {
            // offset
            _mouseOffset = Input.mousePosition - _mouseReference;

            // apply rotation
            _rotation.y = -(_mouseOffset.x + _mouseOffset.y) * Sensitivity;
            
            // rotate
            TargetObject.transform.Rotate(_rotation);

            // store mouse
            _mouseReference = Input.mousePosition;
        }
    }

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            _isRotating = true;
            // rotating flag
            _mouseReference = Input.mousePosition;
        }
        else
        {
            _isRotating = false;
			
			Vector3 eulerAngles = TargetObject.transform.localRotation.eulerAngles;
			// The tween runs from the current angles, and only y is set back, so x and z keep
			// their values.
			_tween.from = eulerAngles;
			eulerAngles.y = _originalRotate;				// to original
			_tween.to = eulerAngles; 
			_tween.Reset();
			_tween.Play(true);
			
        }
    }
}
