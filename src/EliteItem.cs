/*
 * Makes one monster slot clickable. A press released without any drag on an available slot sends
 * OnSelMonGrp, with the slot's map id, to the EliteDungeonView that FindObjectOfType returns.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.Worldmap;

public class EliteItem : MonoBehaviour 
{
    private bool _bAvail;

    protected bool _bPressed;
    protected bool _bDraged;
    public UILabel label;

    protected short _mapId = -1;

    public short MapId
    {
        get { return _mapId; }
        set { _mapId = value; }
    }
    public bool bAvail
    {
        get { return _bAvail; }
        set 
        { 
            _bAvail = value;
            // Only the unavailable case recolors. Setting it to true leaves the label's current
            // color.
            if(!_bAvail)
            {
                label.color = Color.gray;
            }
        }
    }

    void Start()
    {
    }
    void OnDrag(Vector2 delta)
    {
        _bDraged = true;
    }
    void OnPress(bool pressed)
    {
        _bPressed = pressed;
        if (!_bPressed)
        {
            if (!_bDraged && bAvail)
            {
                EliteDungeonView view = FindObjectOfType(typeof(EliteDungeonView)) as EliteDungeonView;
                if (view != null)
                {
                    view.SendMessage("OnSelMonGrp", _mapId);
                }
            }
            _bDraged = false;
        }
    }
}
