/*
 * A UI block stack that registers with MainUI on Awake and resolves its named sub-stacks on Start.
 * A stack with sub-stacks holds nothing itself and forwards every push and pop to each child, so
 * only leaf stacks keep blocks. Pushing closes the current top and drops it unless KeepInStack is
 * set. Popping reopens the block beneath. The query methods look only at the top block, so they
 * find nothing on non-leaf stacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 界面场景,用于管理界面切换和显示顺序
/// </summary>
public class UIStack : MonoBehaviour 
{
    public enum StackName : int
    {
        None = 0,

        Bottom = 1,
        FullScreen = 2,
        MidCenter = 3,
        MidLeft = 4,
        MidRight = 5,
        TopLeft = 6,
        TopRight = 7,
        TopFullScreen = 8,
        BottomRight = 9,
        BottomLeft = 10,
        Right=11,
        Left=12,       
    };

    public StackName Name;//场景名

    //子场景名
    public StackName[] SubStacks;    

    private UIStack[] _subStacks;//子场景

    private Stack<UIBlock> _stack = new Stack<UIBlock>();    
    
    void Awake()
    {
        MainUI.Instance.RegisterUIStack(this);
    }

    void Start()
    {
        // The lookup runs in Start so that the stacks present at load have already registered in
        // Awake.
        _subStacks = new UIStack[SubStacks.Length];
        for(int i = 0; i < SubStacks.Length; i ++ )
        {
            _subStacks[i] = MainUI.Instance.GetStack(SubStacks[i]);
        }
    }

    //取得最末端的子Stack
    public void GetLeafStack(List<UIStack> stacks)
    {
        // Collects leaves depth-first without duplicates. For example, two children that share a
        // leaf add that leaf once.
        if(_subStacks.Length > 0)
        {
            foreach(UIStack stack in _subStacks)
            {
                stack.GetLeafStack(stacks);
            }
        }
        else if(!stacks.Contains(this))
        {
            stacks.Add(this);
        }
    }

    //把UIForm推入场景
    public void PushUI(UIBlock ui)
    {
        if(_subStacks.Length > 0 )
        {
            foreach(UIStack stack in _subStacks)
            {
                stack.PushUI(ui);
            }
        }
        else
        {

            if(_stack.Count > 0)
            {
                UIBlock top = _stack.Peek();
                // A KeepInStack block opened again while it is still the top stays open and is not pushed twice.
                if(top == ui)
                    return;
                if(top != null)
                {
                    // The covered block is closed with false. It stays on the stack only if
                    // KeepInStack is set, so it can reopen when the block above it is popped.
                    top.Close(false);
                    if(!top.KeepInStack)
                    {
                        _stack.Pop();
                    }
                }
            }
            _stack.Push(ui);
        }
    }

    //把UIForm从此弹出
    public void PopUI(UIBlock ui)
    {
        if(_subStacks.Length > 0)
        {
            foreach(UIStack stack in _subStacks)
            {
                stack.PopUI(ui);
            }
        }
        else
        {
            // Only the top block can be popped. Any other call, including one on an empty stack,
            // logs an error and changes nothing.
            if(_stack.Count == 0 || ui != _stack.Peek())
            {
                Debug.LogError("UIStack pop nontop ui");
                return;
            }
            _stack.Pop();

            if(_stack.Count > 0)
            {
                UIBlock top = _stack.Peek();
                if(top != null)
                {
                    // The block uncovered by the pop is reopened with false, mirroring the
                    // Close(false) it got when it was covered.
                    top.Open(false);
                }
            }
          
        }
    }

    //获得栈顶的可见对象,并添加到toHideUIs中
    public void GetVisibleUI(List<UIBlock> toHideUIs)
    {
        if(_stack.Count > 0)
        {
            UIBlock ui = _stack.Peek();
            // Only an opened top block is added, and only once, even when several stacks share the
            // same top.
            if(ui.Opened && !toHideUIs.Contains(ui))
            {
                toHideUIs.Add(ui);
            }
        }
    }

    //是否含有PopUp的界面,如果含有就不再显示left等
    public bool HavePopUpUI()
    {
        if(_stack.Count > 0)
        {
            UIBlock obj = _stack.Peek();
            if(obj.Opened && obj.IsPopUpUI)
                return true;
        }
        return false;
    }
	
    public bool HaveVisibleUI()
    {
        if(_stack.Count > 0)
        {
            UIBlock form = _stack.Peek();
			if( form.Opened )
				return true;
        }
        return false;
    }
}
