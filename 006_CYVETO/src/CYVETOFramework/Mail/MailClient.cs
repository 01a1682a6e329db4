using System;
using System.Collections;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework.Mail {
  /// <summary>
  /// mail client for sending messages from the application (error reports): shows frmMail,
  /// which sends through cWebMail
  /// </summary>
  public class MailClient {
    private DBGuid sessionId = (string)null;
    private DBString loginName = (string)null;
    private string strSmtpServer = null;

    /// <summary>
    /// </summary>
    /// <param name="sessionId">SessionId</param>
    /// <param name="loginName">login of the sender</param>
    /// <param name="pouzitSession">false when the session cannot be used (no session, server unavailable);
    /// the SMTP server is then not known and no mail can be sent</param>
    public MailClient(DBGuid sessionId, DBString loginName, bool pouzitSession) {
      this.loginName = loginName;
      if (pouzitSession) {
        this.sessionId = sessionId;
        this.strSmtpServer = cParametr.DejHodnotu("OO", "GC", "SMTPmailServer", this.sessionId);
      }
    }

    /// <summary>
    /// true when the SMTP server is known
    /// </summary>
    public bool CanSendMail {
      get { return strSmtpServer != null && strSmtpServer.Length > 0; }
    }

    /// <summary>
    /// opens frmMail filled with the message; returns true when the user sent it
    /// </summary>
    /// <param name="toValue"></param>
    /// <param name="subjectValue"></param>
    /// <param name="bodyValue"></param>
    /// <param name="attachments">file paths; null items are left out</param>
    public bool SendMail(string toValue, string subjectValue, string bodyValue, string[] attachments) {
      Hashtable prilohy = new Hashtable();
      if (attachments != null)
        foreach (string priloha in attachments)
          if (priloha != null && !prilohy.ContainsKey(priloha))
            prilohy.Add(priloha, null);

      using (frmMail frm = new frmMail(this.sessionId, this.loginName, subjectValue, bodyValue, prilohy, toValue, null, strSmtpServer)) {
        return frm.ShowDialog() == DialogResult.OK;
      }
    }

  }
}
