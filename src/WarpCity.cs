/*
 * Turns one button into a warp button or a bible button, depending on the game state. Every
 * FixedUpdate it reads the current state. In showState it shows the warp sprite and label. In the
 * main-city state it shows the bible sprite, with a highlight effect while CurrentBible is
 * positive. In any other state it hides the button and disables its collider. A click in showState
 * or the battle state fades the screen and calls Warp partway through the fade. A click in the
 * main city toggles the bible UI.
 */
using UnityEngine;

public class WarpCity : MonoBehaviour
{

    public string showState = "DungeonState";
    private const string _bibleState = "InMainCityState";
    private const string _battleState = "BattleState";
    public UISprite background;
    public UILabel label;
    public Collider collider;
    public string[] shutdownUIs;
    private bool _isElite;
	public GameObject EffectPrefab;
	public Transform Root;
	private GameObject _highLight;
    public UILabel LabelBtn;
    public static WarpCity Instance;
    public int CurrentBible;
    void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
    }
	void FixedUpdate()
	{    
        // An empty showState makes FixedUpdate change nothing, so the button keeps its current
        // look.
        if (!string.IsNullOrEmpty(showState))
        {           
            Assets.Core.IState curState = Assets.Core.StateManager.Instance.CurrentState();
            if (curState != null && curState.IsState(showState))
            {
				EnableParticle(false);
                background.spriteName = "btn_warpcity";
                background.transform.localScale = new Vector3(135, 107 ,1);
                label.enabled = true;
                LabelBtn.enabled = false;
                label.text = Localization.GetString("mainui_warpcity");
                background.enabled = true;
                label.enabled = true;
                collider.enabled = true;
            }
            else if(curState != null && curState.IsState(_bibleState))
            {
                // CurrentBible above zero adds the highlight effect, and zero or less removes it.
                if (CurrentBible > 0)
                {
                    EnableParticle(true);
                }
                else
                {
                    EnableParticle(false);
                }

                background.spriteName = "main_bible";
                background.transform.localScale = new Vector3(100, 100, 1);
                LabelBtn.enabled = true;
                label.enabled = false;
                LabelBtn.text = Localization.GetString("mainui_bible");
                background.enabled = true;
  
                collider.enabled = true;
            }
            else
            {
                EnableParticle(false);
                LabelBtn.enabled = false;
                background.enabled = false;
                label.enabled = false;
                collider.enabled = false;
            }
        }
	}
    void OnClick()
    {
        Assets.Core.IState curState = Assets.Core.StateManager.Instance.CurrentState();   
        if (curState!= null && curState.IsState(showState))
        {         
            // IsInvoking stops repeated clicks from queuing a second Warp during the fade. Warp
            // runs at 0.25 s, halfway through the 0.5 s fade.
            if (!IsInvoking("Warp"))
            {
                float fadeTime = 0.5f;

                IppManager.Instance.CreateImageEffect(null, "FadeInOutEffect", fadeTime, null, false);
                Invoke("Warp", fadeTime * 0.5f);
            }
        }
        else if (curState != null && curState.IsState(_bibleState))
        {
            MainUI.Instance.ToggleUIBlock("BibleUI");
        }
        else if (curState != null && curState.IsState(_battleState))
        {
            if (!IsInvoking("Warp"))
            {
                float fadeTime = 0.5f;

                IppManager.Instance.CreateImageEffect(null, "FadeInOutEffect", fadeTime, null, false);
                Invoke("Warp", fadeTime * 0.5f);
            }
        }
    }

    void Warp()
    {
        // Warp moves the player to the main city, queues a hide notice for each name in
        // shutdownUIs, and then closes the countdown UI.
        UIMsgCenter.HideModuleState();
        Assets.Core.Module<Assets.GameLogic.GameModules.Worldmap.WorldmapModule>.Instance.WarpMainCity();
        foreach (string ui in shutdownUIs)
        {
            Assets.Core.Module<Assets.GameLogic.GameModules.MessageModule.MessageModule>.Instance.MessageMgr.addNotifyString(ui, Assets.GameLogic.GameModules.MessageModule.NotifyType._hideUI);
        }
        MainUI.Instance.ShowUIBlock("CountDownUI", false);
    }
	
	/// <summary>
	/// Creates at most one effect under Root and destroys it immediately on disable. FixedUpdate
	/// calls this every step, so the null checks keep it from spawning or destroying repeatedly.
	/// Without a Root nothing happens.
	/// </summary>
	public void EnableParticle ( bool enable ){
		if ( Root != null){
			if ( enable == true ){
				if ( _highLight == null ){
					_highLight = NGUITools.AddChild( Root.gameObject, EffectPrefab );
				}
			}else{
				if ( _highLight != null ){
					DestroyImmediate(_highLight);
					_highLight = null;					
				}
			}
		}
	}

}
