/*
 * Full scene character that holds two records: the server-sent role record (RoleBase) and the
 * database role template (RoleBaseParam). It builds the visible model from them. Initialize stores
 * the role record, generates the appearance model, sets up the HUD bar and registers wear and
 * tattoo containers with PackObjManager, and OnDestroy unregisters those containers. Attribute
 * getters index the role record's attribute array by protocol constant, while ChangeAttributes
 * writes updates into that array and raises change events. IsMaster decides which record supplies
 * the display name, so it must be set before either record is assigned.
 */
using UnityEngine;
using Assets.GameLogic.Data;
using System;
using Assets.GameLogic.GameModules.PackModule;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.MiracleModule;
using Assets.GameLogic.GameModules.Worldmap;
using CProto;

public class Player : MonoBehaviour
{
    #region Variables #######################################################

    /// <summary>
    /// Invoked from FireChangeEvent, which ChangeAttributes calls after each batch of attribute
    /// updates.
    /// </summary>
    public delegate void PlayerInfoChange(Player player);
    public event PlayerInfoChange PlayerInfoChangeEvent;

    public CharacterBarHUD CharacterBar;
    public PackObjContainer WearContainer;
    public PackObjContainer TattooContainer;

    // Data init by database.
    RoleBaseParam _baseInfo;

    // Data init by protocol.
    CProto.RoleBase _dynamicInfo;
    string _name;
    short _miracleWingId = 0;
	
    /// <summary>
    /// Rank number currently applied to the appearance path; 0 means the template path is used
    /// unchanged. SwitchAppearance compares against it to skip a rebuild for the same rank.
    /// </summary>
    public short _nAppearanceRank = 0;
	private string _strAppearance;
	
    #endregion #################################################################

    #region Master deal ########################################################

    public bool IsMaster { get; set; }
	
	public bool AppearanceOK { get; set; }

    /// <summary>
    /// Setting this decodes the name from the UTF-8 byte field only for the master; other players
    /// take their name from RoleBaseInfo instead.
    /// </summary>
    public RoleBase RoleDynamicInfo
    {
        get { return _dynamicInfo; }
        set
        {
            _dynamicInfo = value;
            if (IsMaster)
            {
				_name = System.Text.Encoding.UTF8.GetString(_dynamicInfo.m_szName);
            }
        }
    }

    /// <summary>
    /// The constant is narrowed to byte and used as an array index. An index at or past
    /// m_awRoleAttr_arraylen logs an error and yields 0, so a missing attribute reads as zero
    /// rather than throwing.
    /// </summary>
    public uint GetAttribute(CProto.CONSTANT attrName)
    {
        if ((byte)attrName >= _dynamicInfo.m_awRoleAttr_arraylen || (byte)attrName < 0)
        {
            Debug.LogError("Tye to get an attribute that's not existed.");
            return 0;
        }
        return _dynamicInfo.m_awRoleAttr[((byte)attrName)];
    }

    public void SetAttribute(byte attrName, uint value)
    {
        if (attrName >= _dynamicInfo.m_awRoleAttr_arraylen || attrName < 0)
        {
            Debug.LogError("Tye to get an attribute that's not existed.");
        }
        else
        {
            _dynamicInfo.m_awRoleAttr[attrName] = value;
        }
    }

    public uint GetRoleID()
    {
        return _dynamicInfo.m_dwRoleID;
    }

    public uint GetRoleDBID()
    {
        return _dynamicInfo.m_dwRoleDBID;
    }
    #endregion #################################################################

    #region Character deal ######################################################

    public enum PlayerType
    {
        Invalide = 0,
        Player = 1,
        GreenBuddy = 2,
        BlueBuddy = 3,
        PurpleBuddy = 4,
        GoldedBuddy = 5,
    }

    /// <summary>
    /// Casts the template's roleType straight to PlayerType: roleType 1 is Player and 2 to 5 are
    /// buddy grades. With no template yet, the result is Invalide.
    /// </summary>
    public PlayerType Type()
    {
        if (_baseInfo != null)
        {
            return ((PlayerType)_baseInfo.roleType);
        }
        return PlayerType.Invalide;
    }

