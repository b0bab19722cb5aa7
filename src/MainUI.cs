// Project class MainUI (missing from the tree, written from its callers): the script on the root of the
// "MainUI" UI scene. It keeps the UI blocks, stacks and areas, opens blocks by name and tells listeners
// when a pop-up UI appears or goes away.
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;

public class MainUI : MonoBehaviour
{
    public enum UIAreas { None, Center, Left, Right, TopLeft, TopRight, BottomLeft, BottomRight }

    public delegate void PopedUI(bool poped);

    public static MainUI Instance;

    public MainButtonController ButtonController;

    public event PopedUI PopedUIEvent;

    private Dictionary<string, UIBlock> _blocks = new Dictionary<string, UIBlock>();
    private Dictionary<UIStack.StackName, UIStack> _stacks = new Dictionary<UIStack.StackName, UIStack>();
    private Dictionary<UIAreas, Transform> _areas = new Dictionary<UIAreas, Transform>();
    private bool _poped;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        showMainUIbyMaster();
    }

    void LateUpdate()
    {
        // blocks may also be opened or closed directly, so the pop-up state is checked every frame
        CheckPoped();
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    public void RegisterUI(UIBlock block)
    {
        _blocks[block.Name()] = block;
    }

    public void UnregisterUI(UIBlock block)
    {
        UIBlock known;
        if (_blocks.TryGetValue(block.Name(), out known) && ReferenceEquals(known, block))
            _blocks.Remove(block.Name());
    }

    public void RegisterUIStack(UIStack stack)
    {
        _stacks[stack.Name] = stack;
    }

    public UIStack GetStack(UIStack.StackName name)
    {
        UIStack stack;
        return _stacks.TryGetValue(name, out stack) ? stack : null;
    }

    public void RegisterUIArea(UIAreas area, Transform parent)
    {
        _areas[area] = parent;
    }

    /// <summary>
    /// The block of that name, or null when the scene has not got it yet.
    /// </summary>
    public UIBlock GetUIBlock(string name)
    {
        UIBlock block;
        if (_blocks.TryGetValue(name, out block) && block)
            return block;
        return null;
    }

    // A block not met yet is one that has not woken (inactive in the scene), else the scene's child of that name
    // (editor content under a placeholder root); a new UIBlock opens itself in Start.
    private UIBlock CreateUIBlock(string name)
    {
        foreach (UIBlock b in GetComponentsInChildren<UIBlock>(true))
        {
            if (b.name == name)
                return b;
        }
        Transform child = transform.Find(name);
        if (child == null)
        {
            Debug.LogError("MainUI: no UI block " + name);
            return null;
        }
        return child.GetComponent<UIBlock>();
    }

    public void ShowUIBlock(string name)
    {
        ShowUIBlock(name, true);
    }

    public void ShowUIBlock(string name, bool show)
    {
        UIBlock block = GetUIBlock(name);
        if (block == null && show)
            block = CreateUIBlock(name);
        ShowUIBlock(block, show);
    }

    public void ShowUIBlock(UIBlock block, bool show)
    {
        if (block == null)
            return;
        if (show)
        {
            Transform area;
            if (block.Area != UIAreas.None && _areas.TryGetValue(block.Area, out area) && block.transform.parent != area)
                block.transform.parent = area;
            // a block that has not woken yet is activated; its Start opens it
            if (block.Opened && !block.gameObject.activeSelf)
                NGUITools.SetActive(block.gameObject, true);
            else
                block.Open();
        }
        else
        {
            block.Close();
        }
        CheckPoped();
    }

    public void ToggleUIBlock(string name)
    {
        UIBlock block = GetUIBlock(name);
        if (block != null)
            ShowUIBlock(block, !(block.Opened && block.gameObject.activeSelf));
        else
            ShowUIBlock(name, true);
    }

    /// <summary>
    /// True while the top of some UI stack is an open pop-up block.
    /// </summary>
    public bool PopUIShown
    {
        get
        {
            foreach (UIStack stack in _stacks.Values)
            {
                if (stack && stack.HavePopUpUI())
                    return true;
            }
            return false;
        }
    }

    private void CheckPoped()
    {
        bool poped = PopUIShown;
        if (poped == _poped)
            return;
        _poped = poped;
        if (PopedUIEvent != null)
            PopedUIEvent(poped);
    }

    /// <summary>
    /// True when a touch at this screen point hits a widget of the UI layer.
    /// </summary>
    public bool TouchOnUI(Vector3 position)
    {
        Camera cam = NGUITools.FindCameraForLayer(gameObject.layer);
        return cam != null && Physics.Raycast(cam.ScreenPointToRay(position), Mathf.Infinity, 1 << gameObject.layer);
    }

    /// <summary>
    /// Shows the main buttons of the functions the master has unlocked.
    /// </summary>
    public void showMainUIbyMaster()
    {
        if (FunctionView.Instance != null && Module<CharacterManager>.Instance.Master != null)
            FunctionView.Instance.InitialFunction();
    }
}
