/*
 * Moves a character with its CharacterController toward one destination in a straight horizontal
 * line, optionally along a gravity arc. MoveTo and JumpTo set the target, the velocity and the
 * starting sub-status; FixedUpdate then advances each physics step, gated by CheckSubStatus, which
 * waits for the jump-begin clip and winds end states down to Idle. Start and stop transitions play
 * named clips on actions and send OnMotionBegan and OnMotionEnded, the latter carrying whether the
 * exact destination was reached.
 */
using UnityEngine;

using Assets.Core.Helper;
using System;

[RequireComponent (typeof(CharacterController))]
public class MotionControl : MonoBehaviour
{
    /// <summary>
    /// With gravity at 0, the default, no jump arc is computed and IsJumping is always false.
    /// </summary>
    public float gravity = 0.0f;
    public string move = "walk";
    public string stop = "stand";

    public Animation actions;
    public string jumpBegin;
    public string jumping;
    public string jumpEnd;

    /// <summary>
    /// Set to the spawn point in Start, so a first MoveTo to the current position is ignored.
    /// </summary>
    private Vector3 _destPosition = new Vector3();
    private float _lineSpeed = 0.0f;
    private Vector3 _moveSpeed = new Vector3();

    private bool _autoToward = false;
    public bool AutoToward 
    {
        get { return _autoToward; }
    }

    private enum Status
    {
        Idle = 0x00,
        Move = 0x01,
    }

    private enum SubStatus
    {
        NullStatus = 0x00,
        ShiftBegin = 0x01,
        Shifting = 0x02,
        ShiftEnd = 0x03,

        JumpBegin = 0x04,
        Jumping = 0x05,
        JumpEnd = 0x06,         
    }

    /// <summary>
    /// _curStatus is the requested state; _actualStatus tracks whether OnMotionBegan has been sent,
    /// so it fires once per motion.
    /// </summary>
    private Status         _curStatus = Status.Idle;
    private Status        _actualStatus = Status.Idle;

    private SubStatus     _curSubStatus = SubStatus.NullStatus;

    public void Start()
    {        
        _destPosition = transform.position;
    }

    /// <summary>
    /// Time.deltaTime inside FixedUpdate is the fixed step. When a step leaves the character
    /// stopped, MotionEnded runs; on the first moving step after idle, MotionBegan runs.
    /// </summary>
    public void FixedUpdate()
    {
        if (Status.Move == _curStatus)
        {
            if (CheckSubStatus())
            {
                MoveExec(Time.deltaTime);

                if (!IsMoving())
                {
                    _actualStatus = Status.Idle;
                    MotionEnded();
                }
                else if (Status.Move != _actualStatus)
                {
                    MotionBegan();
                    _actualStatus = Status.Move;
                }
            }
        }
    }

    /// <summary>
    /// A call with the same destination as the last one is ignored. Velocity is the flattened
    /// direction times speed, and the vertical part of _moveSpeed is left as is. A target straight
    /// above or below gives zero horizontal speed, so status goes Idle without any message.
    /// </summary>
    public void MoveTo(Vector3 next, float speed, bool autoToward)
    {
        if (next != _destPosition)
        {
            _destPosition = next;
            _lineSpeed = speed;
            _autoToward = autoToward;

            Vector3 dir = (_destPosition - transform.position);
            dir.y = 0.0f;
            dir.Normalize();

            _moveSpeed.x = dir.x * speed;
            _moveSpeed.z = dir.z * speed;

            if (IsMoving())
            {
                _curStatus = Status.Move;
                MoveMotionBegin();
            }
            else
            {
                _curStatus = Status.Idle;
            }
        }
    }


    public void JumpTo(Vector3 next, float speed, bool autoToward)
    {
        if (next != _destPosition)
        {
            _destPosition = next;
            _lineSpeed = speed;
            _autoToward = autoToward;

            Vector3 dir = (_destPosition - transform.position);
            // Flight time uses the full 3D distance; launching at gravity*time/2 makes the
            // vertical speed reach its negative after that time, back at launch height. Example:
            // distance 10, speed 5, gravity 9.8 give time 2 and vy 9.8, peaking after 1 second.
            float time = dir.magnitude / speed;
            dir.y = 0.0f;
            dir.Normalize();

            _moveSpeed.x = dir.x * speed;
            _moveSpeed.z = dir.z * speed;
            _moveSpeed.y = gravity * time / 2;

            if (IsMoving())
            {
                _curStatus = Status.Move;
                JumpMotionBegin();
            }
            else
            {
                _curStatus = Status.Idle;
            }
        }
    }

    public float GetSpeed()
    {
        return _moveSpeed.magnitude;
    }

    public bool IsMoving()
    {
        return (IsShifting() || IsJumping());
    }

    public bool IsShifting()
    {
        Vector3 direction = _moveSpeed;
        direction.y = 0.0f;

        return direction.magnitude == 0.0f ? false : true;
    }

    public bool IsJumping()
    {
        return (0 != gravity && _moveSpeed.y != 0) ? true : false;
    }

    private CollisionFlags _collisionFlags = CollisionFlags.None;

