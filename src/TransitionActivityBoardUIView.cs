/*
 * Shows a progress bar while game data is fetched, then opens the activity board UI. Opening the
 * block resets the slider to zero, sets the loader's completion callback and starts the fetch; the
 * callback routes each reported state to a success, error or loading handler.
 */
using System.Text;
using UnityEngine;
using Assets;
using Assets.GameLogic;
using Assets.GameLogic.GameModules;
using Assets.Core;
using Assets.Core.ResMgr;

public class TransitionActivityBoardUIView : MonoBehaviour
{

	/// <summary>
	/// 显示进度条的方块
	/// </summary>
	public GameObject SliderObjt;
	
	public UISlider Slider;
	
	//------------------------------------------------------

	// 切換UI block时被调用
	public void OnUIToggle( UIBlock ui )
	{
		if ( ui.Opened )
		{
			// 初始化进度条
			Slider.sliderValue = 0;
			
			// Plain assignment replaces any callback set earlier rather than adding to it.
			BundleOnlineLoader.Instance.onGameDataFetched = OnEvent;
			BundleOnlineLoader.Instance.FetchGameData();
		}
		else
		{
		}
	}
	
	
	
	private void OnEvent(GameDataFetchState nState )
	{
		switch( nState )
		{
		case GameDataFetchState.GDS_OK:
			OnOk();
			break;
		case GameDataFetchState.GDS_ERR:
			OnErr();
			break;
		case GameDataFetchState.GDS_DOWNLOADING:
			OnLoading();
			break;
		default:
			break;
		}
	}
	
	//-----------------------------------------------
	
	private void OnOk()
	{
		Slider.sliderValue = 1;
		
		MainUI.Instance.ToggleUIBlock("ActivityBoardUI");
		
	}
	
	private void OnErr()
	{
		// 这里提示公告文件加载失败
		UIMsgCenter.Notify( Localization.GetString("ab_loaderr"), false );
		
		// The board is opened on failure as well as on success, after the error notice.
		MainUI.Instance.ToggleUIBlock("ActivityBoardUI");
	}
	
	private void OnLoading()
	{
		if( BundleOnlineLoader.Instance.resBDDownload != null )
		{
			Slider.sliderValue = BundleOnlineLoader.Instance.resBDDownload.progress;
			
			SliderObjt.SetActiveRecursively(true);
		}
		else
		{
			SliderObjt.SetActiveRecursively(false);
		}
	}
}
