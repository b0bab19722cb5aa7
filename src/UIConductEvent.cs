/*
 * Drives one on-screen icon for a dungeon interaction event. ShowIcon sets Event and shows the
 * icon with a clickable collider, and a click passes the event to the dungeon state.
 * StartCountDown shows the progress bar and gear, blocks clicks and starts a timer. Update then
 * fills the bar over Data.timeConsume seconds and calls OnCountDownEnd when it fills. HideIcon
 * hides everything and clears Event, and setting Event attaches or detaches a UIFollowTarget
 * tracking the checker's "v_hud" child.
 */
using UnityEngine;

public class UIConductEvent : MonoBehaviour
{
    public static UIConductEvent Instance;

    public UISprite icon;
    public UISprite background;
    public UISlider progress;
    public TweenRotation gear;

    private ConductEvent _curEvent;
    private float _activeTime;

    void Awake()
    {
        // _curEvent is still null here, so the Event setter inside HideIcon changes nothing.
        HideIcon();
        progress.enabled = false;
        Instance = this;
    }

    void Update()
    {
        if (progress.enabled && _curEvent != null && _curEvent.Data.timeConsume > 0)
        {
            // Example: timeConsume 3 and 1.5 s elapsed give 0.5; the value is clamped at 1.
            float _value = (Time.realtimeSinceStartup - _activeTime) / _curEvent.Data.timeConsume;
            if (_value > 1f) _value = 1f;
            // Comparing with the previous slider value makes OnCountDownEnd fire only on the frame
            // the bar first reaches 1.
            if (_value == 1f && progress.sliderValue < _value)
                _curEvent.OnCountDownEnd();
            progress.sliderValue = _value;
        }
    }

    public ConductEvent Event
    {
        get { return _curEvent; }
        private set
        {
            if (_curEvent != value)
            {
                _curEvent = value;
                if(_curEvent != null)
                {
                    icon.spriteName = string.Format("conduct_{0}", _curEvent.Data.iconId);
                    CheckerController controller = Assets.Core.Module<Assets.GameLogic.GameModules.DungeonModule.DungeonModule>.Instance.Checker;
                    // If there is no checker or no "v_hud" child, the follow target keeps its
                    // previous settings.
                    if (controller != null)
                    {
                        Transform icon = Assets.Core.Helper.WelnoRio.GetChildRecursively(controller.gameObject, "v_hud");
                        if (icon != null)
                        {
                            UIFollowTarget followTarget = GetComponent<UIFollowTarget>();
                            followTarget.enabled = true;
                            followTarget.target = icon;
                            followTarget.ResetCamera();
                            // Calls Update on every component of this GameObject at once, so
                            // UIFollowTarget places the icon in this frame.
                            SendMessage("Update", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
                else
                {
                    UIFollowTarget followTarget = GetComponent<UIFollowTarget>();
                    followTarget.enabled = false;
                    followTarget.target = null;
                }
            }
        }
    }

    void OnClick()
    {
        if(_curEvent != null)
        {
            Assets.Core.Module<Assets.GameLogic.GameModules.DungeonModule.DungeonModule>.Instance.State.ExecuteEvent(_curEvent.Event);
        }
    }

    public void ShowIcon(ConductEvent conductEvent)
    {
        Event = conductEvent;
        icon.gameObject.SetActiveRecursively(true);
        background.gameObject.SetActiveRecursively(true);
        collider.enabled = true;
    }

    public void HideIcon()
    {
        icon.gameObject.SetActiveRecursively(false);
        background.gameObject.SetActiveRecursively(false);
        progress.gameObject.SetActiveRecursively(false);
        gear.gameObject.SetActiveRecursively(false);
        collider.enabled = false;
        progress.enabled = false;
        Event = null;
    }

    public void StartCountDown()
    {
        // The countdown starts only while the icon is shown.
        if (icon.gameObject.active)
        {
            progress.gameObject.SetActiveRecursively(true);
            gear.gameObject.SetActiveRecursively(true);
            // Clicks are blocked for the whole countdown.
            collider.enabled = false;
            _activeTime = Time.realtimeSinceStartup;
            progress.enabled = true;
        }
    }
}
