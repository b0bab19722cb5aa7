/*
 * Shows one character's data in a panel: the name tinted by role type, occupation text with an
 * optional VIP prefix, strength, intelligence, skill value, skill name, HP against max HP, a 3D
 * model drawn by a dedicated camera into a RenderTexture, and the worn equipment cells. Initialize
 * binds a Player, builds the render texture when none exists, and refreshes everything. It creates
 * the handler delegates but does not subscribe them, so RegisterEventHandler must follow it, and
 * UnRegisterEventHandler must run before the player changes. Once registered, player info changes
 * refresh the panel and any open CharactorDetail or PracticeUI block, and wear container changes
 * refresh the equipment cells. DestroyAppearance releases the texture and clears the player and
 * both delegates.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.BuddyModule;

/// <summary>
/// 角色面板,管理角色属性的显示,大部分信息为复用
/// </summary>
public class CharactorPanel : MonoBehaviour {
    public UILabel    Name                        = null;
    public UILabel    OcupationName               = null;
    public UILabel    Strength                    = null;
    public UILabel    Intelligence                = null;
    public UILabel    SkillValue                  = null;
    public UILabel    SkillName                   = null;
    public UILabel    HP                          = null;
    public UILabel    MaxHP                       = null;
    public CellTable  EquipTable                  = null;
    public UISprite   InFormation                 = null;
    public UITexture  AppearanceUI                = null;
    public GameObject AppearanceRoot              = null;
    public Camera     AppearanceCamera            = null;

    public Player     Player                      { get; set; }
    public int        Index                       { get { return _index; } }

    private Color                                         _maxHpColor;
    private Color                                         _hpColor;
    private int                                           _index      = 0;
    private GameObject                                    _appearance = null;
    private RenderTexture                                 _appearanceTexture = null;
    /// <summary>
    /// Kept in a field so that RegisterEventHandler and UnRegisterEventHandler add and remove the
    /// same handler; DestroyAppearance sets both delegates to null.
    /// </summary>
    private Player.PlayerInfoChange                       _infoChangeEvent = null;    
    private PackObjContainer.ContainerChangeEventHandler _equipChangeEvent = null;

    /// <summary>
    /// Forwarded to every WearEquipCell.Reset in RefreshEquip.
    /// </summary>
    private bool _isMasterPanel = true;

    void Awake() {
        _maxHpColor = MaxHP.color;
        _hpColor    = HP.color;
    }

    public void Initialize(int index,Player player,bool inFormation,bool isMasterPanel = true) {

        // A null player is logged and ignored, and the previously bound player, texture and
        // delegates stay as they were.
        if (player == null) {
            Debug.LogError("Error player initialized to character panel.");
            return;
        }

        _isMasterPanel = isMasterPanel;
        _index         = index;
        // For a new player, DestroyAppearance runs first; it also releases the texture, so the
        // block below builds a fresh one. It replaces the delegates without unsubscribing them, so
        // handlers registered for the old player must be removed with UnRegisterEventHandler
        // before this call.
        if(player != this.Player) {
            DestroyAppearance();
            this.Player        = player;
            _infoChangeEvent   = new Player.PlayerInfoChange(OnPlayerInfoChange);
            _equipChangeEvent  = new PackObjContainer.ContainerChangeEventHandler(RefreshEquip);
        }

        // Runs on the first call and after every DestroyAppearance. The texture is 340x560 with a
        // 32-bit depth buffer, and the panel index goes into its name.
        if(!_appearanceTexture) {
            _appearanceTexture        = new RenderTexture(340,560,32);
            _appearanceTexture.name   = "appTexure"+_index;
            _appearanceTexture.Create();            
            AppearanceCamera.targetTexture = _appearanceTexture;
            AppearanceUI.mainTexture  = _appearanceTexture;
            AppearanceCamera.gameObject.active = false;
            AppearanceCamera.gameObject.active = true;
        }

        // The sprite and its UITipObject are switched together, so the tip works only while the
        // marker is visible.
        InFormation.enabled = inFormation;
        InFormation.GetComponent<UITipObject>().enabled = inFormation;

        // true makes RefreshPanel throw away any model copy and clone a new one for the current
        // player.
        RefreshPanel(true);
        RefreshEquip();
    }

    /// <summary>
    /// This does not remove the delegates from the player's events and does not destroy the model
    /// copy under AppearanceRoot; that copy stays until the next RefreshPanel(true).
    /// </summary>
    public void DestroyAppearance() {  
        AppearanceCamera.targetTexture = null;
        AppearanceUI.material          = null;
        if(_appearanceTexture) {
            _appearanceTexture.Release();
            _appearanceTexture = null;
        }
        this.Player        = null;
        _equipChangeEvent  = null;
        _infoChangeEvent   = null;
    }

    public void RegisterEventHandler() {

        // Unity's implicit bool conversion is false both for null and for a destroyed Player
        // object.
        if(Player) {
            Player.PlayerInfoChangeEvent += _infoChangeEvent;
            Player.WearContainer.ContainerChangeEvent += _equipChangeEvent;
        }

    }
    public void UnRegisterEventHandler() {

        if(Player) {
            Player.PlayerInfoChangeEvent  -= _infoChangeEvent;
            Player.WearContainer.ContainerChangeEvent -= _equipChangeEvent;
        }
    }



    /// <summary>
    /// Removes the handlers from the player and releases the GPU memory of the render texture when
    /// the panel is destroyed.
    /// </summary>
    void OnDestroy() {
        UnRegisterEventHandler();
        if(_appearanceTexture) {
            _appearanceTexture.Release();
        }
    }


    /// <summary>
    /// 刷新界面
    /// </summary>
    private void RefreshPanel(bool resetAppearance) {
        // roleType is 1-based, so roleType 1 picks the first quality color; NGUI reads the
        // bracketed hex code as a color tag.
        Name.text                       = "[" + NGUITools.EncodeColor(GameDefines.QualityTextColor(Player.RoleBaseInfo.roleType - 1)) + "]" + Player.Name;
        uint vipLevel                   = Player.GetAttribute(CProto.CONSTANT.LIFEATT_VIP);
        string ocupationText            = null;
        // Only roleType 1 with a VIP level above 0 gets a prefix. For example, with vipLevel 3 and
        // a master player at VIP 2 the text is "VIP3." plus the occupation; if the master player
        // is at VIP 0 it becomes "VIP." plus the occupation, without the number.
        if(Player.RoleBaseInfo.roleType == 1 && vipLevel > 0) {
            int masterVipLevel          = (int)Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_VIP);
            if(masterVipLevel > 0) {
                ocupationText           = "VIP" + vipLevel + "." + Localization.GetString(GameDefines.OcupationName[Player.RoleBaseInfo.ocupation-1]);
            }
            else {
                ocupationText           = "VIP." + Localization.GetString(GameDefines.OcupationName[Player.RoleBaseInfo.ocupation-1]);
            }
        }
        else {
            ocupationText               = Localization.GetString(GameDefines.OcupationName[Player.RoleBaseInfo.ocupation-1]);
        }
        OcupationName.text              = ocupationText;
        Strength.text                   = Player.Strength().ToString();
        Intelligence.text               = Player.Intelligence().ToString();
        SkillValue.text                 = Player.SkillValue().ToString();

        SkillData skillData = Module<SkillDataManager>.Instance.GetSkillData((short)Player.RoleBaseInfo.skillID);
        // If no skill data is found, the skill label keeps whatever text it showed before.
        if(skillData != null) {            
            SkillName.text              = skillData.name+ ":" + skillData.uidescription;
        }

        uint hp                         = Player.HP();
        uint maxhp                      = Player.MaxHP();
        HP.text                         = hp.ToString();
        // The full-HP color is used only when hp equals maxhp exactly; for example, 80 of 100 uses
        // the other color.
        HP.color                        = hp == maxhp ? _maxHpColor : _hpColor;
        MaxHP.text                      = maxhp.ToString();
        // DestroyImmediate is needed because the loop stops only when the child count drops;
        // Destroy is deferred, so the count would never change and the loop would not end.
        if(resetAppearance) {
            while(AppearanceRoot.transform.GetChildCount() > 0) {
                GameObject delObj = AppearanceRoot.transform.GetChild(0).gameObject;
                GameObject.DestroyImmediate(delObj);
            }
        }

        // A model copy is built only when the root is empty, so a refresh with resetAppearance
        // false keeps the existing one.
        if(AppearanceRoot.transform.GetChildCount() == 0) {
            // The player's child named "Appearance" is cloned under AppearanceRoot and put on
            // AppearanceRoot's layer.
            GameObject template   = Player.gameObject.transform.FindChild("Appearance").gameObject;
            GameObject appearance = NGUITools.AddChild(AppearanceRoot,template);
            appearance.SetActive(true);
            Assets.Core.Helper.WelnoRio.SetLayer(appearance,AppearanceRoot.layer);
            Assets.Core.Helper.WelnoRio.UnlitMaterial(appearance);
            if(appearance != null && appearance.animation != null) {
                appearance.animation["stand"].wrapMode = WrapMode.Loop;
                appearance.animation.Play("stand");
            }
            Vector3 appearanceLocalPosition = AppearanceRoot.transform.localPosition;
            // offsetY is in tenths of a unit: with offsetY 5, the root moves to y = -1 + 0.5 =
            // -0.5.
            float positionY = (-1.0f + Player.RoleBaseInfo.offsetY / 10.0f);
            appearanceLocalPosition.y = positionY;
            AppearanceRoot.transform.localPosition   = appearanceLocalPosition;
            // The default size is 0.6. A value above 50 is read as hundredths, so 120 gives 1.2; a
            // value of 50 or less keeps 0.6.
            AppearanceCamera.orthographicSize        = 0.6f;
            if(Player.RoleBaseInfo.orthographicSize>50) {
                AppearanceCamera.orthographicSize    = Player.RoleBaseInfo.orthographicSize/100.0f;
            }
        }
    }

    /// <summary>
    /// 刷新装备信息
    /// </summary>
    public void RefreshEquip() {
        // Stays 0 when no player is bound.
        int ocupation  = 0;
        if(Player) {
            ocupation = Player.RoleBaseInfo.ocupation;
        }

        // Cell i is paired with wear container slot i, and its Index is set before Reset so the
        // cell knows its slot.
        for(int i = 0;i < EquipTable.CellCount;i++) {
            WearEquipCell   cell   = EquipTable.GetCell(i) as WearEquipCell;
            PackObject      obj    = Player.WearContainer.GetObject(i);
            cell.Index             = i;
            cell.Reset(obj,ocupation,_isMasterPanel);
        }
    }

    /// <summary>
    /// Turns the flashing highlight on the equipment cell at index on or off.
    /// </summary>
    public void FlashEquipCell(int index,bool flash) {
        WearEquipCell cell = EquipTable.GetCell(index) as WearEquipCell;
        cell.FlashCell(flash);

        TeachingManager manager = Module<TeachingManager>.Instance;
    }

    /// <summary>
    /// 角色信息改变的事件
    /// </summary>
    public void OnPlayerInfoChange(Player player) {
        // A mismatch is only logged; the refresh below still uses the bound Player.
        if(player != Player) {
            Debug.LogError("Recept error player info change event.");
        }

        // false keeps the model, and the detail and practice blocks refresh only if they already
        // show this panel's player.
        RefreshPanel(false);
        RefreshDeatilInfo(false);
        RefreshPracticePanel(false);
    }

    /// <summary>
    /// 点击查看属性详细信息
    /// </summary>
    public void OnPropertyDetail() {
        // In battle, a click while the detail block is already open is ignored, so the toggle
        // below cannot close it.
        if(StateManager.Instance.CurrentStateName == "BattleState" && CharactorDetail.Instance != null && CharactorDetail.Instance.Opened()) {
            return;
        }
        // After the toggle, resetPlayer true refreshes the detail block with this panel's player,
        // whichever player it showed before.
        MainUI.Instance.ToggleUIBlock("CharactorDetail");
        RefreshDeatilInfo(true);
    }

    public void RefreshDeatilInfo(bool resetPlayer) {
        // Uses Unity's implicit bool, which is false when no MainUI instance exists or it has been
        // destroyed.
        if (MainUI.Instance == false) {
            return;
        }
        UIBlock _uiBlock = MainUI.Instance.GetUIBlock("CharactorDetail");
        if(_uiBlock && _uiBlock.Opened) {
            CharactorDetail charactorDetail =_uiBlock.gameObject.GetComponent(typeof(CharactorDetail)) as CharactorDetail;
            if(charactorDetail) {
                if(resetPlayer || (charactorDetail.Player == Player)) {
                    charactorDetail.Refresh(Player);
                }
            }
        }
    }

    public void RefreshPracticePanel(bool resetPlayer){
        if (MainUI.Instance == false) {
            return;
        }
        UIBlock _uiBlock = MainUI.Instance.GetUIBlock("PracticeUI");
        if(_uiBlock && _uiBlock.Opened) {
            Practice practice =_uiBlock.gameObject.GetComponent(typeof(Practice)) as Practice;
            if(practice) {
                if(resetPlayer || (practice.Player == Player)){
                    // The practice block is refreshed with CharactorView.Instance.currentPlayer,
                    // not with this panel's Player.
                    practice.RefreshRole(CharactorView.Instance.currentPlayer,resetPlayer);
                }
            }
        }
    }

    private void OpenPracticeUI() {        
        MainUI.Instance.ToggleUIBlock("PracticeUI");
    }


    /// <summary>
    /// Sends a leave-team request for the bound player's role ID.
    /// </summary>
    public void LeaveTeam() {
        Module<BuddyManager>.Instance.Barrack.RequestLeaveTeam(Player.RoleDynamicInfo.m_dwRoleID);
    }
}
