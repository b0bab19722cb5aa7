/*
 * Drop target for the upgrade slot. It accepts only bag or worn tattoo cells, toggles the response
 * sprite when the base slot signals a drop over it, and passes the dropped cell to
 * TattooUpdateCell.Reset on the same object.
 */
using UnityEngine;

public class TattooUpdateDropSlot : IconDropSlot
{
    public UISprite response;
    TattooUpdateCell _cell;

    void Start()
    {
        response.enabled = false;
        _cell = GetComponent<TattooUpdateCell>();
    }

    protected override void ShowDropedIn(bool show)
    {
        response.enabled = show;
    }

    protected override bool CanDropIn(IconCell cell)
    {
        return cell != null && (cell is TattooBagCell || cell is WearTattooCell);
    }

    protected override void OnDropedIn(IconCell cell)
    {
        _cell.Reset(cell);
    }
}
