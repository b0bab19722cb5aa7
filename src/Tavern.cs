/*
 * RadioCell is a selectable option that swaps its background sprite when selected and, if enabled,
 * sends SelectMode with its own GameObject to managerTarget when clicked. TarotCard deals itself
 * onto the table with a scale tween and a position tween, staggered by Index, and flips open by
 * scaling x down to 0, switching to the front face, and scaling back to 1. Clicks and deal
 * completion are reported to TavernView.Instance. The reward amount sets the label, an icon tier
 * and an optional highlight effect.
 */
using System;

using UnityEngine;

using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DataModule;

public class RadioCell : MonoBehaviour
{
    public UISlicedSprite bg;
    private bool _isSelect;
    public UILabel nameLabel;
    public GameObject managerTarget; //sender's methodSender
    private string _functionName;
    public int nRadioValue;
    private bool _isEnable = true;
    /// <summary>
    /// 标识此模式是否已经开启
    /// </summary>
    public bool IsEnable
    {
        get { return _isEnable; }
        set { _isEnable = value; }
    }
    /// <summary>
    /// flash mode
    /// </summary>
    private void FlashMode(bool flash)
    {
        if (flash)
        {
            if (null != bg)
            {
                Debug.Log("flash mode!!");
                bg.spriteName = "radio2_2";
            }
        }
        else
        {
            if (null != bg)
                bg.spriteName = "radio2_1";
        }
    }
    /// <summary>
    /// 将cell设为选中状态
    /// </summary>
    public void Select()
    {
        _isSelect = true;
        FlashMode(_isSelect);
    }
    /// <summary>
    /// 重置cell为未选中状态
    /// </summary>
    public void ResetMethod()
    {
        _isSelect = false;
        FlashMode(_isSelect);
    }

    void OnClick()
    {
        Debug.Log("Click");
        if (_isEnable)
        {
            _functionName = "SelectMode";
            Send(_functionName);
        }
        else
        {
            Debug.Log("this mode isn't opened");
        }
    }

    void Send(string functionName)
    {
        if (string.IsNullOrEmpty(functionName))
            return;
        // With no target set, the message goes to this cell's own GameObject.
        if (managerTarget == null) managerTarget = gameObject;
        // Passing this GameObject tells the receiver which cell was clicked.
        managerTarget.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public class TarotCard : MonoBehaviour
{
    public int Index;
    public TweenScale TweenScale;
    public TweenPosition TweenPosition;
    public UISprite Icon;
    public UILabel Label;
    public UISprite BG;
    
    /// <summary>
    /// Resting position captured in Awake, which DoDeal tweens the card back to.
    /// </summary>
    private Vector3 _initialPos;
    private GameObject _hightLight;
    
    // Use this for initialization
    void Awake()
    {
        _initialPos = transform.localPosition;
    }
	
    // Update is called once per frame
    void Update()
    {
	    
    }

    void OnClick()
    {
        Debug.Log("Card Click.");
        TavernView.Instance.OpenCard(Index);
    }
    
    public void DealCard()
    {
        // The card is hidden until DoDeal runs, Index * 0.1 seconds later, so cards appear in
        // order: Index 3 waits 0.3 seconds.
        gameObject.SetActiveRecursively(false);
        
        this.Invoke("DoDeal", Index * 0.1f);
    }
    
    public void SetRewardNum(uint num, int openRate)
    {
        Label.text = num.ToString();
        int iconIndex = 0;
        // The highlight is added when num / openRate is 500 or more. It starts inactive and is
        // shown by ShowCardFront.
        if (num / openRate >= 500)
        {
            _hightLight = NGUITools.AddChild(Icon.transform.parent.gameObject,
                ResourceMgr.Load("Prefabs/Effect/UI/taluopai_001") as GameObject);
            WelnoRio.SetLayerRecursively(_hightLight, gameObject.layer);
            _hightLight.transform.localPosition = new Vector3(0, -20, -10);
            _hightLight.SetActiveRecursively(false);
        }
        // The icon tier is (num / OpenRate) / 4, capped at 3. num 900 with rate 100 gives 9 / 4 =
        // 2, so the icon is callup_2; num 2000 gives 20 / 4 = 5, capped to callup_3.
        num = (uint)(num / TavernView.Instance.OpenRate);
        iconIndex = (int)(num / 4); 
        if (iconIndex > 3)
            iconIndex = 3;
        Icon.spriteName = "callup_" + iconIndex;
    }
        
    void DoDeal()
    {
        // The card returns to its back face before growing from 0.1 to full scale and sliding back
        // to its resting position.
        ShowCardBack();
        this.TweenScale.from.x = 0.1f;
        this.TweenScale.from.y = 0.1f;
        this.TweenScale.to.x = 1f;
        this.TweenScale.to.y = 1f;
        this.TweenScale.Reset();
        this.TweenScale.Play(true);
        this.TweenPosition.to = _initialPos;
        this.TweenPosition.Reset();
        this.TweenPosition.Play(true);
    }

    void ShowCardBack()
    {
        gameObject.SetActiveRecursively(true);
        BG.spriteName = "tavern_card_back";
        Icon.enabled = false;
        Label.enabled = false;
        GetComponent<BoxCollider>().enabled = true;
        // Destroying the highlight here means a new deal drops the previous round's effect.
        if (_hightLight)
        {
            GameObject.Destroy(_hightLight);
            _hightLight = null;
        }
    }

    void ShowCardFront()
    {
        gameObject.SetActiveRecursively(true);
        BG.spriteName = "tavern_card_front";
        Icon.enabled = true;
        Label.enabled = true;
        // The collider is off on the front face, so an opened card can't be clicked again.
        GetComponent<BoxCollider>().enabled = false;
        if (_hightLight)
        {
            _hightLight.SetActiveRecursively(true);
            UIMsgCenter.Notify(Localization.GetString("tavern_lucky"), false);
        }
    }

    public void OpenCard(float delay)
    {
        Invoke("DoOpen", delay);
        // The collider is disabled at once, so the card can't be clicked again during the delay.
        GetComponent<BoxCollider>().enabled = false;
    }
    
    void DoOpen()
    {
        // First half of the flip: x shrinks from 1 to 0 while y stays at 1.
        this.TweenScale.from.x = 1f;
        this.TweenScale.from.y = 1f;
        this.TweenScale.to.x = 0f;
        this.TweenScale.to.y = 1f;

        this.TweenScale.Reset();
        this.TweenScale.Play(true);
    }

    void OnTweenScaleOver()
    {
        // to.x below 0.5 means the first flip half has ended, so the front is shown and x grows
        // from 0 to 1. That second half, like the deal tween, ends with to.x at 1 and does nothing
        // here.
        if(this.TweenScale.to.x < 0.5f)
        {
            ShowCardFront();
            this.TweenScale.from.x = 0f;
            this.TweenScale.from.y = 1f;
            this.TweenScale.to.x = 1f;
            this.TweenScale.to.y = 1f;
            this.TweenScale.Reset();
            this.TweenScale.Play(true);
        }
    }

    void OnTweenPosOver()
    {
        // Tells the tavern which card has finished its deal slide.
        TavernView.Instance.OnCardDealOver(Index);
    }
}
