/*
 * Lets MainUI open and close one UI panel. It registers with MainUI on Awake and unregisters on
 * destroy. Start applies the inspector's Opened value by forcing a real transition. Open and Close
 * activate or hide the object (or destroy it with AutoDestroy), push or pop it on its UIStack,
 * open or close the named bound panels, and broadcast a toggle message to components on the same
 * GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UIBlock : MonoBehaviour
{
    public bool KeepInStack;

    public UIStack.StackName Stack;

    public MainUI.UIAreas Area;

    

    public bool Separated;

    public string[] BindOpenUI;

    public string[] BindCloseUI;

	public bool AutoDestroy;

    public bool Opened = true;

    public bool IsPopUpUI = true;

    private UIStack _stack;

    void Awake()
    {
        if (MainUI.Instance)
            MainUI.Instance.RegisterUI(this);
    }

    void Start()
    {
        if (MainUI.Instance && Stack != UIStack.StackName.None)
            _stack = MainUI.Instance.GetStack(Stack);

        // Opened is flipped first so the state-change guard lets the transition run: true hands
        // the panel to MainUI.ShowUIBlock to open, false calls Close(false), which hides it
        // without popping a stack.
        if (Opened)
        {
            Opened = false;
            MainUI.Instance.ShowUIBlock(this, true);
        
        }
        //保证界面正确。
        else
        {
            Opened = true;
            Close(false);
        }
    }

    void OnDestroy()
    {
        if (MainUI.Instance)
            MainUI.Instance.UnregisterUI(this);
    }

    public string Name ()
    {
        return this.gameObject.name;
    }

    public void Open()
    {
        Open(true);
    }

    public void Open(bool raiseEvent)
    {
        if (!Opened)
        {
            if (BindOpenUI != null && BindOpenUI.Length > 0)
            {
                foreach (string uiname in BindOpenUI)
                {
                    MainUI.Instance.ShowUIBlock(uiname, true);
                }
            }

            NGUITools.SetActive(gameObject, true);
            Opened = true;
            // Pushes only when raiseEvent is set and Start resolved a stack; Open() without
            // arguments always passes true.
            if (raiseEvent && _stack)
                _stack.PushUI(this);

            FireUIToggleEvent();
        }
    }

    public void Close()
    {
        Close(true);
    }

    public void Close(bool raiseEvent)
    {
        if (Opened)
        {
            Opened = false;

            // The toggle message is sent before deactivation or destruction, so receivers run
            // while the object is still active.
            FireUIToggleEvent();
            if(AutoDestroy)
            {
                Destroy(gameObject) ;
            }
            else
            {
                NGUITools.SetActive(gameObject, false);
            }
            // KeepInStack leaves the panel on its stack after it closes.
            if (!KeepInStack && raiseEvent && _stack)
                _stack.PopUI(this);

            if (BindCloseUI != null && BindCloseUI.Length > 0)
            {
                foreach (string uiname in BindCloseUI)
                {
                    MainUI.Instance.ShowUIBlock(uiname, false);
                }
            }
        }
    }

    public void Toggle()
    {
        if (Opened)
            Close();
        else
            Open();
    }

    private void FireUIToggleEvent()
    {
        //广播UI开关事件
        this.gameObject.SendMessage(Defines.EventName.OnUIToggle, this, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Adds the leaf stacks of this panel's stack to the list; adds nothing if the panel has no
    /// stack.
    /// </summary>
    public void GetAllTacks(List<UIStack> toPushStacks)
    {
        if (_stack)
        {
            _stack.GetLeafStack(toPushStacks);
        }
    }
}
