using UnityEngine;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.Data;
using Assets.Core;
using CProto;
using Assets.Core.Helper;
using System.Text;

/// <summary>
/// One row in the join request list, showing the applicant and sending the accept or reject for
/// them.
/// </summary>
public class ApplyForItem : MonoBehaviour {

	public UILabel		NameLabel;
    public UILabel      RankLabel;
    public UILabel      LevelLabel;
	public UILabel		ReputationLabel;
    public UILabel      PowerLabel;
	public GangRole		RoleInfo;
	
	/// <summary>
	/// Resets the item.
	/// </summary>
	/// <param name='role'>
	/// Applicant shown by this item.
	/// </param>
	public void ResetItem(GangRole role){
		RoleInfo = role;
		NameLabel.text = ConvertToString(role.m_szRoleName);                    // 玩家名
        // Rank is looked up by rank ID in the rank table.
        RankLabel.text = ArmyRankDataManager.Instance.GetData((short)role.m_dwRank).rankName;       // 玩家军衔，这边通过军衔 ID 查表
        LevelLabel.text = role.m_dwRoleLvl.ToString();                          // 等级
		ReputationLabel.text = role.m_dwReputation.ToString();					// 军团贡献值
        PowerLabel.text = role.m_dwCombat.ToString();                           // 战斗力
	}

	// Use this for initialization
	void Start () {
	
	}
	
	void DelApplyFor(){
	}
	
	/// <summary>
	/// Sends by role ID from the last ResetItem; nothing is sent before that call.
	/// </summary>
	void AgreeApplyFor(){
		Module<ArmyGroupManager>.Instance.SendAgreeJoin(RoleInfo.m_dwRoleId, true);
	}
	void RefuseApplyFor(){
		Module<ArmyGroupManager>.Instance.SendAgreeJoin(RoleInfo.m_dwRoleId, false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
    /// <summary>
    /// Name bytes are read as UTF-8; null in gives null out.
    /// </summary>
    public string ConvertToString(byte[] bytes)
    {
        string name = null;
        if (bytes != null)
        {
            name = Encoding.UTF8.GetString(bytes);
        }
        return name;
    }
}
