using System;
using System.Collections;
using System.Net.Mail;

namespace CYVETO.CYVETOFramework.Mail {
  /// <summary>
  /// this class is used for sending emails in our Web applications
  /// </summary>
  public class cWebMail {
    private string strSmtpServer = "";
    private MailMessage mail = null;
    private DBGuid sessionId = (string)null;
    private DBString loginName = (string)null;

    /// <summary>
    /// Uses the given SMTP server name as it is.
    /// </summary>
    public cWebMail(string SMTPmailServer) {
      strSmtpServer = SMTPmailServer;
    }

    public cWebMail(DBGuid sessionId, DBString loginName) {
      this.loginName = loginName;
      this.sessionId = sessionId;
      // The SMTP server is taken from the parameter SMTPmailServer for this session.
      this.strSmtpServer = cParametr.DejHodnotu("OO", "GC", "SMTPmailServer", this.sessionId);
    }

    /// <summary>
    /// sends email to the selected recipients
    /// </summary>
    /// <param name="fromValue"></param>
    /// <param name="toValue"></param>
    /// <param name="ccValue"></param>
    /// <param name="subjectValue"></param>
    /// <param name="bodyValue"></param>
    /// <param name="attachments"></param>
    /// <param name="priority"></param>
    public void SendMail(string fromValue, string toValue, string ccValue, string subjectValue, string bodyValue,
                          Hashtable attachments, MailPriority priority) {
      SendMail(fromValue, toValue, ccValue, subjectValue, bodyValue, attachments, priority, false);
    }

    /// <summary>
    /// sends email to the selected recipients
    /// </summary>
    /// <param name="fromValue"></param>
    /// <param name="toValue"></param>
    /// <param name="ccValue"></param>
    /// <param name="subjectValue"></param>
    /// <param name="bodyValue"></param>
    /// <param name="attachments"></param>
    /// <param name="priority"></param>
    /// <param name="isBodyHtml"></param>
    public void SendMail(string fromValue, string toValue, string ccValue, string subjectValue, string bodyValue,
                          Hashtable attachments, MailPriority priority, bool isBodyHtml) {
      // mail is a field that each call overwrites, so one instance must not send concurrently.
      mail = new MailMessage();

      mail.From = new MailAddress(fromValue);
      // toValue and ccValue must each hold a single address, because MailAddress does not accept a
      // list.
      mail.To.Add(new MailAddress(toValue));
      if ((ccValue != null) && (ccValue.Length > 0))
        mail.CC.Add(new MailAddress(ccValue));
      mail.Subject = subjectValue;
      mail.Body = bodyValue;
      mail.Priority = priority;
      mail.IsBodyHtml = isBodyHtml;

      // Only the keys are used, as attachment file paths. The values are ignored.
      if ((attachments != null) && (attachments.Count > 0)) {
        IDictionaryEnumerator myEnumerator = attachments.GetEnumerator();
        while (myEnumerator.MoveNext())
          mail.Attachments.Add(new Attachment(myEnumerator.Key.ToString()));
      }

      // Send the email.
      SmtpClient smtpClient = new SmtpClient(strSmtpServer);

      try {
        smtpClient.Send(mail);
      } catch (Exception) {
        throw;
      } finally {
        // Disposing the message also releases the attachment files. This runs whether sending
        // succeeds or throws.
        mail.Dispose();
        IDisposable disposableClient = smtpClient as IDisposable;
        if (disposableClient != null)
          disposableClient.Dispose();
      }
    }

  }
}
