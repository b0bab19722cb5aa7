/*
 * Keeps an NGUI name bar above a character up to date: a name, a VIP badge with one or two digit
 * sprites or a GM tag, an army-group flag with its name, and an army rank label. While the
 * component is enabled, RefreshInfo is subscribed to CharacterManager.PlayerInfoChangeEvent, and
 * it also runs from Start and OnEnable. It treats the bar as the master's when NameLabel.text
 * equals the master's name; otherwise it reads BaseData. The Reset helpers position badges from
 * the measured label widths, so they run after text or sprites change. _preVipLevel and
 * _curVipLevel let repeated refreshes skip rebuilding an unchanged VIP badge.
 */
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.Data;
using CProto;

using System.Text;

using UnityEngine;
public class CharacterBarManager : MonoBehaviour
{
    public GameObject Vip;
    public UISprite VipSign;
    public UISprite VipLv1;
    public UISprite VipLv0;
    public UILabel NameLabel;
    public UILabel PvpMeNameLabel;
    public UILabel PvpCpNameLabel;
    public SimpleRoleBase BaseData;
    public RoleBase masterData;
    public bool IsMaster = false;

    /// <summary>
    /// Level last drawn by ShowOtherPlayer or ShowMasterPlayer; RefreshInfo compares _curVipLevel
    /// against it and rebuilds the badge only when they differ.
    /// </summary>
    private int _preVipLevel;
    private int _curVipLevel;
    /// <summary>
    /// In the master path this is only ever set to true, so once a GM account is seen it stays
    /// true; for other players it is recomputed from BaseData on every refresh.
    /// </summary>
    private bool _isGM = false;
    private Color _masterColor;
    private Color _agColor;

    public UISprite AGSign;
    public UISprite AGBg;
    public UILabel AGNameLabel;

    public UILabel ArmyRankLabel;


    private UIPanel _uiPanel;
    /// <summary>
    /// Frame of the last RefreshInfo; Update compares against it to decide when the panel may go
    /// static again.
    /// </summary>
    int nFrameCount;
    float _startTime;
    void Awake()
    {
        // RefreshInfo and Update both use this panel, so the UIPanel must sit on the same
        // GameObject.
        _uiPanel = gameObject.GetComponent<UIPanel>();

        // Badges start hidden until a refresh decides what to show.
        EnableVip(false);
        ShowAGSign(false);

        // _masterColor colors the master's name and the PVP "me" label; _agColor marks a group
        // name that matches the master's own group.
        _masterColor = new Color(0.827451f, 0.5764706f, 0.007843138f);
        _agColor = new Color(1f, 0.4392157f, 0.0f);

        PvpMeNameLabel.color = _masterColor;
        PvpCpNameLabel.color = Color.white;
    }
    void Start()
    {
        // Unity calls Start after the first OnEnable, so the first refresh runs twice.
        Player masterPlayer = CharacterManager.Instance.MasterPlayer();
        if (masterPlayer != null)
        {
            RefreshInfo(masterPlayer);
        }
    }
    void OnEnable()
    {
        if (CharacterManager.Instance != null)
        {
            Player masterPlayer = CharacterManager.Instance.MasterPlayer();
            if (masterPlayer != null)
            {
                RefreshInfo(masterPlayer);
            }
        }

        // Paired with the removals in OnDisable and OnDestroy; removing a handler that is not
        // subscribed does nothing, so a second removal is harmless.
        if (CharacterManager.Instance != null)
            CharacterManager.Instance.PlayerInfoChangeEvent += RefreshInfo;
    }

    void OnDisable()
    {
        if (CharacterManager.Instance != null)
            CharacterManager.Instance.PlayerInfoChangeEvent -= RefreshInfo;
    }
    void OnDestroy()
    {
        if (CharacterManager.Instance != null)
            CharacterManager.Instance.PlayerInfoChangeEvent -= RefreshInfo;
    }
    /// <summary>
    /// Only toggles visibility and re-lays out; sprite names keep whatever the last VIP or GM call
    /// set.
    /// </summary>
    public void ShowSign(bool show)
    {
        if (show)
        {
            EnableVip(true);
            Reset();
        }
        else
        {
            EnableVip(false);
        }
    }

