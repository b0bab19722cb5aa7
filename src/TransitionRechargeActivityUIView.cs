/*
 * Loading step before the recharge activity panel. On opening it resets the slider, installs
 * OnEvent as the loader's fetch callback and starts fetching game data. While downloading,
 * progress drives the slider. Success and error both toggle RechargeActivityUI, and an error also
 * posts a notice.
 */
using UnityEngine;
using Assets.Core.ResMgr;

public class TransitionRechargeActivityUIView : MonoBehaviour 
{
	public GameObject SliderObjt;
	public UISlider Slider;
	 public void OnUIToggle( UIBlock ui )
	{
		if(ui.Opened)
		{
			Slider.sliderValue=0;
			// Assignment replaces any callback set earlier instead of adding to it.
			BundleOnlineLoader.Instance.onGameDataFetched = new BundleOnlineLoader.OnGameDataFetched(this.OnEvent);
			BundleOnlineLoader.Instance.FetchGameData();			
		}
		else
		{
			
		}
		
	}
	
	void OnEvent(GameDataFetchState nState)
	{
		switch(nState)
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
		}
	}
	
	void OnOk()
	{
		Slider.sliderValue=1;
		MainUI.Instance.ToggleUIBlock("RechargeActivityUI");
	}
	
	void OnErr()
	{
		UIMsgCenter.Notify(Localization.GetString("ab_loaderr"),false);
		MainUI.Instance.ToggleUIBlock("RechargeActivityUI");
	}
	
	void OnLoading()
	{
		// The slider is shown only while a download object exists to report progress.
		if(BundleOnlineLoader.Instance.resBDDownload!=null)
		{
			Slider.sliderValue=BundleOnlineLoader.Instance.resBDDownload.progress;
			SliderObjt.SetActiveRecursively(true);
		}
		else
			SliderObjt.SetActiveRecursively(false);
	}	
}
