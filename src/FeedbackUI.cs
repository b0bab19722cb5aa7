/*
 * Sends in-game feedback by email. Start caches the current player's name, and OnFeedBack needs it
 * to be non-empty. OnFeedBack checks the email field, builds a plain-text body from server and
 * role details, and sends it synchronously, closing the panel only on success. Update and
 * mIgnoreNextEnter stop Return from refocusing the content box right after a submit.
 */
using UnityEngine;
using System.Net;
using System.Net.Mail;
using System.Text;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core;
using Assets.GameLogic.GameModules.GameOnlineModule;

public class FeedbackUI : MonoBehaviour
{
    public UISprite Icon;
    public UILabel Hint;
    public ChatUIInput ContentInput;
    public UIInput EmailInput;
    /// <summary>
    /// OnFeedBack sets this once it gets past the email check, so the next Return release does not
    /// reselect ContentInput. Update clears it on that release.
    /// </summary>
    private bool mIgnoreNextEnter;

    private string _name;

    void Start()
    {
        var role = CharacterManager.Instance.MasterPlayer();
        _name = role.Name;
        Reset(CharacterManager.GetCharacterIcon(role.RoleBaseInfo.iconID), _name);
    }

    public void Reset(string icon, string name)
    {
        Icon.spriteName = "head0015";
    }

    public void CloseFeedBack()
    {
        MainUI.Instance.ToggleUIBlock("Setting");
    }

    public void OnFeedBack()
    {
        if (!checkEmailValid())
        {
            return;
        }
        string content = NGUITools.StripSymbols(ContentInput.text);
        if (!string.IsNullOrEmpty(content) && !string.IsNullOrEmpty(_name))
        {
            var player = CharacterManager.Instance.MasterPlayer();
            string name = player.Name;
            string rid = player.GetRoleDBID().ToString();
            string server = GameOnlineManager.Instance.ServerManager.CurrentServer.Name;
            int sid = Assets.Core.Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount.RecentServer;
            // The player's email text is both the first argument and the mail subject. The body
            // puts each detail on its own CRLF-separated line.
            if (sendFeedbackByEmail(EmailInput.text
                , EmailInput.text
                , "Player Email: " + EmailInput.text
                + "\r\nServer ID: " + sid
                + "\r\nServer Name: " + server
                + "\r\nRole ID: " + rid
                + "\r\nRole Name: " + name
                + "\r\nFeedback Content: " + ContentInput.text))
            {
                ContentInput.text = string.Empty;
                ContentInput.selected = false;
                CloseFeedBack();
            }
        }
        else
        {
            // This branch runs when the symbol-stripped content or the cached name is empty.
            UIMsgCenter.Notify(Localization.GetString("chat_empty"), false);
        }
        mIgnoreNextEnter = true;
    }

    private bool checkEmailValid()
    {
        ASCIIEncoding ascii = new ASCIIEncoding();
        byte[] byteEmail = ascii.GetBytes(EmailInput.label.text);
        bool havShuZiAite = false;
        bool havDot = false;
        bool invalidEmail = false;
        if (EmailInput.text.Length <= 0)
        {
            UIMsgCenter.Warning(Localization.GetString("login_email_blankerror"));
            return false;
        }
        /*判断电子邮件是否合法*/
        for (int i = 0; i < byteEmail.Length; i++)
        {
            if (byteEmail[i] < 33 || byteEmail[i] > 126)
            {
                UIMsgCenter.Warning(Localization.GetString("login_name_notemail"));
                return false;
            }

            if (byteEmail[i] == 64)
            {
                // A second '@' only sets a flag, and the loop keeps scanning so that a later
                // out-of-range byte still gets its warning.
                if (havShuZiAite)
                {
                    invalidEmail = true;
                }
                havShuZiAite = true;
            }
            if (byteEmail[i] == 46)
            {
                havDot = true;
            }
        }
        if (invalidEmail || !havShuZiAite || !havDot)
        {
            UIMsgCenter.Warning(Localization.GetString("login_name_notemail"));
            return false;
        }
        return true;
    }

    void Update()
    {
        // On Return release, focus moves to the content box unless it already has focus or the
        // release follows a submit. The flag resets either way, so only one press is ignored.
        if (Input.GetKeyUp(KeyCode.Return))
        {
            if (!mIgnoreNextEnter && !ContentInput.selected)
            {
                ContentInput.selected = true;
            }
            mIgnoreNextEnter = false;
        }
    }


    private bool sendFeedbackByEmail(string playerEmail, string title, string content)
    {
        // Builds a plain-text, UTF-8, high-priority message to a fixed recipient and sends it over
        // the network with explicit credentials.
        System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient();
        client.Host = "smtp.163.com";
        client.UseDefaultCredentials = false;
        //通过网络发送到Smtp服务器
        client.DeliveryMethod = SmtpDeliveryMethod.Network;

        client.Credentials = new System.Net.NetworkCredential("feedback-sender@mail.example", "<SMTP_PASSWORD>");
        System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
        mail.From = new MailAddress("feedback-sender@mail.example");
        mail.To.Add("support@support.example");
        mail.Subject = title;
        mail.Body = content;
        mail.SubjectEncoding = System.Text.Encoding.UTF8;
        mail.BodyEncoding = System.Text.Encoding.UTF8;
        mail.Priority = System.Net.Mail.MailPriority.High;
        mail.IsBodyHtml = false;
        // Send blocks until the server accepts the mail, so true means it was delivered to the server.
        try
        {
            client.Send(mail);
        }
        catch (System.Exception e)
        {
            Debug.LogWarning(e);
            // Any exception from Send is logged and returned as false, so OnFeedBack keeps the
            // typed text and leaves the panel open.
            return false;
        }
        return true;
    }
}
