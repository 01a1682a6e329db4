/*
 * Sends email through an SMTP server whose address and login come from session parameters, either
 * as a plain message or as an S/MIME signed one. A plain send builds a MailMessage and hands it to
 * SendX. A signed send builds the same message and renders it to MIME bytes through a temporary
 * pickup directory. It then signs those bytes with a certificate from the store, optionally
 * time-stamps them, and sends them as the application/pkcs7-mime body of a second message. Both
 * signed-path messages live in the fields m and msgx until SendX or Dispose disposes them, so one
 * instance runs one signed send at a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Mail;
using CYVETO.CYVETOFramework;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography;
using System.ComponentModel;
using System.IO;

namespace CYVETO.CYVETOFramework.Security
{
    public class EmailSender : IDisposable
    {
        private string smtpServer;
        private string smtpUser;
        private string smtpPassword;
        /// <summary>
        /// Parameter value passed to GetCertificateFromStore to find the signing certificate. It is
        /// reread on every signed send.
        /// </summary>
        private string smtpCert;
        
        /// <summary>
        /// Inner message of a signed send. Its rendered bytes are what gets signed; it is never
        /// sent itself.
        /// </summary>
        private MailMessage m;
        /// <summary>
        /// Outer message of a signed send. It carries the signature as its body and is the message
        /// actually sent.
        /// </summary>
        private MailMessage msgx;
        /// <summary>
        /// Subscribers of SendCompleteEvent. The field is changed only through the interlocked add
        /// and remove accessors.
        /// </summary>
        private SendCompletedEventHandler l;
        private object tag;
        /// <summary>
        /// Copied into every message that buildBasicMessage builds, so set IsBodyHtml before
        /// calling a send method.
        /// </summary>
        private bool isBodyHtml;
        /// <summary>
        /// Passed to every parameter lookup, so the server, login and certificate settings are
        /// those of this session.
        /// </summary>
        private DBGuid _sessionID = (DBGuid)null;

        /// <summary>
        /// Result of SendSigned: the GUID string used in the Message-ID, the bytes of the rendered
        /// outer message, and the local time taken before sending.
        /// </summary>
        public struct EmailObject
        {
            public string Id;
            public byte[] Message;
            public DateTime DateSent;
        }

        public EmailSender(DBGuid sessionID)
        {
            _sessionID = sessionID;
        }

        /// <summary>
        /// Lock-free subscription. Each accessor reads the current delegate list, builds a combined
        /// or reduced list, and swaps it in with CompareExchange only if l still holds what was
        /// read. If another thread changed l in between, CompareExchange returns that newer list
        /// and the loop retries with it, so no concurrent change is lost.
        /// </summary>
        public event SendCompletedEventHandler SendCompleteEvent
        {
            add
            {
                SendCompletedEventHandler h = this.l;
                SendCompletedEventHandler previousHandler;
                do
                {
                    previousHandler = h;
                    SendCompletedEventHandler newHandler = (SendCompletedEventHandler)Delegate.Combine(previousHandler, value);

                    h = System.Threading.Interlocked.CompareExchange(ref l, newHandler, previousHandler);

                } while (h != previousHandler);
            }
            remove
            {
                SendCompletedEventHandler h = this.l;
                SendCompletedEventHandler previousHandler;
                do
                {
                    previousHandler = h;
                    SendCompletedEventHandler newHandler = (SendCompletedEventHandler)Delegate.Remove(previousHandler, value);

                    h = System.Threading.Interlocked.CompareExchange(ref l, newHandler, previousHandler);

                } while (h != previousHandler);
            }

        }

        /// <summary>
        /// Sends the supplied message (if smime.p7m certificate is supplied it will be used in the message).
        /// </summary>
        /// <param name="mailMessage">the message that is to be sent to the server for transport</param>
        /// <param name="clientCertificates">the certificate that is used to digitally sign the message</param>
        public void SendX(System.Net.Mail.MailMessage mailMessage, X509Certificate2[] clientCertificates)
        {

            // Settings are reread on every send, so a changed parameter applies to the next
            // message without creating a new instance.
            smtpServer = cParametry.DejHodnotu("SMTPServerVypravna", _sessionID);
            smtpPassword = cParametry.DejHodnotu("SMTPHesloVypravna", _sessionID);
            smtpUser = cParametry.DejHodnotu("SMTPUzivatelVypravna", _sessionID);

            // Only a null server value is checked here.
            if (smtpServer == null)
            {
                throw new Exception("Aktuální parametry SMTP serveru není možné použít pro odeslání emailu.");
            }
            SmtpClient smtpClient = new SmtpClient(smtpServer);

            // Default credentials are used only when neither user nor password is set; an empty
            // user sends without a login.
            if (smtpUser == null && smtpPassword == null)
            {
                smtpClient.UseDefaultCredentials = true;
            }
            else if (smtpUser != "")
            {
                smtpClient.Credentials = new System.Net.NetworkCredential(smtpUser, smtpPassword);
            }


            try
            {
                // Routes the client's completion event to this object's subscribers through
                // client_SendCompleted.
                smtpClient.SendCompleted += new SendCompletedEventHandler(client_SendCompleted);

                // A synchronous send: the call returns only after the server has accepted the
                // message, or it throws.
                smtpClient.Send(mailMessage);

            }
            catch (Exception ex)
            {
                // The caught exception is replaced by one that carries only its message text after
                // a prefix.
                throw new Exception("Chyba při odesílání emailu :" + ex.Message);
            }
            finally
            {
                // Runs after both success and failure and releases the signed-path messages. The
                // fields are set to null so that Dispose does not dispose them a second time.
                if (m != null)
                {
                    this.m.Dispose();
                    this.m = null;
                }

                if (msgx != null)
                {
                    this.msgx.Dispose();
                    this.msgx = null;
                }
            }
        }

        /// <summary>
        /// Raises SendCompleteEvent with this EmailSender as the sender instead of the SmtpClient,
        /// and passes the event args through unchanged.
        /// </summary>
        protected void client_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {

            if (this.l != null)
            {
                l.Invoke(this, e);
            }
        }

        /// <summary>
        /// Renders the message to MIME bytes by "sending" it into a pickup directory of this call's
        /// own and reading the .eml file back. The directory is deleted afterwards.
        /// </summary>
        private byte[] getMeBytes(MailMessage message)
        {
            byte[] returnV = null;
            SmtpClient sc = new SmtpClient();

            string temppath = Path.GetTempPath();
            // A new GUID-named directory on each call keeps concurrent renders from reading each
            // other's files.
            string tempDir = Path.Combine(temppath, Guid.NewGuid().ToString());

            if (!Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }


            try
            {
                sc.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                sc.PickupDirectoryLocation = tempDir;

                // With a pickup directory set, Send writes the message out as an .eml file instead
                // of contacting a server.
                sc.Send(message);

                // The directory is this call's own, so the only .eml in it is this message.
                foreach (String f in Directory.GetFiles(tempDir))
                {
                    System.IO.FileInfo dd = new FileInfo(f);

                    // If no .eml file is found, the method returns null.
                    if (dd.Extension == ".eml")
                    {
                        returnV = File.ReadAllBytes(Path.Combine(tempDir, f));
                    }
                }

            }
            finally
            {
                // Files are deleted first because Directory.Delete without the recursive flag
                // fails on a directory that is not empty.
                foreach (String _f in Directory.GetFiles(tempDir))
                {
                    File.Delete(_f);
                }
                Directory.Delete(tempDir);
            }

            return returnV;
        }

        public void x()
        {
        }

        /// <summary>
        /// Used by Send and SendSigned: delivery notification on success is requested by default.
        /// </summary>
        private MailMessage buildBasicMessage(string body, List<string> to, List<string> attachments, string from, string subj)
        {
            return buildBasicMessage(body, to, attachments, from, subj, true);
        }

        private MailMessage buildBasicMessage(string body, List<string> to, List<string> attachments, string from, string subj, bool noti)
        {

            StringBuilder messageBody = new StringBuilder();
            messageBody.AppendLine();
            messageBody.AppendLine(body);

            MailMessage message = new MailMessage();
            // Each entry becomes one recipient; an empty list leaves To empty.
            foreach (string item in to)
            {
                message.To.Add(item);
            }

            message.SubjectEncoding = System.Text.Encoding.UTF7;
            message.Body = body;
            // from must be a parseable address, or the MailAddress constructor throws while the
            // message is being built.
            message.From = new System.Net.Mail.MailAddress(from);
            message.Subject = subj;

            if (noti)
            {
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess;
            }

            if (attachments != null)
            {
                foreach (string att in attachments)
                {
                    // Each Attachment is created from a file path, so a missing file throws while
                    // the message is being built.
                    message.Attachments.Add(new Attachment(att));
                }
            }

            message.IsBodyHtml = isBodyHtml;
            return message;
        }

        /// <summary>
        /// A value owned by the caller; nothing else in this class reads or sets it.
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public bool IsBodyHtml
        {
            get { return isBodyHtml; }
            set { isBodyHtml = value; }
        }

        /// <summary>
        /// Signs without a time stamp. The returned Id is the GUID part of the outgoing Message-ID.
        /// </summary>
        public EmailObject SendSigned(string body, List<string> to, List<string> attachments, string from, string subj)
        {
            return sendSigned(body, to, attachments, from, subj, false);
        }

        /// <summary>
        /// As SendSigned, with the signature time-stamped by the authority named in the session
        /// parameters.
        /// </summary>
        public void SendSignedAndStamped(string body, List<string> to, List<string> attachments, string from, string subj)
        {
            sendSigned(body, to, attachments, from, subj, true);
        }

        /// <summary>
        /// razitko selects the time-stamp step. The order is: render m, sign its bytes, optionally
        /// time-stamp them, wrap the result in msgx, render msgx to produce the caller's copy, then
        /// send msgx.
        /// </summary>
        private EmailObject sendSigned(string body, List<string> to, List<string> attachments, string from, string subj, bool razitko)
        {
            smtpCert = cParametry.DejHodnotu("dirElektronickaZnackaVypravna", _sessionID);
            EmailObject retv;
            retv = new EmailObject();

            string temppath = Path.GetTempPath();
            string tempDir = Path.Combine(temppath, "FD744287-EEB4-47f6-A96D-178B71D71FCE");

            // m is built with success notification and the instance's IsBodyHtml setting, and is
            // only rendered here.
            m = buildBasicMessage(body, to, attachments, from, subj);

            byte[] bytez = getMeBytes(m);

            X509Certificate2 c = null;

            Cryptography c1 = new Cryptography();

            // Looks up the signing certificate by the configured value and returns it through c.
            c1.GetCertificateFromStore(smtpCert, ref c);

            msgx = new MailMessage();

            foreach (string item in to)
            {
                msgx.To.Add(item);
            }

            msgx.From = new MailAddress(from);
            msgx.Subject = subj;



            CmsSigner cs = new CmsSigner(c);
            // The detached flag is not set, so the rendered message is embedded in the signed data
            // and the .p7m carries the whole message rather than only a signature.
            SignedCms scms = new SignedCms(new ContentInfo(bytez));

            // silent is false, which lets the platform show a prompt, for example for a key PIN,
            // while signing.
            scms.ComputeSignature(cs, false);

            byte[] encodedBytes = scms.Encode();

            // On success the time-stamp call replaces encodedBytes with its output. A false return
            // stops the send with an exception before msgx gets a body.
            if (razitko)
            {
                byte[] orazitkovano;
                if (!new CYVETO.WinControls.Crypto.UI.CryptoComponentRev2().TimeStampData(encodedBytes, out orazitkovano, CYVETO.WinControls.Crypto.UI.TimeStampMethod.HTTP,
                    cParametry.DejHodnotu("politikaProCasoveRazitkoVypravna", _sessionID), cParametry.DejHodnotu("adresaProCasoveRazitkoVypravna", _sessionID),
                    cParametry.DejHodnotu("loginProCasoveRazitkoVypravna", _sessionID), cParametry.DejHodnotu(true, "hesloProCasoveRazitkoVypravna", _sessionID), null))
                {
                    throw new Exception("Časové razítko se nepodařilo získat.");
                }
                encodedBytes = orazitkovano;
            }

            MemoryStream ms = new MemoryStream(encodedBytes);

            Guid id = System.Guid.NewGuid();
            string idx = id.ToString();
            // A media type with parameters is a whole ContentType (as a media type string it throws).
            AlternateView av = new AlternateView(ms, new System.Net.Mime.ContentType("application/pkcs7-mime; smime-type=signed-data;name=smime.p7m"));
            msgx.AlternateViews.Add(av);
            // Requests delivery status notifications for success, failure and delay on the signed
            // message.
            msgx.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess
                | DeliveryNotificationOptions.OnFailure
                | DeliveryNotificationOptions.Delay;

            // The same GUID string is returned as Id.
            msgx.Headers.Add("Message-ID", "<" + idx + "@" + Environment.UserDomainName + ">");

            // Taken before rendering and sending, so DateSent is the local time the send started.
            retv.DateSent = DateTime.Now;
            retv.Id = idx;

            // Rendered copy of the whole outer message; this is what ends up in the returned
            // Message.
            byte[] xx = getMeBytes(msgx);

            // getMeBytes has read the signed data to its end; the message sent reads it again.
            ms.Position = 0;
            SendX(msgx, null);
            retv.Message = encodedBytes;
            retv.Message = xx;
            return retv;
        }

        /// <summary>
        /// Builds a message that requests notification on success and sends it synchronously.
        /// </summary>
        public void Send(string body, List<string> to, List<string> attachments, string from, string subj)
        {
            MailMessage a = buildBasicMessage(body, to, attachments, from, subj);

            SendX(a, null);

        }

        /// <summary>
        /// Same as Send, but no delivery notification is requested.
        /// </summary>
        public void SendWithoutNotification(string body, List<string> to, List<string> attachments, string from, string subj)
        {
            MailMessage a = buildBasicMessage(body, to, attachments, from, subj, false);

            SendX(a, null);

        }

        /// <summary>
        /// Releases only the signed-path messages m and msgx; a message built by Send is local to
        /// that call.
        /// </summary>
        public void Dispose()
        {
            if (m != null)
            {
                this.m.Dispose();
                this.m = null;
            }

            if (msgx != null)
            {
                this.msgx.Dispose();
                this.msgx = null;
            }
        }
    }
}