    public void ShowOtherPlayer(bool show)
    {
        if (show)
        {
            // IsVip both decides and assigns the sprites, so it has to run before Reset measures
            // VipSign's scale.
            if (IsVip())
            {
                EnableVip(true);
                Reset();
            }
            else
            {
                EnableVip(false);
            }
        }
        else
        {
            EnableVip(false);
        }

        // Records the level as drawn even when hidden, so RefreshInfo won't rebuild the badge
        // again until the level changes.
        _preVipLevel = _curVipLevel;
    }

    bool InMainCity()
    {
        bool result = false;
        if (WorldmapModule.Instance != null)
        {
            if (WorldmapModule.Instance.InMainCity())
                result = true;
        }
        return result;
    }

    /// <summary>
    /// Builds the digit sprites from the master's VIP attribute and returns false for a level of 0
    /// or below without touching them. For example, level 7 gives "vip_lv7" at x 19 with VipLv0
    /// collapsed, and level 12 gives "vip_lv1" at x 17 and "vip_lv2" at x 23. Unlike IsVip, it
    /// never assigns VipSign.spriteName.
    /// </summary>
    bool OnMasterVip()
    {
        bool result = false;

        if (CharacterManager.Instance != null)
        {
            int vipLevel = (int)CharacterManager.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_VIP);

            if (vipLevel > 0)
            {
                if (vipLevel < 10)
                {
                    VipLv1.spriteName = GetVipSpriteName(vipLevel);
                    VipSign.transform.localScale = new Vector3(40, 30, VipSign.transform.localScale.y);
                    VipLv1.transform.localScale = new Vector3(8, 12, VipLv1.transform.localScale.y);
                    VipLv1.transform.localPosition = new Vector3(19, 2, VipLv1.transform.localPosition.z);

                    // Zero scale hides the tens-less second digit while it stays enabled, because
                    // EnableVip always switches all three sprites together.
                    VipLv0.transform.localScale = Vector3.zero;
                }
                else
                {
                    VipLv1.spriteName = GetVipSpriteName(vipLevel / 10);
                    VipLv0.spriteName = GetVipSpriteName(vipLevel % 10);
                    VipSign.transform.localScale = new Vector3(40, 30, VipSign.transform.localScale.y);
                    VipLv1.transform.localScale = new Vector3(8, 12, VipLv1.transform.localScale.y);
                    VipLv1.transform.localPosition = new Vector3(17, 2, VipLv1.transform.localPosition.z);
                    VipLv0.transform.localScale = new Vector3(8, 12, VipLv1.transform.localScale.y);
                    VipLv0.transform.localPosition = new Vector3(23, 2, VipLv1.transform.localPosition.z);
                }

                result = true;
            }
        }