    public bool IsBottomBlocked()
    {
        return (0 == (_collisionFlags & CollisionFlags.Below)) ? false : true;
    }

    public bool IsSideBlocked()
    {
        return (0 == (_collisionFlags & CollisionFlags.Sides)) ? false : true;
    }

    private void MoveExec(float deltaTime)
    {
        Vector3 newPos = new Vector3();

        // Gravity is applied every step, even on flat moves; a floor hit zeroes it again below.
        _moveSpeed.y -= gravity * deltaTime;

        Vector3 start = new Vector3(transform.position.x, 0, transform.position.z);
        Vector3 end = new Vector3(_destPosition.x, 0, _destPosition.z);
        Vector3 verticalDir = end - start;

        float dis = Vector3.Distance(start, end);
        // When the remaining horizontal distance fits in one step, the character is moved exactly
        // onto it and horizontal speed is zeroed, which ends the motion. Example: 0.05 left at
        // speed 5 with step 0.02 allows 0.1, so it snaps.
        if (dis <= _lineSpeed * deltaTime)
        {
            _moveSpeed.x = 0.0f;
            _moveSpeed.z = 0.0f;

            newPos = verticalDir;
            newPos.y = _moveSpeed.y * deltaTime;
        }
        else
        {
            newPos = _moveSpeed * deltaTime;
        }

        if(_autoToward && verticalDir != Vector3.zero)
        {
            // LookRotation of a zero vector logs a warning in Unity, so the heading is kept
            // when the character is already at the target.
            transform.rotation = Quaternion.LookRotation(verticalDir);
        }

        try
        {
            _collisionFlags = GetComponent<CharacterController>().Move(newPos);
        }
        catch (Exception)
        {
            Debug.LogError("Error: Character controller move failed!");
        }

        // A side hit zeroes horizontal speed, so IsMoving turns false and the motion ends where it
        // was blocked; OnMotionEnded then reports false unless the destination was already
        // reached.
        if (_collisionFlags != CollisionFlags.None)
        {
            if (IsBottomBlocked())
            {
                _moveSpeed.y = 0.0f;
            }

            if (IsSideBlocked())
            {
                _moveSpeed.x = 0.0f;
                _moveSpeed.z = 0.0f;
            }
        }
    }

    /// <summary>
    /// Compares full 3D positions, so a height difference alone makes this false.
    /// </summary>
    private bool IsReached()
    {
        float dis = Vector3.Distance(transform.position, _destPosition);
        return (dis < 0.00001f) ? true : false;
    }

    private void MotionBegan()
    {
        if (IsJumping())
        {
            WelnoRio.DoAction(actions, jumping, true, true);
            _curSubStatus = SubStatus.Jumping;
        }
        else
        {
            WelnoRio.DoAction(actions, move, true, true);
            _curSubStatus = SubStatus.Shifting;
        }

        this.SendMessage("OnMotionBegan", SendMessageOptions.DontRequireReceiver);
    }

    private void MotionEnded()
    {
        if (SubStatus.Jumping == _curSubStatus)
        {
            WelnoRio.DoAction(actions, jumpEnd, false, false);
            _curSubStatus = SubStatus.JumpEnd;
        }
        else
        {
            WelnoRio.DoAction(actions, stop, true, true);
            _curSubStatus = SubStatus.ShiftEnd;
        }

        this.SendMessage("OnMotionEnded", IsReached(), SendMessageOptions.DontRequireReceiver);
    }

    private void MoveMotionBegin()
    {
        _curSubStatus = SubStatus.ShiftBegin;
    }

    private void MoveMotionEnd()
    {
        _curStatus = Status.Idle;
    }

    private void JumpMotionBegin()
    {
        WelnoRio.DoAction(actions, jumpBegin, false, true);
        _curSubStatus = SubStatus.JumpBegin;
    }

    private void JumpMotionEnd()
    {
        WelnoRio.DoAction(actions, stop, true, false);
        _curStatus = Status.Idle;
    }

    /// <summary>
    /// Returns whether movement may run this step. ShiftEnd moves status to Idle at once; JumpBegin
    /// waits until the jumpBegin clip stops, or passes at once with no Animation; JumpEnd waits for
    /// jumpEnd to stop, then plays stop and goes Idle. NullStatus never moves.
    /// </summary>
    private bool CheckSubStatus()
    {
        bool canMove = false;

        if ((SubStatus.Shifting == _curSubStatus) || (SubStatus.Jumping == _curSubStatus))
        {
            canMove = true;
        }
        else if (SubStatus.ShiftBegin == _curSubStatus)
        {
            canMove = true;
        }
        else if (SubStatus.ShiftEnd == _curSubStatus)
        {
            MoveMotionEnd();
        }
        else if (SubStatus.JumpBegin == _curSubStatus)
        {
            if (null != actions)
            {
                if (false == actions.IsPlaying(jumpBegin))
                {
                    canMove = true;
                }
            }
            else
            {
                canMove = true;
            }
        }
        else if (SubStatus.JumpEnd == _curSubStatus)
        {
            if (null != actions)
            {
                if (false == actions.IsPlaying(jumpEnd))
                {
                    JumpMotionEnd();
                }
            }
        }

        return canMove;
    }


}
