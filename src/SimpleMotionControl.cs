/*
 * Moves a character in a straight line towards a point on the ground plane and switches between
 * looping walk and idle clips. WalkTo sets the target and starts walking. Each frame, Update turns
 * and moves the character through the CharacterController and calls Stop on arrival.
 * ResetAnimation has to run again whenever the animated child is replaced.
 */
using UnityEngine;
using Assets.GameLogic.Data;
using System;

public class SimpleMotionControl : MonoBehaviour
{
    public enum Status { Idle, Walk }

    private Animation _actionAnimation;
    private Transform _transform;
    private Vector3 _target;

    public string WalkAnimation = "walk";
    public string IdleAnimation = "stand";

    public float WalkSpeed = 10.0f;
    public float RotateSpeed = 8.0f;

    public Status MotionStatus { get; set; }

    /// <summary>
    /// Finds the Animation in the children and sets both clips to loop; a missing clip is caught
    /// and logged.
    /// </summary>
    public void ResetAnimation()
    {
        _actionAnimation = this.GetComponentInChildren<Animation>();
        _transform = this.gameObject.transform;
        try
        {
            _actionAnimation[WalkAnimation].wrapMode = WrapMode.Loop;
            _actionAnimation[IdleAnimation].wrapMode = WrapMode.Loop;
            _actionAnimation.clip = _actionAnimation[IdleAnimation].clip;
        }
        catch (System.Exception)
        {
            Debug.LogError("Player animation miss.");
        }
    }

    void Start()
    {
        ResetAnimation();

        // With collision detection off and trigger mode on, other colliders do not collide with
        // this controller.
        GetComponent<CharacterController>().detectCollisions = false;
        GetComponent<CharacterController>().isTrigger = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (MotionStatus == Status.Walk)
        {
            // The height difference is dropped, so the character only turns about the vertical
            // axis.
            Vector3 dis = _target - _transform.position;
            dis.y = 0;

            _transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(dis), RotateSpeed * Time.deltaTime);
            _transform.eulerAngles = new Vector3(0, _transform.eulerAngles.y, 0);

            Vector3 forward = _transform.TransformDirection(Vector3.forward);
            // Speed is scaled by how directly the character faces the target. A dot of 1 moves at
            // full WalkSpeed, while facing sideways or away gives 0 after clamping and no
            // movement, so the character turns before it advances.
            float dot = Vector3.Dot(forward, dis.normalized);
            dot = Mathf.Clamp01(dot);
            Vector3 motion = forward * WalkSpeed * dot;
            GetComponent<CharacterController>().SimpleMove(motion);

            Vector3 tmpdis = _target - _transform.position;
            // Arrival is the remaining x or z offset changing sign against the offset at the
            // frame's start. For example, an x offset of 2 before and -0.1 after gives a product
            // of -0.2, so the remainder is covered and the walk stops.
            if (tmpdis.x * dis.x < float.Epsilon || tmpdis.z * dis.z < float.Epsilon)
            {
                GetComponent<CharacterController>().SimpleMove(_target - this.transform.position);
                this.Stop();
            }
        }
    }

    /// <summary>
    /// The target is always replaced, but the walk clip only starts when not already walking. A
    /// clip failure leaves the status unchanged, so Update does not move the character.
    /// </summary>
    public void WalkTo(Vector3 target)
    {
        _target = target;
        if (MotionStatus != Status.Walk)
        {
            try
            {
                _actionAnimation.CrossFade(WalkAnimation);
                _actionAnimation.clip = _actionAnimation[WalkAnimation].clip;
            }
            catch (System.Exception)
            {
                Debug.LogError("Error play animation: " + WalkAnimation);
                return;
            }
            MotionStatus = Status.Walk;
        }
    }

    public void Stop()
    {
        if (MotionStatus != Status.Idle)
        {
            MotionStatus = Status.Idle;

            try
            {
                _actionAnimation.CrossFade(IdleAnimation);
                _actionAnimation.clip = _actionAnimation[IdleAnimation].clip;
            }
            catch (System.Exception)
            {
                Debug.LogError("Error play animation: " + IdleAnimation);
            }
        }
    }

    public bool IsMoving()
    {
        return MotionStatus == Status.Walk;
    }
}
