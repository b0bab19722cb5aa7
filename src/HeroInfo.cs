using UnityEngine;
using CProto;

/// <summary>
/// One row of the arena rank list; tapping it challenges that player.
/// </summary>
public class HeroInfo : MonoBehaviour
{
    public TopRankInfo Info;

    void OnClick()
    {
        if (Info != null)
            ArenaUI.Instance.Challenge(Info.m_RoleID);
    }
}
