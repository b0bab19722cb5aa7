/*
 * Controls the activity board panel. Opening the UI block subscribes to the manager's list and
 * detail events and requests the list, and closing it unsubscribes. A list refresh rebuilds the
 * row list and selects the first row, whose click requests the detail; the detail event then fills
 * the content list.
 */
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.ActivityBoardModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.PackModule;
using CProto;
using UnityEngine;

public class ActivityBoardUIView : MonoBehaviour
{
    public ActivityBoardList ActivityBoardList;
    public ContentList ContentList;

    /// <summary>
    /// Holds the highlighted row; ActivityBoardItem.OnClick reads and replaces it.
    /// </summary>
    public static ActivityBoardItem SelectActivityBoard;
    public int CurrentABID;
    public static ActivityBoardUIView Instance;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {

    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            // Handlers are attached before RequestList so a response is not missed if the event
            // fires during that call.
            Module<ActivityBoardManager>.Instance.RefreshABListEvent += RefreshList;
            Module<ActivityBoardManager>.Instance.RefreshABDetailEvent += RefreshDetail;
            Module<ActivityBoardManager>.Instance.RequestList();
        }
        else
        {
            // Each open must be paired with a close, or the handlers would be attached more than
            // once.
            Module<ActivityBoardManager>.Instance.RefreshABListEvent -= RefreshList;
            Module<ActivityBoardManager>.Instance.RefreshABDetailEvent -= RefreshDetail;
        }
    }

    private void RefreshList()
    {
        ActivityBoardList.InitialList(Module<ActivityBoardManager>.Instance.ABList);
        if (Module<ActivityBoardManager>.Instance.ABList.Count > 0)
        {
            ActivityBoardItem item = this.ActivityBoardList.transform.GetChild(0).GetComponent<ActivityBoardItem>();
            if (item != null)
            {
                // The simulated click does nothing if this row is already the selection, so no new
                // detail is requested then.
                item.OnClick();
            }
        }
    }

    private void RefreshDetail()
    {
        ContentList.InitialList(Module<ActivityBoardManager>.Instance.ABDetail);
    }

    void Update()
    {
    }

}
