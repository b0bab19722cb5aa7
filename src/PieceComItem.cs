/*
 * Shows one diamond piece type in the combining panel: the piece icon and count, the next-tier
 * icon, and how many combines the pieces allow. The combine button is enabled only when there are
 * enough pieces. Clicks go to the inlay manager to combine, or open the snatching screen for this
 * type.
 */
using UnityEngine;
using System.Collections.Generic;

using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.InlayModule;
using Assets.GameLogic.GameModules.SnatchingModule;

public class PieceComItem : MonoBehaviour {
	public UILabel HiCount;
	public UISprite HiIcon;
	public UISprite HiQuality;
	public UILabel LowCount;
	public UISprite LowIcon;
	public UISprite LowQuality;
	public UISprite HL;
    public UIDisableButton ComBtn;

	DiamondType _pieceType;
	// Use this for initialization
	void Start () {
	
	}

	//参数是配置中的碎片类型
	public void Reset(DiamondType type){
		_pieceType = type;
		//设置图标并显示个数
		LowIcon.spriteName = Assets.Core.Module<InlayManager>.Instance.GetPieceIcon(_pieceType, true);
		LowQuality.color = GameDefines.QualityBGColor((int)_pieceType);
		// The higher icon is looked up with the key one past this type.
		HiIcon.spriteName = Assets.Core.Module<InlayManager>.Instance.GetIconByKey((int)_pieceType+1, true);
		HiQuality.color = GameDefines.QualityBGColor((int)_pieceType);
        HL.enabled = false;
		//compase count
		List<uint> pieceComCnts = Assets.Core.Module<SnatchingManager>.Instance.PieceComCntList;
		// Pieces needed per combine come from the snatching manager's list at index type - 1, with
		// 8 used past the list's end; for example, 20 pieces with 8 needed show 2, because integer
		// division drops the remainder.
		int com_c = (int)((int)_pieceType <= pieceComCnts.Count ? pieceComCnts[(int)(_pieceType-1)] : 8);
		int pieceCount = Assets.Core.Module<InlayManager>.Instance.DiamondPieceCount(_pieceType);
		LowCount.text = pieceCount.ToString();
        HiCount.text = pieceCount / com_c + string.Empty;
        UILabel assembleBtnLabel = ComBtn.GetComponentInChildren<UILabel>();
		if(pieceCount < com_c){
			LowCount.color = Color.red;
			HiCount.color = Color.red;
            ComBtn.EnableButton(false);
            assembleBtnLabel.text = Localization.GetString("inlay_up_lack");
		}else{
			LowCount.color = Color.green;
			HiCount.color = Color.green;
            ComBtn.EnableButton(true);
            assembleBtnLabel.text = Localization.GetString("inlay_up_piece");
        }
	}

	void OnAssembleClick(){
		Assets.Core.Module<InlayManager>.Instance.CombineDiamondPiece(_pieceType);
	}

	void OnPieceClick(){
		Assets.Core.Module<SnatchingManager>.Instance.CurDiamType = _pieceType;
		MainUI.Instance.ShowUIBlock("SnatchingUI",true);
	}

	void OnPiecePress(){
		// HL is a highlight shown only while the piece is pressed.
		HL.enabled = true;
	}

	void OnPieceRelease(){
		HL.enabled = false;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
