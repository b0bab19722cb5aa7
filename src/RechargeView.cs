/*
 * Recharge screen. When its UI block opens, it shows or hides the slogan and QQ objects, fills the
 * shop list from VIPManager's products and sets the description label. The steps in OnUIToggle
 * must keep their order: OpenActivity reads Slogan.active, which InitialPanel has just set.
 * Instance points to the most recently awakened view.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.Core;
using System.Collections.Generic;

public class RechargeView : MonoBehaviour
{
	public static RechargeView Instance;
	
    public RechargeShopList List;

	public UILabel desLabel;

    public GameObject BoxUI;
    public GameObject Slogan;
    public GameObject QQObjt;

    void Awake()
    {
        Instance = this;
        EnableCollider(false);
        Slogan.SetActiveRecursively(false);
    }

	// Use this for initialization
	void Start ()
	{
	
	}

	public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            InitialPanel();
            RefreshList();
			OpenActivity();
            EnableCollider(false);            
        }
        else
        {

        }
	}

    void InitialPanel()
    {
        Slogan.SetActiveRecursively(false);
        // The slogan is shown only at VIP level 0; it is hidden first so that any other level
        // leaves it off.
        if (Module<VIPManager>.Instance.CurrentVipLevel == 0)
        {
            Slogan.SetActiveRecursively(true);
        }
        QQObjt.SetActiveRecursively(true);
        // QQObjt is hidden when OpenFunction entry 5 is 0; any other value leaves it shown.
        if (Module<GameSettingModule>.Instance.OpenFunction[5] == 0)
        {
            QQObjt.SetActiveRecursively(false);
        }
    }

    void RefreshList()
    {
        List<RechargeShopProduct> products = new List<RechargeShopProduct>();

        products = Module<VIPManager>.Instance.ProductList;

        List.InitialList(products);
    }
	
	public void EnableCollider(bool isEnable)
	{
        BoxUI.SetActiveRecursively(false);
	}

    void OpenActivity()
	{
        // While the slogan is up (VIP level 0) the description is cleared. Otherwise the label
        // changes only when DesStr is non-empty, and keeps its earlier text when it is empty.
        if (Slogan.active)
        {
            desLabel.text = string.Empty;
        }
        else 
        {
            string des = Module<VIPManager>.Instance.DesStr;
            if (!string.IsNullOrEmpty(des))
            {
                desLabel.text = des;
            }
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    /// <summary>
    /// Reports the Opened state of the UIBlock on the same object.
    /// </summary>
    public bool Opened()
    {
		UIBlock uiBlock = GetComponent<UIBlock>();
		return uiBlock.Opened;
    }
}
