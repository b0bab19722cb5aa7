/*
 * Tracks which main-screen functions are open and sorts them into left, bottom and top-right lists
 * for MainButtonController. InitialFunction reads the master player's feature bitmask, and
 * OpenedFunctions rebuilds the full list from defaults, the quest-based compass rule and that
 * mask. Each entry then goes through SwitchDict for grouping, and the button controller
 * initializes last. DoOpen handles a single function: through SwitchDict it sets CurrentTarget and
 * CurrentMode and plays the open animation only for a target not already listed. IsContained and
 * _currentMode are shared state overwritten by every SwitchDict call, so the last call wins.
 */
using UnityEngine;
using System.Collections.Generic;

public class FunctionView : MonoBehaviour
{
    public MainButtonController btnCtl;
        
    public static FunctionView Instance;
    
    void Awake()
    {
        Instance = this;
    }
    
    /// <summary>
    /// Set by DoOpen; _currentMode is set by whichever grouped target SwitchDict handled last.
    /// </summary>
    private IconFlyin.FlyTarget _currentTarget;
    private MainButtonController.AnimationType _currentMode;

    private List<IconFlyin.FlyTarget> _allOpenedFunctions = new List<IconFlyin.FlyTarget>();
    private List<IconFlyin.FlyTarget> _leftOpenedFunctions = new List<IconFlyin.FlyTarget>();
    private List<IconFlyin.FlyTarget> _topRightOpenedFunctions = new List<IconFlyin.FlyTarget>();
    private List<IconFlyin.FlyTarget> _bottomOpenedFunctions = new List<IconFlyin.FlyTarget>();   
    
    /// <summary>
    /// Raw feature bitmask; bit i opens FlyTarget value 1+i.
    /// </summary>
    private uint _openedCount = 0;
    
    /// <summary>
    /// Records whether the target of the last SwitchDict call was already in the full list.
    /// </summary>
    public bool IsContained = false;
    
    public List<IconFlyin.FlyTarget> AllOpenedFunctions
    {
        get
        {
            return _allOpenedFunctions;
        }
    }  
    public List<IconFlyin.FlyTarget> LeftFunctions
    {
        get
        {
            return _leftOpenedFunctions;
        }
    }
    public List<IconFlyin.FlyTarget> TopRightFunctions
    {
        get
        {
            return _topRightOpenedFunctions;
        }
    }
    public List<IconFlyin.FlyTarget> BottomFunctions
    {
        get
        {
            return _bottomOpenedFunctions;
        }
    }

    public IconFlyin.FlyTarget CurrentTarget
    {
        get
        {
            return _currentTarget;
        }
    }    
    public MainButtonController.AnimationType CurrentMode
    {
        get
        {
            return _currentMode;
        }
    }

    // Use this for initialization
    void Start ()
    {
    }
            
    public void InitialFunction()
    {
            // The master player's turn-on-feature attribute is read as the bitmask.
            _openedCount = Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_TURNON_FEATURE);
            OpenedFunctions(_openedCount);
                          
            // Every target here is already listed, so these calls leave IsContained true and only
            // fill the side lists, which are never cleared and only grow.
            foreach(var target in _allOpenedFunctions)
            {
               SwitchDict(target);
            }
            
