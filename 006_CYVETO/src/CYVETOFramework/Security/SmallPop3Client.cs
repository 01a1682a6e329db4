/*
 * Reads a POP3 mailbox over a TcpClient connection and picks out multipart/report messages
 * (delivery status reports). Each report becomes a small MailMessage whose custom headers carry
 * the delivery status and date. Initialize runs a whole session: greeting, USER, PASS, STAT, RETR
 * of every message, optional DELE, then QUIT. It fills mailBox with the parsed reports and
 * reportEml with their raw text. DeliveryCheck needs a prior Initialize; it matches a report by a
 * string in its subject and caches the result. DeleteFromServer runs another session that deletes
 * the reports whose text contains any of the given strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using CYVETO.CYVETOFramework;
using System.Security.Cryptography;
using System.Net.Mime;

namespace CYVETO.CYVETOFramework.Security
{
    public class SmallPop3Client
    {
        /// <summary>
        /// Connection state of the last Initialize call. The reader and the raw stream wrap the
        /// same client stream: commands are written as bytes and replies are read line by line.
        /// </summary>
        protected TcpClient pClient;
        protected NetworkStream pNetworkStream;
        protected StreamReader pStreamReader;
        protected Byte[] pSData;
        private DBGuid _sessionID = (DBGuid)null;
        protected string pCRLF = "\r\n";
        /// <summary>
        /// These are static, so settings read by one instance's Initialize are shared by all
        /// instances until the next Initialize overwrites them.
        /// </summary>
        private static string pop3Server = null;
        private static string pop3User = null;
        private static string pop3Password = null;
        private static int pop3Port = 110;

        /// <summary>
        /// Parsed reports keyed by the zero-based retrieval index, which is one less than the POP3
        /// message number. Only a non-deleting Initialize fills it.
        /// </summary>
        private Dictionary<int, MailMessage> mailBox = new Dictionary<int, MailMessage>();
        /// <summary>
        /// DeliveryCheck results cached under the searched string, so a repeated check returns the
        /// first result found.
        /// </summary>
        private Dictionary<string, MailObject> mDictionary = new Dictionary<string, MailObject>();
        /// <summary>
        /// Raw report text stored under the same keys as mailBox.
        /// </summary>
        private Dictionary<int, string> reportEml = new Dictionary<int, string>();

        public SmallPop3Client(DBGuid sessionID)
        {
            _sessionID = sessionID;
        }

        public Dictionary<int,System.Net.Mail.MailMessage> MailBoxMessages
        {
            get { return mailBox; }
        }

        public Dictionary<string, MailObject> MailObjects
        {
            get { return mDictionary; }
        }

        ///// <summary>
        ///// converts the supplied string into an array of bytes to be sent to the POP3 server
        ///// </summary>
        ///// <param name="cmd">POP3 command as a string</param>
        ///// <returns>an array off bytes</returns>
        private static byte[] convertCommand(string cmd)
        {
            // Commands are sent as ASCII, so any non-ASCII character in the user name or password
            // is sent as '?'.
            return System.Text.Encoding.ASCII.GetBytes(cmd);
        }

        /// <summary>
        /// Checks whether the POP3 server response starts with +OK and extracts the rest of the line
        /// </summary>
        /// <param name="input">response line from the POP3 server</param>
        /// <param name="message">text following the status indicator</param>
        /// <returns>true if the server answered +OK</returns>
        private static bool wasResultSuccess(string input, ref string message)
        {
            bool result = false;

            if (input.Substring(0, 3).Equals("+OK"))
            {
                result = true;
            }

            // Examples: +OK 2 320 gives true with message 2 320; -ERR locked gives false with
            // message locked; a bare +OK gives an empty message.
            if (input.Length > 3)
            {
                // "+OK" is three characters, "-ERR" four.
                message = input.Substring(result ? 3 : 4).Trim();
            }
            else
            {
                message = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Runs a complete new session in delete mode. Every report that contains any of the
        /// strings is marked with DELE, and mailBox is not filled.
        /// </summary>
        public void DeleteFromServer(List<string> uids)
        {
            this.Initialize(true, uids);
        }


        /// <summary>
        /// Searches only mailBox, so Initialize must have run first. The first report whose subject
        /// contains uid supplies the raw text, date and status, and the result is cached. Later
        /// iterations and later calls then return that cached object. With no match, delivered is
        /// false and emlString is null.
        /// </summary>
        public MailObject DeliveryCheck(string uid)
        {
            MailObject mo = new MailObject();
            mo.delivered = false;
            mo.emlString = null;

            foreach (int i in mailBox.Keys)
            {

                if (mDictionary.ContainsKey(uid))
                {
                    mo = mDictionary[uid];
                }
                else
                {
                    if (mailBox[i].Subject.Contains(uid))
                    {
                        mo.delivered = true;
                        mo.emlString = reportEml[i];

                        DateTime deliveredAt;
                        // A date that fails to parse leaves deliveredAt at DateTime.MinValue
                        // instead of throwing.
                        DateTime.TryParse(mailBox[i].Headers["X-DateTimeS"].ToString(), out deliveredAt);
                        mo.time = deliveredAt;

                        // Any status other than OK, whether an SMTP code text or a status code,
                        // marks the report as failed and keeps that status as error.
                        if (mailBox[i].Headers["X-StatusS"].ToString() != "OK")
                        {
                            mo.delivered = false;
                            mo.error = mailBox[i].Headers["X-StatusS"].ToString();
                        }

                        if (!mDictionary.ContainsKey(uid))
                        {
                            mDictionary.Add(uid, mo);
                        }
                    }
                }
            }

            return mo;
        }

        /// <summary>
        /// Finds the fields form the malformed RFC832 message
        /// </summary>
        /// <param name="rawData">the malformed RFC832 status message</param>
        private static List<FieldRFC822> Get_RFC822_Fields(string rawData)
        {
            char[] delimiter = new char[] { '\r', '\n' };
            List<FieldRFC822> fieldsList = new List<FieldRFC822>();


            // Splitting on CR and LF separately leaves an empty entry after every CRLF line. These
            // non-header entries run the look-ahead that closes each field.
            string[] byLine = rawData.Split(delimiter);

            int header = -1;

            int done = 0;

            string field = string.Empty;
            string fieldContent = string.Empty;

            bool notice = false;
            bool end = false;

            bool records = false;

            // A header line starts a new field, and the non-header lines after it are appended to
            // its value. A field is emitted when the next line is a header or the input ends. done
            // is the index of the current line, used for the look-ahead.
            foreach (string s in byLine)
            {
                header = isFieldX(s);

                if (header != -1)
                {
                    field = s.Substring(0, header);

                    if (s.Length > field.Length)
                    {
                        fieldContent = s.Substring(header + 1).Trim();
                    }

                    // A header line replaces the previous field name. A header line followed
                    // directly by another header line is never emitted, because only non-header
                    // lines set notice.
                    records = true;
                }
                else
                {
                    if (records)
                    {
                        fieldContent = fieldContent + s;
                    }

                    if (done + 1 < byLine.Length)
                    {
                        // A boundary marker on the next line stops the walk after the current
                        // line, so only the top header block is read. A field not yet emitted at
                        // that point is dropped.
                        if (mimeb(byLine[done + 1]))
                        {
                            end = true;
                        }

                        if ((isFieldX(byLine[done + 1])) != -1)
                        {
                            notice = true;
                            records = false;
                        }
                    }
                    else
                    {
                        // The last line always closes the current field.
                        notice = true;
                        records = false;
                    }
                }
                if (notice == true)
                {
                    FieldRFC822 obj = new FieldRFC822();
                    obj.field = field;


                    obj.fieldValue = fieldContent;

                    if (field == "Content-Type" && fieldContent.Contains("multipart/report"))
                    {
                        int reportIndex = fieldContent.IndexOf("boundary", 0);

                        if (reportIndex != -1)
                        {
                            // Example: for boundary="abc"; the value starts 10 characters after
                            // the b of boundary. Its length is semiColon minus that b's index
                            // minus 11, which is 3 here, giving abc without the closing quote.
                            int semiColon = fieldContent.IndexOf(';', reportIndex + 1);
                            if (semiColon == -1)
                            {
                                semiColon = fieldContent.Length;
                            }
                            // Skips the 10 characters of boundary=" to take the text up to the
                            // next semicolon. If there is no semicolon after it, the text runs to
                            // the end of the field.
                            String boundryValue = fieldContent.Substring((reportIndex + 10), ((fieldContent.Length - (reportIndex + 10)) - (fieldContent.Length - semiColon) - 1)).Trim();
                            // The report section is the text from one occurrence of the boundary
                            // up to the next.
                            int reportStart = rawData.IndexOf(boundryValue, semiColon + 1);

                            if (reportStart != -1)
                            {
                                int reportEnd = rawData.IndexOf(boundryValue, reportStart + 1);

                                int reportLength = (reportEnd - reportStart);

                                string reportBy = rawData.Substring(reportStart, reportLength);

                                // The checks run in this order and each match overwrites the
                                // previous one, so the last listed code wins. Text containing both
                                // 550 and 554 yields 554.
                                if (reportBy.Contains("550"))
                                {
                                    obj.errorCode = "550 - Určená schránka není k dispozici.";
                                }
                                if (reportBy.Contains("551"))
                                {
                                    obj.errorCode = "551 - Uživatel není lokální.";
                                }
                                if (reportBy.Contains("552"))
                                {
                                    obj.errorCode = "552 - Uživatel nemá dostatek místa pro obdržení emailu.";
                                }
                                if (reportBy.Contains("553"))
                                {
                                    obj.errorCode = "553 - Uživatel není povolen.";
                                }
                                if (reportBy.Contains("554"))
                                {
                                    obj.errorCode = "554 - Transakce selhala.";
                                }
                                if (reportBy.Contains("521"))
                                {
                                    obj.errorCode = "521 - Doména neakceptuje email.";
                                }
                                if (reportBy.Contains("421"))
                                {
                                    obj.errorCode = "421 - Služba není k dispocizi.";
                                }

                            }
                        }
                    }

                    // This runs for every emitted field, not only Content-Type, and overrides any
                    // SMTP code. It takes the six characters after the first Status:, so Status:
                    // 5.1.1 gives 5.1.1.
                    if (rawData.Contains("Action: failed"))
                    {
                        int index = rawData.IndexOf("Action: failed", 0);

                        if (rawData.Contains("Status:"))
                        {
                            int statusIndex = rawData.IndexOf("Status:");
                            obj.errorCode = ((rawData.Substring(statusIndex + 7, 6)).Trim());

                        }
                    }

                    fieldsList.Add(obj);

                    notice = false;
                }

                if (end)
                    break;

                done++;


            }
            return fieldsList;

        }

        /// <summary>
        /// Builds the ugly message
        /// </summary>
        /// <param name="rawData">the malformed message (String)</param>
        private static MailMessage arseMessageBasic(string rawData)
        {
            MailMessage m = new MailMessage();
            List<FieldRFC822> mlist = Get_RFC822_Fields(rawData);
            // The status comes from the first field's errorCode, which carries any Action: failed
            // status because that status is set on every field. An empty code is recorded as OK.
            if (mlist[0] != null)
            {
                if (string.IsNullOrEmpty(mlist[0].errorCode))
                {
                    m.Headers.Add("X-StatusS", "OK");
                }
                else
                {
                    m.Headers.Add("X-StatusS", mlist[0].errorCode);
                }
            }

            foreach (FieldRFC822 item in mlist)
            {
                if (item.field == "Subject")
                {
                    m.Subject = item.fieldValue;
                }
                if (item.field == "To")
                {
                    m.To.Add(new System.Net.Mail.MailAddress(item.fieldValue));
                }
                // The Date header is reparsed and stored as local DateTime text for DeliveryCheck
                // to read back. An unparsable date is stored as the text of DateTime.MinValue.
                if (item.field == "Date")
                {
                    DateTime deliveredAt;
                    DateTime.TryParse(item.fieldValue, out deliveredAt);
                    m.Headers.Add("X-DateTimeS", deliveredAt.ToString());
                }



            }
            return m;
        }

        /// <summary>
        /// determins if RFC822 response is multipart mime
        /// </summary>
        /// <param name="text">response from POP3 Server</param>
        /// <returns>returns if true</returns>
        private static bool mimeb(string text)
        {
            // Only boundaries that begin with --_000 count, so other boundary styles do not end
            // the header walk.
            if (text.Contains("--_000"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// finds the header the response that is being evaluated
        /// </summary>
        /// <param name="text">response from the POP3 Server</param>
        /// <returns>the index of the colon that signifies the header</returns>
        private static int isFieldX(string text)
        {
            // Returns the index of the first colon, or -1 when that colon is missing, first, at
            // the end, or has a digit on either side. This keeps times and numbers from being read
            // as headers: Subject: test gives 7, and 12:00 ok gives -1.
            int result = -1;

            int index = text.IndexOf(':');

            if (index != 0 && index != -1 && index + 1 < text.Trim().Length)
            {
                int i = 0;

                char s = text[index - 1];

                if (int.TryParse(s.ToString(), out i) || int.TryParse(text[index + 1].ToString(), out i))
                {
                    result = -1;
                }
                else
                {
                    result = index;
                }
            }

            return result;
        }

        /// <summary>
        /// This method implements the looping recieve messages that are supplied from the POP3 SERVER
        /// 
        /// </summary>
        public void Initialize()
        {
            Initialize(false, null);
        }

        /// <summary>
        /// Initialize and DELETE MESSAGES if uid contains UID
        /// </summary>
        public void Initialize(bool delete, List<string> uid)
        {
            // Settings are reread on every call. The port must be numeric, or int.Parse throws
            // before any connection is made.
            pop3Server = cParametry.DejHodnotu("POP3ServerVypravna", _sessionID);
            pop3Port = int.Parse(cParametry.DejHodnotu("POP3PortVypravna", _sessionID));
            pop3User = cParametry.DejHodnotu("POP3UzivatelVypravna", _sessionID);
            pop3Password = cParametry.DejHodnotu(true, "POP3HesloVypravna", _sessionID);

            try
            {
                string message = string.Empty;
                bool success = false;
                //create a TCPClient class instance

                pClient = new TcpClient(pop3Server, pop3Port);

                //declare a networkstream to communicate back and forth with the POP3 server

                pNetworkStream = pClient.GetStream();

                //get the response from the POP3 Server

                pStreamReader = new StreamReader(pClient.GetStream());

                // The server speaks first, so the first line read is its greeting; after that each
                // command expects one +OK line.
                success = wasResultSuccess(pStreamReader.ReadLine(), ref message);

                if (!success)
                {
                    throw new Exception("POP3 Server vrátil chybu : " + message);
                }

                pSData = convertCommand("USER " + pop3User + pCRLF);
                pNetworkStream.Write(pSData, 0, pSData.Length);
                success = wasResultSuccess(pStreamReader.ReadLine(), ref message);

                if (!success)
                {
                    throw new Exception("POP3 Server vrátil chybu : " + message);
                }

                pSData = convertCommand("PASS " + pop3Password + pCRLF);
                pNetworkStream.Write(pSData, 0, pSData.Length);
                success = wasResultSuccess(pStreamReader.ReadLine(), ref message);


                if (!success)
                {
                    throw new Exception("POP3 Server vrátil chybu : " + message);
                }

                pSData = convertCommand("STAT" + pCRLF);
                pNetworkStream.Write(pSData, 0, pSData.Length);
                success = wasResultSuccess(pStreamReader.ReadLine(), ref message);

                if (!success)
                {
                    throw new Exception("POP3 Server vrátil chybu : " + message);
                }

                if (message == "")
                {
                    throw new Exception("POP3 Server vrátil chybu FirstHintException");
                }

                // The STAT reply states the message count and the mailbox size, e.g. "+OK 2 320".
                int numMessages = int.Parse(message.Substring(0, message.IndexOf(" ")).Trim());

                string line;
                bool deleteB = false;
                // Messages are fetched by number from 1 to numMessages. A message that is not a
                // report is read and then discarded.
                for (int i = 0; i < numMessages; i++)
                {
                    pSData = convertCommand("RETR " + (i + 1).ToString() + pCRLF);
                    pNetworkStream.Write(pSData, 0, pSData.Length);
                    // Discards the +OK reply to RETR.
                    line = pStreamReader.ReadLine();
                    string info = string.Empty;
                    bool mail = false;
                    deleteB = false;
                    // Reads until the lone "." terminator. The terminator is appended too, so info
                    // ends with ".\r\n".
                    while (line != ".")
                    {
                        line = pStreamReader.ReadLine();

                        // A single line mentioning multipart/report marks the whole message as a
                        // report.
                        if (line.Contains("multipart/report"))
                        {
                            mail = true;
                        }

                        // deleteB is reset for each message, so a match only marks the message
                        // it occurs in.
                        if (delete && uid.Count > 0)
                        {
                            foreach (string s in uid)
                            {
                                if (line.Contains(s))
                                {
                                    deleteB = true;
                                }
                            }
                        }

                        info = info + line + pCRLF;
                    }

                    // Only reports are stored or deleted. In delete mode nothing is stored, and
                    // mailBox and reportEml share the key i so DeliveryCheck can pair parsed and
                    // raw text.
                    if (mail)
                    {
                        if (!delete)
                        {
                            mailBox.Add(i, arseMessageBasic(info));
                            reportEml.Add(i, info);
                        }
                        if (deleteB)
                        {
                            // DELE only marks the message; the server removes it when the session
                            // ends with QUIT in the finally block.
                            pSData = convertCommand("DELE " + (i + 1).ToString() + pCRLF);
                            pNetworkStream.Write(pSData, 0, pSData.Length);
                            success = wasResultSuccess(pStreamReader.ReadLine(), ref message);
                            deleteB = false;
                        }

                    }

                }

            }

            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs even after an error so the session still ends with QUIT. The QUIT reply is
                // read before both streams are closed.
                if (pNetworkStream != null && pNetworkStream.CanWrite)
                {
                    pSData = convertCommand("QUIT" + pCRLF);
                    pNetworkStream.Write(pSData, 0, pSData.Length);
                    pStreamReader.ReadLine();
                    pNetworkStream.Close();
                    pStreamReader.Close();
                }
            }
        }

        /// <summary>
        /// One header field taken from a report: its name, its unfolded value and, when a failure
        /// status was found, that code.
        /// </summary>
        private class FieldRFC822
        {
            /// <summary>
            /// name of the fieldname in the header (eg X-me: this would be X-me)
            /// </summary>
            public string field;

            /// <summary>
            /// the value stored in the fieldname
            /// </summary>
            public string fieldValue;

            public DateTime deliveredAt;

            /// <summary>
            /// Empty by default, so arseMessageBasic records OK when no code was found.
            /// </summary>
            public string errorCode = string.Empty;

        }

    }

}
