/*
 * Moves a character with a NavMeshAgent and switches between its walk and idle animations. WalkTo
 * stores the target as ToMove when the object is inactive or the agent is disabled. Otherwise it
 * creates and configures the agent on first use, sets the destination and enters PreMove. Update
 * retries stored targets, promotes PreMove to Moving a frame later, cross-fades to idle below 0.5
 * remaining distance and stops at Stand below 0.01. IsMoving reports every state except Stand,
 * which the input controller uses to detect arrival.
 */
using UnityEngine;
using System;

public class NavMotionControler : MonoBehaviour
{
    /// <summary>
    /// 状态类型
    /// </summary>
    public enum State
    {
        Stand,
        ToMove,
        PreMove,
        Moving,
    }

    /// <summary>
    /// 动画组件
    /// </summary>
    private Animation _actionAnimation;
    /// <summary>
    /// 走路动画
    /// </summary>
    public String WalkAnimation = "walk";
    /// <summary>
    /// 待机动画
    /// </summary>
    public String IdleAnimation = "stand";

    /// <summary>
    /// 状态
    /// </summary>
    private State _state;
    /// <summary>
    /// 路径搜索组件
    /// </summary>
    private UnityEngine.NavMeshAgent _navAgent;
    /// <summary>
    /// 将要移动到的位置
    /// </summary>
    private Vector3 _toMovePos;

    /// <summary>
    /// Set once the idle cross-fade has started near the target, so the final stop does not restart
    /// the idle clip.
    /// </summary>
    private bool _toStop;


    private void Start()
    {
        Transform appearanceTf = this.transform.FindChild("Appearance");
        // Animations are set up only when an active Appearance child exists. Otherwise
        // _actionAnimation stays null and animation calls are skipped.
        if (appearanceTf && appearanceTf.gameObject.active)
        {
            this.ResetAnimation();
        }
    }
    private void Update()
    {
        if (_state == State.ToMove)
        {
            // Retries the stored target each frame. WalkTo re-enables the agent, so the retry goes
            // through once the object is active.
            WalkTo(_toMovePos);
        }
        else if (_state == State.PreMove)
        {
            // PreMove lasts one frame before any distance check, giving the agent a frame to take
            // up the new destination.
            _state = State.Moving;
            _toStop = false;
        }
        else if (_state == State.Moving)
        {
            // Stop Hack: sometimes navmeshagent.SetDestination() wont work.
            if (_navAgent.remainingDistance < 0.01f)
            {
                _state = State.Stand;
                _navAgent.Stop(true);
                Transform appearanceTf = this.transform.FindChild("Appearance");
                if (appearanceTf != null
                    && appearanceTf.gameObject.active && _actionAnimation != null
                    && _actionAnimation.clip != null && !_toStop)
                {
                    _actionAnimation.Stop();
                    _actionAnimation.Play(IdleAnimation);
                }
            }
            else if (_navAgent.remainingDistance < 0.5f)
            {
                // Between 0.01 and 0.5 remaining, idle is cross-faded in early while the agent
                // keeps moving.
                Transform appearanceTf = this.transform.FindChild("Appearance");
                if (appearanceTf != null && appearanceTf.gameObject.active)
                {
                    if (_actionAnimation != null
                        && _actionAnimation.clip != null)
                    {
                        _actionAnimation.CrossFade(IdleAnimation);
                    }
                    _toStop = true;
                }
            }
        }
    }
    public void EnableMove(bool enable)
    {
        if (!enable)
        {
            // Stop runs before the agent and this component are switched off, so the state returns
            // to Stand.
            this.Stop();
        }
        if (_navAgent)
        {
            _navAgent.enabled = enable;
        }
        this.enabled = enable;
    }
    /// <summary>
    /// 是否移动中
    /// </summary>
    /// <returns></returns>
    public bool IsMoving()
    {
        return _state != State.Stand;
    }
    void OnRemoveFromScene()
    {
        if (_navAgent)
        {
            _navAgent.enabled = false;
        }
    }
    /// <summary>
    /// 行走到目标点
    /// </summary>
    /// <param name="target"></param>
    public void WalkTo(Vector3 target)
    {
        // While inactive or disabled the target is only stored and the agent re-enabled, and
        // Update retries it later.
        if (!gameObject.active || (_navAgent != null && _navAgent.enabled == false))
        {
            if (_navAgent != null)
            {
                _navAgent.enabled = true;
            }

            _state = State.ToMove;
            _toMovePos = target;
            return;
        }
        if (_navAgent == null)
        {
            _navAgent = gameObject.GetComponent<UnityEngine.NavMeshAgent>();
            if (_navAgent == null)
            {
                _navAgent = gameObject.AddComponent<UnityEngine.NavMeshAgent>();
            }
            // These settings are applied only when the agent is first obtained, including an
            // existing NavMeshAgent found on the object.
            _navAgent.speed = 8.0f;
            _navAgent.acceleration = 30.0f;
            _navAgent.angularSpeed = 360.0f;
            _navAgent.baseOffset = -0.1f;
            _navAgent.obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.NoObstacleAvoidance;

        }
        _navAgent.enabled = true;
        // Resume undoes an earlier Stop(true) so the new destination is followed.
        _navAgent.Resume();
        _navAgent.SetDestination(target);

        Transform appearanceTf = this.transform.FindChild("Appearance");
        if (appearanceTf != null
            && appearanceTf.gameObject.active
            && _actionAnimation != null
            && _actionAnimation.clip != null)
        {
            _actionAnimation.CrossFade(WalkAnimation);
        }
        _state = State.PreMove;

    }
    /// <summary>
    /// 停止移动
    /// </summary>
    public void Stop()
    {
        _state = State.Stand;
        if (_navAgent && _navAgent.enabled == true)
        {
            if (_actionAnimation && _actionAnimation.gameObject.active && _actionAnimation.clip != null)
            {
                _actionAnimation.CrossFade(IdleAnimation);
            }
            _navAgent.Stop(true);
        }

    }
    /// <summary>
    /// 找到第一个动画组件并初始化动画
    /// </summary>
    public void ResetAnimation()
    {
        _actionAnimation = GetComponentInChildren<Animation>();
        // Clips are set up only if a default clip already exists. If the walk or idle state is
        // missing, the access fails and the exception is caught and logged.
        if (_actionAnimation.clip != null)
        {
            try
            {
                _actionAnimation[WalkAnimation].wrapMode = WrapMode.Loop;
                _actionAnimation[IdleAnimation].wrapMode = WrapMode.Loop;

                // The idle clip becomes the default so the character starts out idling.
                _actionAnimation.clip = _actionAnimation[IdleAnimation].clip;
            }
            catch (Exception)
            {
                Debug.LogError("Player animation miss.");
                return;
            }
        }
    }

    public void Move(Vector3 dir)
    {
        // The destination is dir away from the current position, so the length of dir sets how far
        // ahead it lies.
        this.WalkTo(transform.position + dir);
    }
}
