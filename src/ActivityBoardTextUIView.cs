/*
 * Shows an announcement's title and body in two labels. Opening the UI block subscribes to the
 * board manager's text event and requests the text; closing it unsubscribes, so updates arrive
 * only while the block is open.
 */
using UnityEngine;
using Assets;
using Assets.GameLogic;
using Assets.GameLogic.GameModules;
using Assets.Core;
using CProto;
using Assets.GameLogic.GameModules.ActivityBoardModule;
using Assets.Core.Helper;

public class ActivityBoardTextUIView : MonoBehaviour 
{

	public UILabel lbl_title;
	public UILabel lbl_content;

	public UIPanel ui_panel;
	public BoxCollider collider;
	
	/// 公告实例
	public static ActivityBoardTextUIView Instance;



	void Awake()
	{
		Instance = this;
	}
	
	void Start()
	{
	}
	
	// 切換UI block时被调用
	public void OnUIToggle( UIBlock ui )
	{
		if ( ui.Opened )
		{
			// Subscribing before the request lets a reply that arrives straight away still reach
			// this view.
			Module<ActivityBoardManager>.Instance.RefreshTextEvent += RefreshTextList;
			Module<ActivityBoardManager>.Instance.RequestText();
			Module<ActivityBoardManager>.Instance.HasShowedText=true;
		}
		else
		{
			Module<ActivityBoardManager>.Instance.RefreshTextEvent -= RefreshTextList;
		}
	}
	
	/// <summary>
	/// 刷新公告文本
	/// </summary>
	/// <param name="info">公告信息（标题与内容）</param>
	private void RefreshTextList( CProto.CMD_ACTIVITYBOARD_TEXTSC info )
	{

		lbl_title.text=WelnoRio.ConvertToString( info.m_Title );

		lbl_content.text=WelnoRio.ConvertToString( info.m_szDesc);
	
	}

	void Update()
	{	
		// Each frame the collider's centre y follows the panel's clip range y, while x and z stay
		// unchanged.
		Vector3 v=collider.center;
		collider.center=new Vector3( v.x, ui_panel.clipRange.y , v.z);
	}
}
