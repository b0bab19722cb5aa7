using System.Text;
using UnityEngine;
using CProto;
using Assets.GameLogic.GameModules.GameOnlineModule;

/// <summary>
/// Answers an invitation the server forwards (CMD_RELATION_INVITATION_ACKSC): a yes/no box naming
/// the inviter; the reply echoes the inviter's GUID and invitation id.
/// </summary>
public class InvitationUIView : MonoBehaviour
{
    private static CMD_RELATION_INVITATION_ACKSC _invitation;

    public static void SetInvitation(CMD_RELATION_INVITATION_ACKSC ack)
    {
        _invitation = ack;
        string name = Encoding.UTF8.GetString(ack.m_szName);
        UIMsgCenter.MsgBox(string.Format(Localization.GetString("relationship_invitation_receive"), name),
            UIMsgBox.ButtonType.YESNO, OnReply, null, null, null);
    }

    private static void OnReply(UIMsgBox.Result result)
    {
        CMD_RELATION_INVITATION_ACKCS reply = new CMD_RELATION_INVITATION_ACKCS();
        reply.Cmd = (int)GAME_CMD.MSG_RELATION_INVITATION_ACKCS;
        reply.m_dwGUID = _invitation.m_dwGUID;
        reply.m_wInvID = _invitation.m_wInvID;
        reply.m_bReply = (byte)(result.ResultID == UIMsgBox.ResultID.YES ? CONSTANT.RELATION_RE_ACCEPT : CONSTANT.RELATION_RE_DENY);
        GameOnlineManager.MainConnection.SendMsg(reply);
    }
}