        return result;
    }


    public void ShowMasterPlayer(bool show)
    {
        if (show)
        {
            if (OnMasterVip())
            {
                EnableVip(true);
                Reset();
            }
            else
            {
                EnableVip(false);
            }

        }
        else
        {
            EnableVip(false);
        }
        // The master's name is recolored every time, whether or not the badge is shown.
        NameLabel.color = _masterColor;



        _preVipLevel = _curVipLevel;
    }

    /// <summary>
    /// The flag affects only VipSign; the digit sprites keep whatever enabled state they had.
    /// </summary>
    public void ShowGM(bool show)
    {
        VipSign.enabled = show;
        VipSign.spriteName = "GM";
        Reset();
    }

    /// <summary>
    /// Places the Vip container to the left of a centered name. posX = nameX - nameWidth*scaleX/2 -
    /// vipWidth. For example, name x 0, relativeSize.x 5 and scale 20 give a half-width of 50; with
    /// a VipSign scale of 40, posX is -90. Y follows the name, and z is forced to 0.
    /// </summary>
    void Reset()
    {
        Transform nameTransform = NameLabel.transform;
        Transform vipTransform = VipSign.transform;
        Transform vipLabelTransform = Vip.transform;

        float nameScaleX = nameTransform.localScale.x;
        float nameWidth = 0;
        // An empty name counts as zero width, so the badge ends up just left of the name's center.
        if (!string.IsNullOrEmpty(NameLabel.text))
        {
            nameWidth = NameLabel.relativeSize.x;
        }

        float posY = nameTransform.localPosition.y;
        float vipWidth = vipTransform.localScale.x;

        float posX = nameTransform.localPosition.x - nameWidth * nameScaleX * 0.5f - vipWidth;
        vipLabelTransform.localPosition = new Vector3(posX, posY, 0);
    }

    /// <summary>
    /// Same left-of-name formula as Reset, but applied to the group name. The flag and its
    /// background share one position, raised 10 units above the name's y.
    /// </summary>
    void ResetAGSign()
    {
        Transform nameTransform = AGNameLabel.transform;
        Transform vipTransform = AGSign.transform;
        Transform vipLabelTransform = AGBg.transform;

        float nameScaleX = nameTransform.localScale.x;
        float nameWidth = 0;
        if (!string.IsNullOrEmpty(AGNameLabel.text))
        {
            nameWidth = AGNameLabel.relativeSize.x;
        }

        float posY = nameTransform.localPosition.y;
        float vipWidth = vipTransform.localScale.x;

        float posX = nameTransform.localPosition.x - nameWidth * nameScaleX * 0.5f - vipWidth;

        vipTransform.localPosition = new Vector3(posX, posY + 10, 0);

        vipLabelTransform.localPosition = new Vector3(posX, posY + 10, 0);
    }

    /// <summary>
    /// Places the centered rank label so that its left edge meets the name's right edge: posX =
    /// nameX + half name width + half rank width. For example, a name half-width of 50 and a rank
    /// relativeSize.x of 4 at scale 18 (half 36) give nameX + 86.
    /// </summary>
    void ResetArmyRank()
    {
        Transform nameTransform = NameLabel.transform;
        Transform armyRankTransform = ArmyRankLabel.transform;

        float nameScaleX = nameTransform.localScale.x;
        float armyRankScaleX = armyRankTransform.localScale.x;

        float nameWidth = 0;
        float armyRankWidth = 0;
        if (!string.IsNullOrEmpty(NameLabel.text))
        {
            nameWidth = NameLabel.relativeSize.x;
        }
        if (!string.IsNullOrEmpty(ArmyRankLabel.text))
        {
            armyRankWidth = ArmyRankLabel.relativeSize.x;
        }

        float posY = nameTransform.localPosition.y;

        float posX = nameTransform.localPosition.x + nameWidth * nameScaleX * 0.5f + armyRankWidth * armyRankScaleX * 0.5f;

        armyRankTransform.localPosition = new Vector3(posX, posY, 0);
    }

    /// <summary>
    /// Fills the group sign for an explicit group id. If no info is found, the previous sprites and
    /// text stay but are still re-laid out.
    /// </summary>
    public void UpdateAGSign(int gangId)
    {
        ArmyGroupInfo data = ArmyGroupManager.Instance.GetAGInfo(gangId);

        if (data != null)
        {
            AGSign.spriteName = GetSpriteName(data.FlagID);
            AGBg.spriteName = AGSign.spriteName + "_bg";
            AGBg.color = GetColor(data.ColorID);
            AGNameLabel.text = data.AGName;

            Player masterPlayer = CharacterManager.Instance.MasterPlayer();

            int masterGangId = (int)masterPlayer.GetAttribute(CONSTANT.LIFEATT_GANG_ID);

            // A group name turns _agColor only when it is the master's own group; any other group
            // is white.
            if (masterGangId != gangId)
            {
                AGNameLabel.color = Color.white;
            }
            else
            {
                AGNameLabel.color = _agColor;
            }
        }

        ResetAGSign();
    }

    public void ShowAGSign(bool show)
    {
        AGSign.enabled = show;
        AGBg.enabled = show;
        AGNameLabel.enabled = show;
    }
    /// <summary>
    /// Reads _curVipLevel, which RefreshInfo has already loaded from BaseData. When the viewing
    /// master has VIP, the other player's digits are shown under "vip_tag". Otherwise only
    /// "vip_name" is shown, with both digits collapsed. Returns false when BaseData is null or the
    /// level is 0 or below.
    /// </summary>
    bool IsVip()
    {
        bool result = false;
        if (BaseData != null)
        {
            int vipLevel = _curVipLevel;

            if (vipLevel > 0)
            {
                VipSign.spriteName = "vip_tag";

                // The master's own VIP level decides how much detail the viewer gets about someone
                // else's level.
                int masterVIP = (int)CharacterManager.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_VIP);
                if (masterVIP > 0)
                {
                    if (vipLevel < 10)
                    {
                        VipLv1.spriteName = GetVipSpriteName(vipLevel);
                        VipSign.transform.localScale = new Vector3(40, 30, VipSign.transform.localScale.y);
                        VipLv1.transform.localScale = new Vector3(8, 12, VipLv1.transform.localScale.y);
                        VipLv1.transform.localPosition = new Vector3(19, 2, VipLv1.transform.localPosition.z);

                        VipLv0.transform.localScale = Vector3.zero;
                    }
                    else
                    {
                        VipLv1.spriteName = GetVipSpriteName(vipLevel / 10);
                        VipLv0.spriteName = GetVipSpriteName(vipLevel % 10);
                        VipSign.transform.localScale = new Vector3(40, 30, VipSign.transform.localScale.y);
                        VipLv1.transform.localScale = new Vector3(8, 12, VipLv1.transform.localScale.y);
                        VipLv1.transform.localPosition = new Vector3(17, 2, VipLv1.transform.localPosition.z);
                        VipLv0.transform.localScale = new Vector3(8, 12, VipLv1.transform.localScale.y);
                        VipLv0.transform.localPosition = new Vector3(23, 2, VipLv1.transform.localPosition.z);
                    }
                }
                else
                {
                    VipSign.spriteName = "vip_name";
                    VipSign.transform.localScale = new Vector3(40, 30, VipSign.transform.localScale.y);
                    VipLv1.transform.localScale = Vector3.zero;
                    VipLv0.transform.localScale = Vector3.zero;
                }
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// After a refresh, the panel stays non-static for more than two frames so NGUI can rebuild the
    /// changed widgets, then it is marked static again. For example, a refresh at frame 100 lets it
    /// go static at frame 103.
    /// </summary>
    void Update()
    {
        if (Time.frameCount - nFrameCount > 2)
        {
            _uiPanel.widgetsAreStatic = true;
        }
    }

    /// <summary>
    /// For the master bar, the sign comes from GetMasterAGInfo. For others, it comes from
    /// BaseData.m_dwGangID, where 0 means the sign is hidden. When BaseData is null on a non-master
    /// bar, visibility is left as it was.
    /// </summary>
    void RefreshAGSign()
    {
        if (CharacterManager.Instance.MasterPlayer() == null)
        {
            return;
        }
        Player masterPlayer = CharacterManager.Instance.MasterPlayer();

        if (ArmyGroupManager.Instance == null)
        {
            return;
        }

        ArmyGroupInfo masterAg = ArmyGroupManager.Instance.GetMasterAGInfo();

        string masterName = masterPlayer.name;
        // Identity is decided by the label text, so NameLabel must already hold the character's
        // name before a refresh.
        if (NameLabel.text == masterName)
        {
            if (masterAg != null)
            {
                AGSign.spriteName = GetSpriteName(masterAg.FlagID);
                AGBg.spriteName = AGSign.spriteName + "_bg";
                AGBg.color = GetColor(masterAg.ColorID);
                AGNameLabel.text = masterAg.AGName;
                AGNameLabel.color = _agColor;

                ShowAGSign(true);
            }
            else
            {
                ShowAGSign(false);
            }

        }
        else
        {
            if (BaseData != null)
            {
                if (BaseData.m_dwGangID > 0)
                {

                    ArmyGroupInfo agSignInfo = ArmyGroupManager.Instance.GetAGInfo(BaseData.m_dwGangID);

                    if (agSignInfo != null)
                    {
                        AGSign.spriteName = GetSpriteName(agSignInfo.FlagID);
                        AGBg.spriteName = AGSign.spriteName + "_bg";
                        AGBg.color = GetColor(agSignInfo.ColorID);
                        AGNameLabel.text = agSignInfo.AGName;


                        if (masterAg != null && BaseData.m_dwGangID == masterAg.ID)
                        {
                            AGNameLabel.color = _agColor;
                        }
                        else
                        {
                            AGNameLabel.color = Color.white;
                        }

                    }

                    // Shown whenever the gang id is positive, even if the lookup returned null and
                    // the old sign content remains.
                    ShowAGSign(true);
                }
                else
                {
                    ShowAGSign(false);
                }

            }

        }
        ResetAGSign();
    }

    /// <summary>
    /// All three VIP sprites are always toggled together; digit hiding is done with scale instead.
    /// </summary>
    void EnableVip(bool enable)
    {
        VipSign.enabled = enable;
        VipLv1.enabled = enable;
        VipLv0.enabled = enable;
    }

    /// <summary>
    /// Reads the rank from the master attribute or from BaseData.m_cArmyRank. If no rank data
    /// matches, the label text is left unchanged, but its position is still recomputed.
    /// </summary>
    void RefreshArmyRank(bool isMaster)
    {
        if (isMaster)
        {
            Player masterPlayer = CharacterManager.Instance.MasterPlayer();
            if (masterPlayer != null)
            {
                int armyRank = (int)masterPlayer.GetAttribute(CONSTANT.LIFEATT_ARMY_RANK);

                ArmyRankData rankData = ArmyRankDataManager.Instance.GetData((short)armyRank);
                if (rankData != null)
                {
                    ArmyRankLabel.text = "[" + rankData.rankName + "]";
                }

            }
        }
        else
        {
            if (BaseData != null)
            {
                int armyRank = (int)BaseData.m_cArmyRank;

                ArmyRankData rankData = ArmyRankDataManager.Instance.GetData((short)armyRank);
                if (rankData != null)
                {
                    ArmyRankLabel.text = "[" + rankData.rankName + "]";
                }

            }

        }

        ResetArmyRank();
    }

    /// <summary>
    /// Indices 1 to 9 map to the palette; any other value falls back to the default, which equals
    /// case 1.
    /// </summary>
    Color GetColor(int index)
    {
        Color color = new Color(0.79607844f, 0.25882354f, 0.09411765f);
        switch (index)
        {
            case 1:
                color = new Color(0.79607844f, 0.25882354f, 0.09411765f);
                break;
            case 2:
                color = new Color(0.85490197f, 0.827451f, 0.07450981f);
                break;
            case 3:
                color = new Color(0.52156866f, 0.8f, 0.14901961f);
                break;
            case 4:
                color = new Color(0.11764706f, 0.8352941f, 0.827451f);
                break;
            case 5:
                color = new Color(0.19215687f, 0.52156866f, 0.8980392f);
                break;
            case 6:
                color = new Color(0.6313726f, 0.2509804f, 0.9490196f);
                break;
            case 7:
                color = new Color(0.91764706f, 0.14117648f, 0.8509804f);
                break;
            case 8:
                color = new Color(0.7764706f, 0.7372549f, 0.77254903f);
                break;
            case 9:
                color = new Color(0.29803923f, 0.64705884f, 0.56078434f);
                break;
        }

        return color;
    }

    /// <summary>
    /// Only 1 to 9 produce "Sign_N". Anything else returns null, and callers that append "_bg" then
    /// produce just "_bg".
    /// </summary>
    string GetSpriteName(int index)
    {
        if (index > 0 && index < 10)
        {
            string sprite = "Sign_" + index;
            return sprite;
        }
        return null;
    }

    /// <summary>
    /// Levels of 0 or below map to "vip_lv0". This also covers the units digit of 10, since 10 % 10
    /// is 0.
    /// </summary>
    string GetVipSpriteName(int lv)
    {
        if (lv > 0)
        {
            return "vip_lv" + lv;
        }
        return "vip_lv" + 0;
    }

    /// <summary>
    /// Decodes as UTF-8; a null array gives null rather than an empty string.
    /// </summary>
    public string ConvertToString(byte[] bytes)
    {
        string returnString = null;
        if (bytes != null)
        {
            returnString = Encoding.UTF8.GetString(bytes);
        }
        return returnString;
    }

    /// <summary>
    /// Appends a localized server tag to other players' names when their zone id is nonzero. The
    /// Contains check keeps repeated refreshes from appending it more than once. If masterData
    /// matches the master's m_dwRoleID and has a zone, nothing is appended.
    /// </summary>
    void ShowServer()
    {
        Player player = CharacterManager.Instance.MasterPlayer();

        uint masterZoneId = player.RoleDynamicInfo.m_dwRoleID;

        //--按照需求屏蔽主角名字后加服务id
        if (masterData != null && masterData.m_dwRoleID == masterZoneId && masterData.m_dwRoleZoneID != 0)
        {
        }
        else if (BaseData != null && BaseData.m_dwRoleZoneID != 0
            && !NameLabel.text.Contains(string.Format(Localization.GetString("name_server"), BaseData.m_dwRoleZoneID)))
        {
            NameLabel.text += "-" + string.Format(Localization.GetString("name_server"), BaseData.m_dwRoleZoneID);
        }
    }

    /// <summary>
    /// Marks the panel dynamic, then splits into a master or other-player path by name. Each path
    /// updates the GM or VIP badge and the army rank, and both end with the group sign. The
    /// argument is not read; all data comes from the master player or BaseData.
    /// </summary>
    void RefreshInfo(Player player)
    {
        nFrameCount = Time.frameCount;
        // This has to happen before the label edits so NGUI redraws them; Update makes the panel
        // static again later.
        _uiPanel.widgetsAreStatic = false;

        if (CharacterManager.Instance != null && gameObject != null)
        {
            Player masterPlayer = CharacterManager.Instance.MasterPlayer();
            if (masterPlayer == null)
                return;
            string masterName = masterPlayer.name;
            if (NameLabel.text == masterName)
            {
                //show master

                GameServer server = GameOnlineManager.Instance.ServerManager.CurrentServer;
                if (server.GMAccount == 1)
                    _isGM = true;

                if (_isGM)
                {
                    ShowGM(true);
                }
                else
                {
                    _curVipLevel = (int)CharacterManager.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_VIP);

                    // VipSign starts disabled from Awake, so the first master refresh always
                    // builds the badge. After that, it rebuilds only on a level change or if the
                    // badge was hidden.
                    if (!VipSign.enabled || _curVipLevel != _preVipLevel)
                    {
                        ShowMasterPlayer(true);
                    }
                }
                RefreshArmyRank(true);

            }
            else     //not master
            {
                if (BaseData != null)
                {

                    // The server tag is appended before any layout, so the name width measured by
                    // Reset and ResetArmyRank includes it.
                    ShowServer();


                    #region VIP
                    // Any positive m_cGM turns the badge into the GM tag instead of VIP digits.
                    _isGM = BaseData.m_cGM > 0 ? true : false;
                    if (_isGM)
                    {
                        ShowGM(true);
                    }
                    else
                    {
                        _curVipLevel = (int)BaseData.m_dwVipLevel;
                        if (_curVipLevel != _preVipLevel)
                        {
                            ShowOtherPlayer(true);
                        }
                    }
                    #endregion 
                    // Army rank is refreshed only when m_dwBaseID is below 10; otherwise the label
                    // keeps whatever RefreshMonsterAR or an earlier call set.
                    if (BaseData.m_dwBaseID < 10)
                    {
                        RefreshArmyRank(false);
                    }
                }

            }

            RefreshAGSign();
        }
    }


    /// <summary>
    /// Sets the rank directly from a given id and re-lays out; an unknown rank keeps the previous
    /// text.
    /// </summary>
    public void RefreshMonsterAR(short rank)
    {
        ArmyRankData rankData = ArmyRankDataManager.Instance.GetData(rank);
        if (rankData != null)
        {
            ArmyRankLabel.text = "[" + rankData.rankName + "]";
        }
        ResetArmyRank();
    }
}
