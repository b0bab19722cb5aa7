/*
 * Measures round-trip ping latency to the game server and writes each result into labels. While a
 * test runs, Update calls SendMessage at most once a second; it records the send time and sequence
 * index and subscribes OnResult to the manager's ping result event. OnResult accepts only the
 * reply for the pending index and logs its latency in milliseconds, while Update marks a pending
 * ping as failed after one second. Both outcomes append a line to msgs, trim it to 200 entries and
 * call ShowResult, which appends the newest line and recomputes the average over callbacks. The
 * _isSend flag is shared by all of these and decides which of them may act.
 */
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

/// <summary>
/// 网络质量测试界面
/// </summary>
public class NetWorkTestUIView : MonoBehaviour {

    /// <summary>
    /// ShowLabel accumulates one text line per ping, AvgLabel shows the mean latency and FalseLabel
    /// the number of timed-out pings.
    /// </summary>
    public UILabel ShowLabel;
    public UILabel AvgLabel;
    public UILabel FalseLabel;

    /// <summary>
    /// 开始时间 
    /// </summary>
    private float _startTime;
    /// <summary>
    /// 接收时间
    /// </summary>
    private float _receiveTime;

    /// <summary>
    /// 消息下标
    /// </summary>
    private ushort _startIndex;
    /// <summary>
    /// 返回消息下标
    /// </summary>
    private ushort _receiveIndex;

    /// <summary>
    /// 是否开始
    /// </summary>
    private bool _isStart;
    /// <summary>
    /// 开始循环时间
    /// </summary>
    private float _circleStart;

    /// <summary>
    /// True from the moment a ping is sent until its reply is accepted or it times out; it blocks
    /// further sends and stops a ping being counted twice.
    /// </summary>
    private bool _isSend;

    /// <summary>
    /// Number of timed-out pings since the last StartaTest.
    /// </summary>
    private int falseTime = 0;

    /// <summary>
    /// msgs holds result lines capped at 200 by FIFOList; callbacks holds the latency in ms of each
    /// accepted reply and is not capped, so the average covers the whole run.
    /// </summary>
    public List<string> msgs = new List<string>();
    public List<float> callbacks = new List<float>();

    private void Start()
    {
       
    }

    /// <summary>
    /// Mirrors the block's Opened flag into the manager's IsNetTest flag whenever the block is
    /// toggled.
    /// </summary>
    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            GameOnlineManager.Instance.IsNetTest = true;
        }
        else
        {
            GameOnlineManager.Instance.IsNetTest = false;
        }
    }

    /// <summary>
    /// 开始测试
    /// </summary>
    private void StartaTest()
    {
        msgs.Clear();
        callbacks.Clear();
        GameOnlineManager.Instance.HeartBeatSeq = 0;
        ShowLabel.text = string.Empty;
        // The label grows as lines are appended, so each run puts it back at a fixed starting
        // position.
        ShowLabel.transform.localPosition = new Vector3(-271.6f,-240.0f,0.0f);
        _isStart = true;
        falseTime = 0;

        // Starting the one-second cycle here means the first ping goes out about one second after
        // the test starts.
        _circleStart = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 停止测试
    /// </summary>
    private void StopTest()
    {
        _isStart = false;
        _isSend   = false;
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    private void SendMessage()
    {
        // Removing the handler before adding it keeps at most one OnResult subscription from this
        // view, so a single reply never runs OnResult twice.
        GameOnlineManager.Instance.RefreshPingResultEvent -= OnResult;
        _isSend = true;
        _startTime = Time.realtimeSinceStartup;

        GameOnlineManager.Instance.SendPing();
        // SendSeqIndex is read after SendPing, and OnResult accepts only a reply carrying this
        // index.
        _startIndex = GameOnlineManager.Instance.SendSeqIndex;
        GameOnlineManager.Instance.RefreshPingResultEvent += OnResult;
    }

    /// <summary>
    /// 返回
    /// </summary>
    /// <param name="index"></param>
    private void OnResult(ushort index)
    {
        // Drops replies that arrive after the timeout has already cleared _isSend, and replies to
        // earlier pings.
        if (!_isSend || index != _startIndex)
        {
            return;
        }
        _isSend = false;
        _receiveTime = Time.realtimeSinceStartup;

        // Example: sent at 10.000 s and received at 10.045 s gives (10.045 - 10.000) * 1000 = 45
        // ms.
        float time = (_receiveTime - _startTime)*1000;
        callbacks.Add(time);
        
        string msg = string.Format(Localization.GetString("networktest_success"),index,time);
        msgs.Add(msg);
        FIFOList(msgs,200);

        ShowResult();
    }

    /// <summary>
    /// 显示成功测试结果
    /// </summary>
    private void ShowResult()
    {
        // Only the newest entry is appended, so ShowLabel keeps every line of the run even after
        // FIFOList drops old entries from msgs.
        lock (msgs)
        {
            if (msgs.Count > 0)
            {
                if (!string.IsNullOrEmpty(msgs[msgs.Count-1]))
                {
                    ShowLabel.text += "\n"+msgs[msgs.Count - 1];
                }
            }
        }
        lock (callbacks)
        {
            // Example: callbacks of 40, 50 and 60 give 150 / 3 = 50, shown as "50ms"; with an
            // empty list AvgLabel is left unchanged.
            float all = 0.0f;
            if (callbacks.Count > 0)
            {
                for (int i = 0; i < callbacks.Count ; i++)
                {
                    all += callbacks[i];
                }
                float avg = all/callbacks.Count;
                AvgLabel.text = avg.ToString() + "ms";
            }
        }
    }

    private void Update()
    {
        if (_isStart)
        {
            // Sends at most one ping per second of real time, once the previous one has been
            // answered or has timed out.
            if (!_isSend && Time.realtimeSinceStartup - _circleStart >= 1.0f)
            {
                _circleStart = Time.realtimeSinceStartup;
                SendMessage();
            }
        }
        //添加超时计时
        if (_isSend)
        {
            // A ping with no reply within one second counts as failed once; the next ping may then
            // be sent.
            if (Time.realtimeSinceStartup - _startTime >= 1.0f)
            {
                string msg = string.Format(Localization.GetString("networktest_false"), _startIndex);
                msgs.Add(msg);
                FIFOList(msgs, 200);
                ShowResult();

                falseTime++;
                FalseLabel.text = falseTime.ToString();
                // Clearing the flag lets Update send the next ping; a late reply to this one is
                // then ignored by OnResult.
                _isSend = false;

            }
        }
    }

    /// <summary>
    /// FIFO 队列
    /// </summary>
    /// <param name="str"></param>
    /// <param name="listCount"></param>
    /// <returns></returns>
    public List<string> FIFOList(List<string> str,int listCount = 200)
    {
        // Drops from the front so only the newest listCount entries remain, e.g. 203 entries with
        // a cap of 200 removes index 0 three times. The same list instance is returned.
        while (str.Count > listCount)
        {
            str.RemoveAt(0);
        }
        return str;
    }
}
