/*
 * Shows a blocking overlay with an icon, optionally waiting for one network reply and limited by a
 * timeout. ShowState activates the overlay, shows the icon now or after a delay, and arms the
 * countdown. WaitForNetMsg also registers OnNetMsg for one command id, replacing any earlier one.
 * A matching reply or HideState unregisters it and deactivates the overlay. If the countdown
 * expires first, the overlay hides, the manager is told of a disconnect and the wait is reported.
 */
using Assets.Core;
using Assets.Core.Helper;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

/// <summary>
/// 会阻止玩家操作的状态界面（显示一个图标，带超时检测）
/// </summary>
public class UIModalState : MonoBehaviour
{
    public GameObject Icon;

    private float _timeOut;
    private bool _checkTimeOut;
    private ushort _waitCmdID;

    public void ShowState(float delay, float timeOut)
    {
        _timeOut = timeOut;
        // A timeOut of 0 or less disables the countdown.
        _checkTimeOut = timeOut > float.Epsilon;

        gameObject.SetActiveRecursively(true);

        if (delay > float.Epsilon) //延迟后显示icon
        {
            Icon.SetActiveRecursively(false);
            // Cancelling first makes a repeated ShowState restart the delay instead of scheduling
            // a second call.
            CancelInvoke("DoShowSprite");
            Invoke("DoShowSprite", delay);
        }
        else
        {
            DoShowSprite();
        }
    }

    public void HideState()
    {
        // _waitCmdID 0 means no reply is being awaited.
        if (_waitCmdID > 0 && GameOnlineManager.MainConnection != null)
        {
            GameOnlineManager.MainConnection.UnregisterMsg(_waitCmdID, OnNetMsg);
            _waitCmdID = 0;
        }
        gameObject.SetActiveRecursively(false);
    }

    public void WaitForNetMsg(ushort cmdID, float delay, float timeOut)
    {
        ShowState(delay, timeOut);

        if (_waitCmdID > 0)
        {
            GameOnlineManager.MainConnection.UnregisterMsg(_waitCmdID, OnNetMsg);
        }

        _waitCmdID = cmdID;
        if (_waitCmdID > 0)
        {
            GameOnlineManager.MainConnection.RegisterMsg(cmdID, OnNetMsg);
        }
    }

    public void CancelWaitForNetMsg(ushort cmdID)
    {
        if (_waitCmdID == cmdID)
            HideState();
    }

    public bool IsWaitForNetMsg(ushort cmdID)
    {
        return _waitCmdID == cmdID;
    }

    void OnNetMsg(ref byte[] data, int msgLen)
    {
        HideState();
    }

    void Update()
    {
        if (_checkTimeOut)
        {
            // Counts down with scaled frame time; HideState deactivates the object, which stops
            // Update until the next ShowState.
            _timeOut -= Time.deltaTime;
            if (_timeOut < float.Epsilon)
            {
                HideState();
                GameOnlineManager.Instance.OnDisconnect();
                Debug.LogError("Modal state timeout.");
                SpyBehavior.PostModalState(_waitCmdID);
            }
        }
    }

    private void DoShowSprite()
    {
        // If the connection dropped during the delay, the overlay closes instead of showing the
        // icon.
        if (GameOnlineManager.Instance.State == GameOnlineManager.OnlineState.Disconnected)
        {
            HideState();
            return;
        }

        if (gameObject.active)
        {
            Icon.SetActiveRecursively(true);
        }
    }
}
