/*
 * Draws one entry of the bible list in one of three states and reacts to clicks on it. ResetCell
 * loads the entry's BibleData by type, binds the click action chosen by the data ID, and shows the
 * colour panel for open entries or the grey panel otherwise. OnClick runs the bound action only
 * for open entries, shows the description as a tip for entries about to open, and a not-open
 * notice for the rest.
 */
using UnityEngine;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.BibleModule;
using CProto;

public class BibleCell : MonoBehaviour
{
    public BibleCellPart ColorPanel;
    public BibleCellPart GrayPanel;
    public UILabel NameLabel;
    private BibleUIView.BibleCellState _state;
    private BibleData _data;
    private delegate void OnClickHandler();
    private OnClickHandler _fireOnClickHandler;

    public void ResetCell(BibleUIView.BibleCellState state, BibleType type)
    {
        BibleData data = Module<BibleModule>.Instance.GetData(type);
        // An unknown type returns before anything changes, so the cell keeps its previous data,
        // state and handler.
        if (data == null)
        { return; }
        _data = data;
        _state = state;
        NameLabel.text = data.name;
        // The handler is bound in every state, but OnClick fires it only when the state is Open.
        BindOnClickHandler();
        switch (state)
        {
            case BibleUIView.BibleCellState.Open:
                ColorPanel.gameObject.SetActiveRecursively(true);
                GrayPanel.gameObject.SetActiveRecursively(false);
                NameLabel.enabled = true;
                ColorPanel.InitialState(state, data);
                break;
            case BibleUIView.BibleCellState.SoonOpen:
                ColorPanel.gameObject.SetActiveRecursively(false);
                GrayPanel.gameObject.SetActiveRecursively(true);
                GrayPanel.InitialState(state, data);
                NameLabel.enabled = true;
                break;
            // NoOpen uses the grey panel like SoonOpen but hides the name.
            case BibleUIView.BibleCellState.NoOpen:
                ColorPanel.gameObject.SetActiveRecursively(false);
                GrayPanel.gameObject.SetActiveRecursively(true);
                GrayPanel.InitialState(state, data);
                NameLabel.enabled = false;
                break;
            // Any other state changes neither panel, though name, data and handler are already
            // updated.
            default:
                break;
        }
    }

    void OnClick()
    {
        if (_state == BibleUIView.BibleCellState.Open)
        {
            if (_fireOnClickHandler != null)
            { _fireOnClickHandler(); }
        }
        else if (_state == BibleUIView.BibleCellState.SoonOpen)
        {
            // The description is prefixed with an NGUI colour tag before it is shown as a tip.
            string str = "[ffff00]" + _data.describe;
            UITextTip.Instance.ShowText(str);
        }
        else
        {
            UIMsgCenter.Notify(Localization.GetString("bible_noopen"), false);
        }
    }

    void BindOnClickHandler()
    {
        // Each action comes from a ClickFunction built on the entry's functionUI value.
        ClickFunction fun = new ClickFunction(_data.functionUI);
        // IDs 16, 13, 15, 7 and 9 get their own ClickFunction methods; every other ID falls back
        // to OpenUI.
        switch(_data.ID)
        {
            case 16:
                _fireOnClickHandler = new OnClickHandler(fun.OnSolomonTreasure);
                break;             
            case 13:
                _fireOnClickHandler = new OnClickHandler(fun.OnFireBoss);
                break;
            case 15:
                _fireOnClickHandler = new OnClickHandler(fun.OnBadBoss);
                break;
            case 7:
                _fireOnClickHandler = new OnClickHandler(fun.OnCrystalWar);
                break;           
            case 9:
                _fireOnClickHandler = new OnClickHandler(fun.OnAGBattle);
                break;
            default:
                _fireOnClickHandler = new OnClickHandler(fun.OpenUI);
                break;
        }
    }
}
