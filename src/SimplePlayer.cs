/*
 * Lighter scene character built from a SimpleRoleBase. It has a model, a name bar and locally held
 * HP and MP, but no attribute array. Initialize looks up the template, adds any army-rank suffix
 * to the appearance path, generates the model and configures the HUD bar. UpdateBar then pushes
 * HP, MP and name to the bar. SendAwayPlayer hides the character by moving it far off and
 * disabling its mesh rather than deactivating it.
 */
using UnityEngine;
using Assets.GameLogic.Data;
using System;
using Assets.GameLogic.GameModules.PackModule;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.MiracleModule;
using CProto;

public class SimplePlayer : MonoBehaviour
{
    #region Variables #######################################################

    // Data init by database.
    RoleBaseParam _baseInfo;

    // Data init by protocol.
    SimpleRoleBase _dynamicInfo;
    CharacterBarHUD _barControl;
    string _name;
    SkinnedMeshRenderer _mesh;
	bool _isLoadAppearance;
    string _resPath;

    int _HP;
    int _MaxHP;
    int _MaxMP;
    int _MP;
    #endregion #################################################################

    
    NavMotionControler _motionControler;

    Vector3 _lastPos;

    
    public CharacterBarHUD BarControl
    {
        get { return _barControl; }
    }
    /// <summary>
    /// These HP and MP values are only stored; UpdateBar must be called to show changes on the bar.
    /// </summary>
    public int HP
    {
        get { return _HP; }
        set { _HP = value; }
    }

    public int MaxHP
    {
        get { return _MaxHP; }
        set { _MaxHP = value; }
    }

    public int MaxMP
    {
        get { return _MaxMP; }
        set { _MaxMP = value; }
    }

    public int MP
    {
        get { return _MP; }
        set { _MP = value; }
    }

    /// <summary>
    /// Non-buddies take their name from the UTF-8 name bytes; buddies get it from the template.
    /// </summary>
    public SimpleRoleBase RoleDynamicInfo
    {
        get { return _dynamicInfo; }
        set
        {
            _dynamicInfo = value;
            if (!IsBuddy())
            {
				_name = System.Text.Encoding.UTF8.GetString(_dynamicInfo.m_szName);
            }
        }
    }

    public RoleBaseParam RoleBaseInfo
    {
        get { return _baseInfo; }
        set
        {
            _baseInfo = value;
            if (IsBuddy())
            {
                _name = _baseInfo.roleName;
            }
        }
    }

    public string Name
    {
        get
        {
            return _name;
        }
        set { _name = value; }
    }

    /// <summary>
    /// The template is assigned before the role record so IsBuddy already knows the type when the
    /// name source is chosen.
    /// </summary>
    public void Initialize(SimpleRoleBase roleBase, bool invisible = false, bool isStatue = false)
    {
        _motionControler = this.GetComponent<NavMotionControler>();

        RoleBaseInfo = Module<CharacterManager>.Instance.GetPlayerData((short)roleBase.m_dwBaseID);

        RoleDynamicInfo = roleBase;
		string appearance = RoleBaseInfo.appearance;
        short appearanceRank = 0;
        _isLoadAppearance = true;
		
		//根据等级判断是否切换军衔的模型
        if (roleBase.m_cArmyRank > 0)
        {
			// A positive army rank swaps the path's last character for the rank data's
			// malefsPrefab number, so prefab 4 turns a path ending in 1 into one ending in 4.
			// Missing rank data or a value of 0 keeps the template path.
			ArmyRankData data = ArmyRankDataManager.Instance.GetData((short)roleBase.m_cArmyRank);
            if (data != null)
                appearanceRank = data.malefsPrefab;

            if (appearanceRank > 0)
            {
                appearance = appearance.Substring(0, appearance.Length - 1);
                appearance += appearanceRank.ToString();
            }
        }

        // _resPath keeps the real path even when the invisible placeholder is loaded in its place,
        // and _isLoadAppearance then records that the real model was not loaded.
        _resPath = appearance;
		if(invisible)
		{
			appearance = "Prefabs/Players/invisible";
			_isLoadAppearance = false;
		}
        Module<CharacterManager>.Instance.GenerateCharacterChildren(this.transform, appearance, roleBase.m_bMiracleWingID, isStatue);
        #region HUD

        _barControl = GetComponent<CharacterBarHUD>();
        _barControl.Initalize();
        _barControl.ShowHP(false);
        _barControl.ShowMP(false);
        _barControl.ShowPvpBar(false);
        _barControl.NameColor = GameDefines.QualityTextColor(RoleBaseInfo.roleType - 1);
		CharacterBarManager cbm = _barControl.CharacterBar.GetComponent<CharacterBarManager>();
		if(cbm != null)
		{
			cbm.BaseData = roleBase;
		}
		UpdateBar();
        #endregion

        Transform t1 = this.transform.Find("Appearance");
        if (null != t1)
        {
            GameObject go = t1.gameObject;
            AnimationEventHandler hand = go.GetComponent<AnimationEventHandler>();
            if (null != hand)
            {
                hand.initMeleeWeapon(false);
				hand.dispose();
            }
        }
        // Only the first SkinnedMeshRenderer found under the object is kept, and SendAwayPlayer
        // toggles only that one.
        _mesh = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
    }

    public void UpdateBar()
    {
        if (_barControl == null) return;
        _barControl.MaxHP = _MaxHP;
        _barControl.MaxMP = _MaxMP;
        _barControl.Name = Name;
        _barControl.CurHP = _HP;
        _barControl.CurMP = _MP;
    }

    public Player.PlayerType Type()
    {
        if (_baseInfo != null)
        {
            return ((Player.PlayerType)_baseInfo.roleType);
        }
        return Player.PlayerType.Invalide;
    }

    /// <summary>
    /// Any type other than Player counts as a buddy, including Invalide before a template is set.
    /// </summary>
    private bool IsBuddy()
    {
        return Type() != Player.PlayerType.Player;
    }

    public void ShowPlayer(bool show)
    {
        gameObject.SetActiveRecursively(show);
        _barControl.ShowBar(show);
    }

    // Isolates the player by moving it far out of view.
    public void SendAwayPlayer(bool visiable)
    {
        if (visiable)
        {
            gameObject.transform.position = _lastPos;
            _motionControler.EnableMove(true);
            if (_mesh)
                _mesh.enabled = true;
        }
        else
        {
            _lastPos = gameObject.transform.position;
            _motionControler.EnableMove(false);
            gameObject.transform.position = Vector3.one * 100000000.0f;
            if (_mesh)
                _mesh.enabled = false;
        }
    }

    public void showValueBar(bool show)
    {
        _barControl.ShowHP(show);
        _barControl.ShowMP(show);
    }

    /// <summary>
    /// Unlike showValueBar, this also toggles the whole bar.
    /// </summary>
    public void showAllBar(bool show)
    {
        _barControl.ShowHP(show);
        _barControl.ShowMP(show);
        _barControl.ShowBar(show);
    }
}
