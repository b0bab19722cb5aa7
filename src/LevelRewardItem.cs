/*
 * Controls one reward chest slot. Init shows the closed chest and makes it clickable, and Open
 * shows a sprite and gold amount and turns clicking off. A click starts a half-second real-time
 * delay with a particle effect. After the delay, Update sends FunctionName to Target with this
 * object and removes the effect.
 */
using System;
using UnityEngine;

public class LevelRewardItem : MonoBehaviour {

    public GameObject Target;
    public string FunctionName;

    public UILabel AmountLabel;
    public UISlicedSprite Frame;
    public UISprite LevelSprite;
    public UISprite TopStage;
    public UISprite IcnMoney;
    public GameObject Selection;
    public UISprite Benefit;

    public BoxCollider Collider;
    /// <summary>
    /// Effect instance created on click and destroyed when the delayed message is sent.
    /// </summary>
    private GameObject _effect;
    private Boolean _clicked;
    /// <summary>
    /// Deadline compared against Time.realtimeSinceStartup, so the delay still ends while timeScale
    /// is zero.
    /// </summary>
    private float _coldTime;
    public uint GoldAmount { get; set; }

    public void Init() {
        this.AmountLabel.enabled = false;
        this.Frame.enabled = false;
        this.LevelSprite.enabled = false;
        this.IcnMoney.enabled = false;
        this.TopStage.enabled = false;
        NGUITools.SetActive(this.Selection, false);

        this.Benefit.enabled = true;
        this.Collider.enabled = true;
    }

    public void Open(String spriteName, uint goldAmount, Boolean selected) {
        this.AmountLabel.enabled = true;
        this.Frame.enabled = true;
        this.LevelSprite.enabled = true;
        this.IcnMoney.enabled = true;
        this.TopStage.enabled = true;

        this.GoldAmount = goldAmount;
        this.LevelSprite.spriteName = spriteName;
        this.AmountLabel.text = GoldAmount.ToString();

        this.Benefit.enabled = false;
        // With the collider off, an opened chest ignores clicks until Init runs again.
        this.Collider.enabled = false;
        NGUITools.SetActive(this.Selection, selected);
    }

    public void SelectItem(Boolean select) {
        NGUITools.SetActive(this.Selection, select);
    }


    void OnClick() {
        // Clicks during the delay are ignored, so one click produces one message.
        if (!_clicked) {
            _coldTime = Time.realtimeSinceStartup + 0.5f;
            AttachEffect();
            _clicked = true;
        }
    }

    void AttachEffect() {
        GameObject effect =
        Instantiate(ResourceMgr.Load("Prefabs/Effect/hit/UIblingEffect") as GameObject)
        as GameObject;
        if (effect != null) {
            Transform trans = effect.transform;
            trans.parent = this.gameObject.transform;
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;
            trans.rotation = Quaternion.identity;
            // Puts the effect on this item's layer so it is drawn by the camera that renders the
            // item.
            Assets.Core.Helper.WelnoRio.SetLayer(effect, this.gameObject.layer);

            // 处理特效大小
            ParticleSystem[] particles = effect.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < particles.Length; i++) {
                particles[i].startSize *= 0.5f;
            }
        }
        this._effect = effect;
    }

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        if (_clicked) {
            float time = Time.realtimeSinceStartup;
            if (time > _coldTime) {
                // DontRequireReceiver means a missing handler raises no error. Resetting _clicked
                // afterwards lets the chest be clicked again while its collider is enabled.
                Target.SendMessage(FunctionName, gameObject, UnityEngine.SendMessageOptions.DontRequireReceiver);
                if (_effect != null) {
                    UnityEngine.Object.Destroy(_effect);
                    _effect = null;
                }
                _clicked = false;
            }
        }
    }
}
