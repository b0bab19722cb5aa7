/*
 * Provides the base component for a dungeon traversal map event. It holds the LinkEvent data,
 * locates or builds an "Appearance" model both on itself and under a separate gizmo object, and
 * caches the Animation of each. The virtual lifecycle hooks here only log and are meant to be
 * overridden. Event and Gizmo must be assigned before InitEvent, because appearance creation and
 * the gizmo branch read them.
 */
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.BattleFormation;
using Assets.GameLogic.GameModules.DungeonModule;
using UnityEngine;
using CProto;

/*
 * 地下城穿越事件
 * 
 * 处理事件显示
 * 处理事件状态
 * 
 */ 
public class TraverseEvent : MonoBehaviour {
    // field
    protected LinkEvent _linkEvent;
    protected GameObject _gizmo;
    protected Animation _widgetAnimation;
    protected Animation _gizmoAnimation;

    // event animation name
    public string normalAnimName = "normal";
    public string enableAnimName = "enable";
    public string activateAnimName = "activate";

    // property
    public LinkEvent Event
    {
        get { return _linkEvent; }
        set { _linkEvent = value; }
    }

    /// <summary>
    /// Write-only; InitEvent reads the stored object.
    /// </summary>
    public GameObject Gizmo
    {
        set { _gizmo = value;}
    }

    // member function
    public void InitEvent(bool show)
    {
        // A child named Appearance on this object is reused; otherwise the subclass's
        // CreateAppearance is asked to build one as a widget.
        Transform appearance = base.transform.Find("Appearance");
        if (null == appearance)
        {
            appearance = this.CreateAppearance(base.transform, true);
        }
        if(null != appearance)
        {
            // Falls back to the first Animation in the appearance's children when the root has
            // none.
            _widgetAnimation = appearance.animation;

            if(null == _widgetAnimation)
            {
                _widgetAnimation = appearance.GetComponentInChildren<Animation>();
                
            }

            _widgetAnimation.playAutomatically = false;
            // Clearing the default clip with autoplay off keeps anything from playing until a
            // named state is triggered.
            _widgetAnimation.clip = null;
            appearance.gameObject.SetActive(show);
        }
        if(null != _gizmo)
        {
            // The gizmo's model is expected at Root/Appearance and is built with isWidget false
            // when absent.
            Transform root = _gizmo.transform.Find("Root");
            if (null != root)
            {
                appearance = root.Find("Appearance");
                if (null == appearance)
                {
                    appearance = this.CreateAppearance(root, false);
                }
                if (null != appearance)
                {
                    _gizmoAnimation = appearance.animation;
                    if (null == _gizmoAnimation)
                    {
                        // Passing true includes inactive children, so an Animation on a disabled
                        // object is still found.
                        _gizmoAnimation = appearance.GetComponentsInChildren<Animation>(true)[0];
                    }
                    _gizmoAnimation.playAutomatically = false;
                    _gizmoAnimation.clip = null;

                    WidgetShadow shadow = appearance.GetComponentInChildren<WidgetShadow>();
                    if (null != shadow)
                    {
                        // Any WidgetShadow on the gizmo copy is destroyed.
                        GameObject.Destroy(shadow.gameObject);
                    }
                }
            }
            // The gizmo starts hidden whether or not its appearance was found.
            _gizmo.SetActive(false);
        }

        // Invoked by name with DontRequireReceiver, so no error is raised when nothing answers.
        base.SendMessage("Begin", SendMessageOptions.DontRequireReceiver);
    }

    // virtual
    public virtual void Forcast()
    {
        Debug.Log(string.Format("Event {0} forcast", _linkEvent.EventType));
    }

    public virtual void Touch()
    {
        Debug.Log(string.Format("Event {0} touch", _linkEvent.EventType));
}

    public virtual void PostTouch()
    {
        Debug.Log(string.Format("Event {0} disable", _linkEvent.EventType));
    }

    public virtual void Activate()
    {
        Debug.Log(string.Format("Event {0} activate", _linkEvent.EventType));
    }

    public virtual void PostActivate(CMD_MAPEVENT_RESULTSC result)
    {
        Debug.Log(string.Format("Event {0} post activate", _linkEvent.EventType));
    }

    public virtual void Settle()
    {
        Debug.Log(string.Format("Event {0} dispose", _linkEvent.EventType));
    }

    public virtual void Refresh(MapEventUpdate update)
    {
        Debug.Log(string.Format("Event {0} updated", _linkEvent.EventType));
    }

    public virtual void Purge()
    {
        Debug.Log(string.Format("Event {0} purged", _linkEvent.EventType));
    }
    
    // animation function
    protected void Begin()
    {
        PostTouch();
    }

    /// <summary>
    /// Attaches a fresh copy of eff to host at local origin with unit scale and identity world
    /// rotation. With a null host the copy keeps its own layer and stays at the scene root.
    /// </summary>
    protected void StartEffect(Transform host, GameObject eff)
    {
        GameObject obj = GameObject.Instantiate(eff) as GameObject;
        if (null != obj)
        {
            if (null != host)
            {
                WelnoRio.SetLayer(obj, host.gameObject.layer);
            }
            Transform objectTransform    = obj.transform;
            objectTransform.parent       = host;
            objectTransform.localPosition = new Vector3(0, 0, 0);
            objectTransform.localScale    = Vector3.one;
            objectTransform.rotation      = Quaternion.identity;
        }
    }

    /// <summary>
    /// Base version builds nothing, so without an override a missing Appearance stays missing.
    /// </summary>
    protected virtual Transform CreateAppearance(Transform parent, bool isWidget)
    {
        return null;
    }
    
}