            btnCtl.InitialFunction();
    }
    
    private void OpenedFunctions(uint count)
    {
        // Only the full list is rebuilt; the left, bottom and top-right lists keep earlier
        // entries.
        _allOpenedFunctions.Clear();
        _allOpenedFunctions.Add(IconFlyin.FlyTarget.Bag);
        _allOpenedFunctions.Add(IconFlyin.FlyTarget.Role);
        _allOpenedFunctions.Add(IconFlyin.FlyTarget.Friends);
        _allOpenedFunctions.Add(IconFlyin.FlyTarget.SignIn);
        _allOpenedFunctions.Add(IconFlyin.FlyTarget.Team);
        _allOpenedFunctions.Add(IconFlyin.FlyTarget.Gift);
        
        _allOpenedFunctions.Add(IconFlyin.FlyTarget.Activity);
        
        // Compass opens once any quest is submitted or at least one is accepted.
        if(Assets.Core.Module<Assets.GameLogic.GameModules.QuestModule.QuestModule>.Instance.QuestMgr.submittedCount > 0
            || Assets.Core.Module<Assets.GameLogic.GameModules.QuestModule.QuestModule>.Instance.QuestMgr.acceptQuestCount >= 1)
        {
            lock(_allOpenedFunctions)
            {
                if(!_allOpenedFunctions.Contains(IconFlyin.FlyTarget.Compass))
                {
                    _allOpenedFunctions.Add(IconFlyin.FlyTarget.Compass);
                }
            }
        }
        
        // Bits 0 to 24 map to values 1 to 25 (Bag through Corner), so Compass (0) never comes from
        // the mask; e.g. count 5 sets bits 0 and 2 and adds Bag (1) and tactics (3).
        for(int i = 0; i < 25; ++i)
        {
            // Shift binds tighter than &, so this is (count >> i) & 1.
            uint sign = count >> i& 1;
            if(sign == 1)
            {
                if(!_allOpenedFunctions.Contains((IconFlyin.FlyTarget)(1+i)))
                {
                    _allOpenedFunctions.Add((IconFlyin.FlyTarget)(1+i));
                }
            }
        }
        
        // Whether Trainning is open sets the character manager's EnablePractics flag.
        if(_allOpenedFunctions.Contains(IconFlyin.FlyTarget.Trainning))
        {
            SetPractics(true);
        }
        else
        {
            SetPractics(false);
        }
    }
    
    public void SetPractics(bool para)
    {
        Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.EnablePractics = para;
    }
    
    /// <summary>
    /// Uses the same quest rule as OpenedFunctions; it regroups and re-initializes the buttons only
    /// when Compass is newly added.
    /// </summary>
    public void OpenCompass()
    {
       if(Assets.Core.Module<Assets.GameLogic.GameModules.QuestModule.QuestModule>.Instance.QuestMgr.submittedCount > 0
                   || Assets.Core.Module<Assets.GameLogic.GameModules.QuestModule.QuestModule>.Instance.QuestMgr.acceptQuestCount >= 1)
       {
           lock(_allOpenedFunctions)
           {
               if(!_allOpenedFunctions.Contains(IconFlyin.FlyTarget.Compass))
               {
                   _allOpenedFunctions.Add(IconFlyin.FlyTarget.Compass);
                   foreach(var target in _allOpenedFunctions)
                    {
                       SwitchDict(target);
                    }
                   btnCtl.InitialFunction();
               }
           } 
            
       }
    }

    public void DoOpen(IconFlyin.FlyTarget targetType)
    {
        _currentTarget = targetType;          
          
        WarpCity.Instance.CurrentBible = 1;
        
        SwitchDict(_currentTarget);
        
        // IsContained was set by the SwitchDict call just above, so the animation plays only for a
        // newly added target.
        if (IsContained)
        {
        }
        else
        {  
            btnCtl.PlayOpenAnimation();
        }
        
        btnCtl.EnableCollider(true);
    }
    
    public void SwitchDict(IconFlyin.FlyTarget target)
    {
        // An unknown target is added to the full list here, so a later call for the same target
        // sees IsContained true.
        if(!_allOpenedFunctions.Contains(target))
        {
            _allOpenedFunctions.Add(target);
            IsContained = false;
        }
        else
        {
            IsContained = true;
        }
           
        // Each group adds the target to its side list once and sets the animation mode; Trainning
        // sets Inner without a list, and ungrouped targets such as barrack leave _currentMode
        // unchanged.
        switch(target)
        {
            //left 
            case IconFlyin.FlyTarget.forge:
            case IconFlyin.FlyTarget.tactics:
            case IconFlyin.FlyTarget.Tattoo:
            case IconFlyin.FlyTarget.Miracle:
            if(!_leftOpenedFunctions.Contains(target))
                {
                    _leftOpenedFunctions.Add(target);
                }
                _currentMode = MainButtonController.AnimationType.Left;
                break;
            
            //bottom
            case IconFlyin.FlyTarget.Bag:                
            case IconFlyin.FlyTarget.Arena:
            case IconFlyin.FlyTarget.Team:
            case IconFlyin.FlyTarget.Role:
            case IconFlyin.FlyTarget.Friends:
            if(!_bottomOpenedFunctions.Contains(target))
                {
                    _bottomOpenedFunctions.Add(target);
                }
                _currentMode = MainButtonController.AnimationType.BottomRight;
                break;
            
            //topright
            case IconFlyin.FlyTarget.Compass:
            case IconFlyin.FlyTarget.Gift:
            case IconFlyin.FlyTarget.Activity:
            case IconFlyin.FlyTarget.SignIn:
            case IconFlyin.FlyTarget.Lottery:
            if(!_topRightOpenedFunctions.Contains(target))
                {
                    _topRightOpenedFunctions.Add(target);
                }
                _currentMode = MainButtonController.AnimationType.TopRight;
                break;
            
            //inner
            case IconFlyin.FlyTarget.Trainning:
                _currentMode = MainButtonController.AnimationType.Inner;
                break;
            default:
                break;
        }
    }
    
    void OnDestroy()
    {
        // The lists are emptied and released; any later call to a method using them would hit
        // null.
        _allOpenedFunctions.Clear();
        _leftOpenedFunctions.Clear();
        _topRightOpenedFunctions.Clear();
        _bottomOpenedFunctions.Clear(); 
        
        _allOpenedFunctions = null;
        _leftOpenedFunctions = null;
        _topRightOpenedFunctions = null;
        _bottomOpenedFunctions = null; 
    }
    
    // Update is called once per frame
    void Update ()
    {
    }
}
