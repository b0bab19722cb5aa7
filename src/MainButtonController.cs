// Project class MainButtonController (missing from the tree, written from its callers): the main city's
// function buttons (left side bar, bottom-right bar, top-right corner). It shows the buttons of unlocked
// functions, folds the side and bottom bars, and tells listeners when the buttons have settled.
using UnityEngine;
using System.Collections.Generic;

public class MainButtonController : MonoBehaviour
{
    public enum AnimationType { BottomRight, Inner, Left, TopRight }

    public delegate void FinishOpenFunction(bool poped);

    public static MainButtonController Instance;

    public event FinishOpenFunction FinishEvent;

    // one button per function the bars hold
    public GameObject ArenaFunction;
    public GameObject TacticsFunction;
    public GameObject ForgeFunction, TattooFunction, MiracleFunction;
    public GameObject BagFunction, TeamFunction, RoleFunction, FriendsFunction, TrainningFunction;
    public GameObject CompassFunction, GiftFunction, ActivityFunction, SignInFunction, LotteryFunction;
    public GameObject ChatTable;

    private Dictionary<IconFlyin.FlyTarget, GameObject> _buttons;
    private bool _folded;

    public bool Folded
    {
        get { return _folded; }
    }

    void Awake()
    {
        Instance = this;
        _buttons = new Dictionary<IconFlyin.FlyTarget, GameObject>
        {
            { IconFlyin.FlyTarget.forge, ForgeFunction }, { IconFlyin.FlyTarget.tactics, TacticsFunction },
            { IconFlyin.FlyTarget.Tattoo, TattooFunction }, { IconFlyin.FlyTarget.Miracle, MiracleFunction },
            { IconFlyin.FlyTarget.Bag, BagFunction }, { IconFlyin.FlyTarget.Arena, ArenaFunction },
            { IconFlyin.FlyTarget.Team, TeamFunction }, { IconFlyin.FlyTarget.Role, RoleFunction },
            { IconFlyin.FlyTarget.Friends, FriendsFunction }, { IconFlyin.FlyTarget.Trainning, TrainningFunction },
            { IconFlyin.FlyTarget.Compass, CompassFunction }, { IconFlyin.FlyTarget.Gift, GiftFunction },
            { IconFlyin.FlyTarget.Activity, ActivityFunction }, { IconFlyin.FlyTarget.SignIn, SignInFunction },
            { IconFlyin.FlyTarget.Lottery, LotteryFunction },
        };
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    /// <summary>
    /// Shows the buttons of the unlocked functions (FunctionView's lists) and hides the others by scale;
    /// while folded the left and bottom bars stay hidden.
    /// </summary>
    public void InitialFunction()
    {
        FunctionView view = FunctionView.Instance;
        if (view == null)
            return;
        foreach (KeyValuePair<IconFlyin.FlyTarget, GameObject> button in _buttons)
        {
            bool hide = !view.AllOpenedFunctions.Contains(button.Key)
                || (_folded && (view.LeftFunctions.Contains(button.Key) || view.BottomFunctions.Contains(button.Key)));
            if (button.Value)
                button.Value.transform.localScale = hide ? Vector3.zero : Vector3.one;
        }
    }

    public void FoldButtons(bool fold)
    {
        _folded = fold;
        InitialFunction();
        if (FinishEvent != null)
            FinishEvent(fold);
    }

    /// <summary>
    /// A function just unlocked (FunctionView.CurrentTarget): its bar unfolds so the new button shows.
    /// </summary>
    public void PlayOpenAnimation()
    {
        AnimationType mode = FunctionView.Instance != null ? FunctionView.Instance.CurrentMode : AnimationType.Inner;
        FoldButtons(_folded && mode != AnimationType.Left && mode != AnimationType.BottomRight);
    }

    public void ShowButtons(bool show)
    {
        foreach (GameObject button in _buttons.Values)
        {
            if (button)
                button.SetActiveRecursively(show);
        }
    }

    public void ShowChatTable(bool show)
    {
        if (ChatTable)
            ChatTable.SetActiveRecursively(show);
    }

    public void EnableCollider(bool enable)
    {
        foreach (BoxCollider box in GetComponentsInChildren<BoxCollider>(true))
            box.enabled = enable;
    }
}