    /// <summary>
    /// Stops navigation and sends OnRemoveFromScene, which needs no receiver, so components on the
    /// object can react. It then hands the object to SceneManager as an interchange object and
    /// hides the HUD bar.
    /// </summary>
    public void RemoveFromScene()
    {
        NavMotionControler motion = gameObject.GetComponent<NavMotionControler>();
        if (motion)
        {
            motion.Stop();
        }
		
        gameObject.SendMessage("OnRemoveFromScene", SendMessageOptions.DontRequireReceiver);
		
		Assets.Core.SceneManager.Instance.AddInterchangeObject(this.gameObject);
        CharacterBar.ShowBar(false);
    }

    /// <summary>
    /// The NavMeshAgent is off while the object is re-parented, activated and placed. It is turned
    /// back on only when InMainCity reports true; otherwise it stays off.
    /// </summary>
    public void MoveBackToScene(Transform parent, Vector3 pos)
    {
        transform.parent = parent;
		bool isOutScene = Module<WorldmapModule>.Instance.InMainCity();

		NavMeshAgent nav = gameObject.GetComponent<NavMeshAgent>();
		if(nav != null)
		{
			nav.enabled = false;
		}
        
		gameObject.SetActiveRecursively(true);
		transform.localPosition = pos;
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
		if(parent!=null)
		{
        	WelnoRio.SetLayer(gameObject, parent.gameObject.layer);
		}
		
		if(isOutScene && nav != null)
		{
			nav.enabled = true;
		}
        
        CharacterBar.ShowBar(true);
        CharacterBar.ResetCamera();
    }

    public void ShowPlayer(bool show)
    {
        gameObject.SetActiveRecursively(show);
        CharacterBar.ShowBar(show);
    }

    #endregion #################################################################

    #region Attributes deal ####################################################

