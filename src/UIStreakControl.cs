/*
 * A combo counter popup. Awake hides it, subscribes to the AutoDisable disable event and registers
 * Instance. Callers set Streak and then call Show; only a streak of 2 or more shows it, restarting
 * the auto-disable, resetting and replaying the scale tween and writing the number. When
 * AutoDisable fires, the label is cleared. StreakNotify sends a text notification after 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class UIStreakControl : MonoBehaviour {

    public static UIStreakControl Instance;

    public AutoDisable _autoDisable;
    public TweenScale _tweenScale;
    public UILabel _numLabel;

    private int _streak = 0;

	// Use this for initialization
    void Awake()
    {
        //deactive self
        gameObject.SetActiveRecursively(false);

        _autoDisable.onDisableEvent += OnDisableEventCb;

        Instance = this;
    }

    public int Streak
    {
        set { _streak = value; }
    }

    //active self to play combo effect
    public void Show(bool show)
    {
        //only for >= 2
        if (_streak > 1)
        {
            gameObject.SetActiveRecursively(show);

            if (show)
            {
                _autoDisable.Refresh();
                _tweenScale.Reset();
                _tweenScale.Play(true);

                _numLabel.text = _streak.ToString();
                // The number label starts at zero scale.
                _numLabel.transform.localScale = Vector3.zero;
            }
        }
    }

    public void StreakNotify(string msg)
    {
        // The delay goes to ResourceMgr instead of being started on this component, whose
        // GameObject is routinely deactivated.
        ResourceMgr.Instance.RunTask(DelayNotify(msg, 3));
    }

    IEnumerator DelayNotify(string msg, float second)
    {
        yield return new WaitForSeconds(second);
        // The default queued path of Notify is used, so the message enters the message module's
        // queue.
        UIMsgCenter.Notify(msg);
    }

    void OnDisableEventCb()
    {
        //recycle, preparing for next time
        _numLabel.text = string.Empty;
    }

}