    public RoleBaseParam RoleBaseInfo
    {
        get { return _baseInfo; }
        set
        {
            _baseInfo = value;
            if (!IsMaster)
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
    /// Rebuilds the model for a new rank and returns at once if the rank is unchanged. The parent's
    /// layer is read before the rebuild and reapplied afterwards so the new children share it,
    /// which requires a parent transform. The HUD target and the motion animations are reset
    /// because the model under them was replaced.
    /// </summary>
    public void SwitchAppearance(short nChangeAppearance)
    {
        if (_nAppearanceRank == nChangeAppearance)
        {
            return;
        }
        int oldLayer = transform.parent.gameObject.layer;
        SetAppearance(RoleDynamicInfo.m_bBaseId, nChangeAppearance);
		CharacterBar = GetComponent<CharacterBarHUD>();
        CharacterBar.ResetTarget();
        NavMotionControler anim = GetComponent<NavMotionControler>();
        if (anim != null)
        {
            anim.ResetAnimation();
        }

        NavMotionControler nma = GetComponent<NavMotionControler>();
        if (nma != null)
        {
            nma.ResetAnimation();
        }
        WelnoRio.SetLayer(gameObject, oldLayer);
    }

    /// <summary>
    /// Reruns the whole Initialize with the stored role record and rank when the last model
    /// generation failed. It does nothing once AppearanceOK is true.
    /// </summary>
    public void ResetAppearanceAfterLoading()
    {
        if (!AppearanceOK)
        {
            Initialize(RoleDynamicInfo, _nAppearanceRank);
        }
    }

    /// <summary>
    /// Looks up the template by base id, which also sets the name for non-masters, and takes its
    /// appearance path. For a positive rank it swaps the path's last character for the rank number:
    /// a path ending in 1 with rank 3 ends in 3, and with rank 12 the final character becomes 12.
    /// The outcome is stored in AppearanceOK and returned.
    /// </summary>
    bool SetAppearance(uint roleBaseID, short nChangeAppearance)
    {
        RoleBaseInfo = Module<CharacterManager>.Instance.GetPlayerData((short)roleBaseID);
		_strAppearance = RoleBaseInfo.appearance;
		
		//根据等级判断是否切换军衔的模型
        if (nChangeAppearance > 0)
        {
			// Needs a non-empty template path whenever the rank is positive, since Substring takes
			// one character off the end.
			_strAppearance = strAppearance.Substring(0,strAppearance.Length-1);
			_strAppearance += nChangeAppearance.ToString();
            _nAppearanceRank = nChangeAppearance;
        }
        AppearanceOK = Module<CharacterManager>.Instance.GenerateCharacterChildren(transform, strAppearance, MiracleWingId, false);
		
		if (AppearanceOK)
		{
			Transform t1 = transform.Find("Appearance");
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
		}
		
		return AppearanceOK;
    }
	
	/// <summary>
	/// The role record is assigned first because SetAppearance reads its base id. If the model
	/// build fails, it returns false before the HUD and containers are touched, leaving
	/// AppearanceOK false so ResetAppearanceAfterLoading can retry.
	/// </summary>
	public bool Initialize(RoleBase roleBase, int nChangeAppearance)
	{
		RoleDynamicInfo = roleBase;
        
        bool hasAppearanceOk = SetAppearance(RoleDynamicInfo.m_bBaseId, (short)nChangeAppearance);
		
		if (!hasAppearanceOk)
        {
            return false;
        }
		
        #region HUD

        CharacterBar = GetComponent<CharacterBarHUD>();
		
		CharacterBar.Initalize();
		
        CharacterBar.ShowHP(false);
        CharacterBar.ShowMP(false);
        CharacterBar.ShowPvpBar(false);
		
		CharacterBarManager cbm = CharacterBar.CharacterBar.GetComponent<CharacterBarManager>();
		cbm.masterData = _dynamicInfo;
		UpdateBar();
		
        #endregion

        // Containers from an earlier Initialize are unregistered before new ones are fetched for
        // this role id, so a repeated call does not leave the old ones registered. The wear
        // container is type 2, reset to 6 slots.
        if (WearContainer != null)
        {
            Module<PackObjManager>.Instance.RemoveContainer(WearContainer);
        }
        WearContainer = Module<PackObjManager>.Instance.GetContainer(2, (uint)roleBase.m_dwRoleID, true);
        WearContainer.Reset(6);
        if (TattooContainer != null)
        {
            Module<PackObjManager>.Instance.RemoveContainer(TattooContainer);
        }
        TattooContainer = Module<PackObjManager>.Instance.GetContainer(3, (uint)roleBase.m_dwRoleID, true);
        // The tattoo container is sized to the master's tattoo capacity, or 0 when there is no
        // master player.
        Player master = Module<CharacterManager>.Instance.MasterPlayer();
        int pageCount = master != null ? master.TattooContainer.Capacity : 0;
        TattooContainer.Reset(pageCount);

        return true;
	}

    /// <summary>
    /// For the master, a stored id of 0 falls back to MiracleMgr's WingId, or 0 if that manager is
    /// absent; for example, stored 0 with WingId 5 gives 5. Other players return the stored value.
    /// </summary>
    public short MiracleWingId
    {
        get
        {
            if (this.IsMaster)
            {
                int wingid = this._miracleWingId;
                if (wingid == 0)
                {
                    var miracleMgr = Module<MiracleMgr>.Instance;
                    wingid = miracleMgr != null ? miracleMgr.WingId : 0;
                }
                return (short)wingid;
            }
            return this._miracleWingId;
        }
        set
        {
            this._miracleWingId = value;
        }
    }

    /// <summary>
    /// Checks PackObjManager before unregistering, since it may already be gone when this object is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
        if (WearContainer != null)
        {
            if (Module<PackObjManager>.Instance != null)
            {
                Module<PackObjManager>.Instance.RemoveContainer(WearContainer);
            }
            WearContainer = null;
        }
        if (TattooContainer != null)
        {
            if (Module<PackObjManager>.Instance != null)
            {
                Module<PackObjManager>.Instance.RemoveContainer(TattooContainer);
            }
            TattooContainer = null;
        }
    }

    /// <summary>
    /// Applies the first count entries by property type and value, then raises the change event
    /// once for the whole batch. count must not exceed the array length.
    /// </summary>
    public void ChangeAttributes(CProto.PROPERTY[] attributes, int count)
    {
        for (int i = 0; i < count; i++)
        {
            PROPERTY attr = attributes[i];
            SetAttribute(attr.m_bPropType, attr.m_dwPropValue);
        }
        FireChangeEvent();
    }

    #region Unite usage following.

    /// <summary>
    /// Local subscribers are notified first, then CharacterManager's own change event.
    /// </summary>
    public void FireChangeEvent()
    {
        if (PlayerInfoChangeEvent != null)
            PlayerInfoChangeEvent(this);
        Module<CharacterManager>.Instance.FireChangeEvent(this);
    }

    /// <summary>
    /// Only the name is pushed to the bar here.
    /// </summary>
    public void UpdateBar()
    {
        if (CharacterBar == null) return;
        CharacterBar.Name = Name;
    }

    public uint HP()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_HP);
    }

    public uint MaxHP()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_HPMAX);
    }

    #endregion #####################################################
    #region Attibutes

    public uint Strength()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_STRENGTH);
    }

    public uint Intelligence()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_INTELLIGENCE);
    }

    public uint SkillValue()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_SKILL);
    }

    public uint StrengthAdd()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_STRENGTH_ADDV);
    }

    public uint IntelligenceAdd()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_INTELLIGENCE_ADDV);
    }

    public uint SkillValueAdd()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_SKILL_ADDV);
    }

    public uint StrengthMax()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_STRENGTH_MAX);
    }

    public uint IntelligenceMax()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_INTELLIGENCE_MAX);
    }

    public uint SkillValueMax()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_SKILL_MAX);
    }

    public uint StrengthBase()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_BASE_STRENGTH);
    }

    public uint IntelligenceBase()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_BASE_INTELLIGENCE);
    }

    public uint SkillValueBase()
    {
        return GetAttribute(CProto.CONSTANT.LIFEATT_BASE_SKILL);
    }
    #endregion Attibutes

    /// <summary>
    /// Builds a multi-line tooltip with NGUI colour tags: the name in the quality colour for
    /// roleType minus 1, the localised occupation, six attack and defence values and the skill
    /// name. Occupation is one-based, so ocupation 1 reads OcupationName[0]. An unknown skill id
    /// gives an empty skill name.
    /// </summary>
    public string GetPlayerTips()
    {
        SkillData skill = Module<SkillDataManager>.Instance.GetSkillData((short)RoleBaseInfo.skillID);

        string info = "[" + NGUITools.EncodeColor(GameDefines.QualityTextColor(RoleBaseInfo.roleType - 1)) + "]" + Name
                + "\n[00A0E9]" + Localization.GetString(GameDefines.OcupationName[RoleBaseInfo.ocupation - 1])
                + "\n\n[FFFFFF]" + Localization.GetString("role_physicAttack") + "  [FFFF00]" + GetAttribute(CProto.CONSTANT.LIFEATT_PHYATT)
                + "\n[FFFFFF]" + Localization.GetString("role_physicDef") + "  [FFFF00]" + GetAttribute(CProto.CONSTANT.LIFEATT_PHYDEF)
                + "\n[FFFFFF]" + Localization.GetString("role_magicAttack") + "  [FFFF00]" + GetAttribute(CProto.CONSTANT.LIFEATT_MAGICATT)
                + "\n[FFFFFF]" + Localization.GetString("role_magicDef") + "  [FFFF00]" + GetAttribute(CProto.CONSTANT.LIFEATT_MAGICDEF)
                + "\n[FFFFFF]" + Localization.GetString("role_skillAttack") + "  [FFFF00]" + GetAttribute(CProto.CONSTANT.LIFEATT_SKILLATT)
                + "\n[FFFFFF]" + Localization.GetString("role_skillDef") + "  [FFFF00]" + GetAttribute(CProto.CONSTANT.LIFEATT_SKILLDEF)
                + "\n[FFFFFF]" + Localization.GetString("role_skill") + "  [FFFF00]" + (skill != null ? skill.name : string.Empty);

        return info;
    }

    #endregion #################################################################
	
	/// <summary>
	/// Appearance path last composed by SetAppearance, including any rank suffix.
	/// </summary>
	public string strAppearance
	{
		get{return _strAppearance;}
	}
}
