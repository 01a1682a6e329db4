/*
 * Runs an XSL transformation whose output is treated as an error protocol, and checks the XML and
 * XSLT files with an XmlReader set to schema validation. The transformation runs on a worker
 * thread that writes into a temp file owned by the instance. Meanwhile the calling thread pumps
 * Windows Forms messages and watches the file size, aborting the worker once the file passes 20
 * MB. Transform returns true only when a run appended nothing to that file. GetProtokol then
 * builds a report from the file, using header and summary helpers from XSDValidace and limiting
 * the copied errors by MaxPocetVypsanychChyb.
 */
using System;
using System.Xml;
using System.Collections;
using System.Xml.Schema;
using System.IO;
using System.Xml.Xsl;
using System.Text;

namespace CYVETO.CYVETOFramework.ValidaceXML
{
    /// <summary>
    /// Třída kontroluje jestli je validní vstupní soubor xml a soubor s xslt transformací.
    /// Vrací true/teru. Po provedení validate() vrací pole errors jednotlivé chyby
    /// při načítání obou souborů.
    /// Slouží i pro transformaci xmlka xslt souborem (použití stejné jako u statické
    /// třídy Transform().
    /// </summary>
    public class XSLTransform
    {
        string xml_path, xslt_path;
        /// <summary>
        /// Replaced by the validator's list on each Validate call, so it holds only the messages of
        /// the latest validation.
        /// </summary>
        private ArrayList errors = new ArrayList();
        bool isValidXML, isValidXSLT;

        public XSLTransform()
        {}

        /// <summary>
        /// Each instance gets its own temp file, which Path.GetTempFileName creates empty; every
        /// Transform appends to it, so the protocol accumulates over all runs of one instance.
        /// </summary>
        string rndTmpPathForProtocolFile = Path.GetTempFileName();

        /// <summary>
        /// The protocol file is deleted only when the instance is finalized, so GetProtokol can
        /// read it any time before that.
        /// </summary>
        ~XSLTransform() {
            if (File.Exists(rndTmpPathForProtocolFile))
                File.Delete(rndTmpPathForProtocolFile);
        }

        public XSLTransform(string xml_path, string xslt_path)
        {
            this.xml_path = xml_path;
            this.xslt_path = xslt_path;
        }

        /// <summary>
        /// Length of the whole protocol file after the last run, earlier runs included; it decides
        /// whether a new run starts and whether GetProtokol reports an early stop.
        /// </summary>
        long velikostProtokolu = 0;
        /// <summary>
        /// Shared by the polling loop and the worker thread; the worker clears it when it finishes,
        /// fails or is aborted, which ends the loop.
        /// </summary>
        bool transfBezi = false;
        Exception chybaTransformace = null;
        /// <summary>
        /// The parameter is an array of the compiled transform, the input reader and the protocol
        /// writer, in that order, as built by transformace.
        /// </summary>
        private void inThreat(object par) { 
            try {
                object[] o = (object[])par;
                ((System.Xml.Xsl.XslCompiledTransform)o[0]).Transform((XmlReader)o[1], null, (StreamWriter)o[2]);
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex) { 
                // The error goes back to the caller of transformace (thrown on this thread it
                // would end the process); clearing the flag ends its polling loop.
                chybaTransformace = ex;
                transfBezi = false;
            }
            finally { transfBezi = false; }
        }

        /// <summary>
        /// Serves both as the abort limit while a transformation runs and as the threshold above
        /// which later runs are skipped.
        /// </summary>
        private static long velikostProUkonceni {
            get { // 20 MB
                return 20971520;
            }
        }

        /// <summary>
        /// Returns true only if the transformation appended nothing to the protocol file, and false
        /// without running when an earlier run left the file above the limit.
        /// </summary>
        private bool transformace(string xml_path, string xslt_path, Encoding encoding)
        {
            bool vraceni = false;

            // For example, after a run that stopped at 21 MB, velikostProtokolu stays above
            // 20971520, so every later call returns false without loading anything.
            if (velikostProUkonceni > velikostProtokolu)
            {

                System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();

                xslt.Load(xslt_path);

                StreamWriter pomocnyStream = null;
                StreamReader xmlReader = null;
                XmlReader xreaderVnItem = null;
                
                try
                {
                    // The writer is opened in append mode, so the offset taken next is the current
                    // end of the file, and this run's output is detected by comparing against it.
                    pomocnyStream = new StreamWriter(rndTmpPathForProtocolFile, true);
                    
                    long pozice_pred = pomocnyStream.BaseStream.Position;

                    xmlReader = new StreamReader(xml_path, encoding);
                    xreaderVnItem = XmlReader.Create(xmlReader);
                    xreaderVnItem.ReadOuterXml();

                    // The flag is set before the thread starts, so the loop below doesn't read a
                    // stale false and exit at once; the previous error is cleared so only this
                    // run's failure is rethrown.
                    transfBezi = true;
                    chybaTransformace = null;

                    System.Threading.Thread thrd = null;
                    try
                    {
                        thrd = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(inThreat));
                        thrd.Start(new object[] { xslt, xreaderVnItem, pomocnyStream });

                        FileInfo fi = null;
                        while (transfBezi)
                        {
                            // uvolnuji se vacuum = aby se zarucilo rychlejsi, plynulejsi, takze rychlejsi vypsani
                            try
                            {
                                // Processes the calling thread's pending Windows Forms messages
                                // while it waits; any exception from this call is ignored.
                                System.Windows.Forms.Application.DoEvents();
                            }
                            catch { }

                            // The size is read from disk, so only data the writer has already
                            // flushed counts toward the limit.
                            fi = new FileInfo(rndTmpPathForProtocolFile);
                            if (fi.Length > velikostProUkonceni)
                            {
                                // The flag is cleared and the worker aborted before the closing
                                // note is written to the same writer.
                                transfBezi = false;
                                if (thrd != null)
                                    thrd.Abort();
                                pomocnyStream.WriteLine();
                                pomocnyStream.WriteLine();
                                // The size is given in whole megabytes by integer division, e.g.
                                // 22,020,096 bytes gives 21 MB.
                                string msg = "Velikost chybového protokolu dosáhla " + Convert.ToInt32(fi.Length / (1024 * 1024)).ToString() + "MB, XSL transformace byla předčasně ukončena.";
                                pomocnyStream.WriteLine(msg);
                                // The handler just below catches and swallows this exception; the
                                // caller gets false because the note moved the position, not an
                                // exception.
                                throw new Exception(msg);
                            }

                            // The size is checked about twice per second.
                            System.Threading.Thread.Sleep(500); // kick oslabuji, jen kde to jde
                        }
                    }
                    catch
                    {
                        transfBezi = false;
                        if (thrd != null)
                            thrd.Abort();
                    }
                    finally
                    {
                        // Recorded before any rethrow, so GetProtokol and the next run see the
                        // size even when the transformation failed.
                        velikostProtokolu = pomocnyStream.BaseStream.Length;
                        transfBezi = false;
                        pomocnyStream.Flush();
                    }
                    // An exception stored by the worker is rethrown on this thread and passes
                    // through the outer handler, which closes the streams.
                    if (chybaTransformace != null)
                        throw chybaTransformace;
                    vraceni = pomocnyStream.BaseStream.Position == pozice_pred;

                    pomocnyStream.Close();
                }
                catch
                {
                    // Each stream is closed before rethrowing and set to null, so the finally
                    // block does not close it again.
                    if (xreaderVnItem != null) { xreaderVnItem.Close(); xreaderVnItem = null; }
                    if (xmlReader != null) { xmlReader.Close(); xmlReader = null; }
                    if (pomocnyStream != null) { pomocnyStream.Close(); pomocnyStream = null; }
                    throw;
                }
                finally
                {
                    transfBezi = false;
                    if (xreaderVnItem != null) { xreaderVnItem.Close(); xreaderVnItem = null; }
                    if (xmlReader != null) { xmlReader.Close(); xmlReader = null; }
                    if (pomocnyStream != null) { pomocnyStream.Close(); pomocnyStream = null; }
                    
                }
            }
            return vraceni;
        }

        public bool Transform()
        {
            // Without an explicit encoding, the XML input is read as UTF-16 (Encoding.Unicode),
            // using the paths given to the constructor.
            return transformace(xml_path, xslt_path, Encoding.Unicode);
        }
        public bool Transform(string xml_path, string xslt_path)
        {
            return transformace(xml_path, xslt_path, Encoding.Unicode);
        }
        public bool Transform(string xml_path, string xslt_path, Encoding encoding)
        {
            return transformace(xml_path, xslt_path, encoding);
        }

        public ArrayList Validate()
        {
            // One validator checks both files, so its error list holds the XML messages followed
            // by the XSLT ones.
            validatorr validator = new validatorr();
            isValidXML = validator.validate(xml_path);
            // The validator's flag is only ever cleared, so if the XML failed this result is false
            // too, whatever the XSLT contains.
            isValidXSLT = validator.validate(xslt_path);
            errors = validator.getErrorList();
            return errors;
        }

        /// <summary>
        /// Runs a full validation on each call and is true only if neither file produced a message.
        /// </summary>
        public bool IsValid()
        {
            Validate();
            return isValidXML && isValidXSLT;
        }

        /// <summary>
        /// Number of "Chyba:" lines after which the protocol stops being copied; -1 means no limit.
        /// </summary>
        int maxPocetVypsanychChyb = 5;
        public int MaxPocetVypsanychChyb {
            get { return this.maxPocetVypsanychChyb; }
            set { 
                this.maxPocetVypsanychChyb = value;
                if (this.maxPocetVypsanychChyb < -1) this.maxPocetVypsanychChyb = -1; // -1 -> jakkoliv dlouhé -> tj. nezorezávat
            }
        }

        /// <summary>
        /// Builds the report from the protocol file as written so far by all runs of this instance.
        /// </summary>
        public string GetProtokol(DateTime dateTimeNow, string loginName, string jmenoZamestnance)
        {
            StreamReader mSR = null;
            StringBuilder bufProtokol = null;
            try
            {
                mSR = new StreamReader(rndTmpPathForProtocolFile);
                
                ValidaceXML.XSDValidace vxsdValidace = new XSDValidace();
                bufProtokol = vxsdValidace.vratHlavickuProtokolu(bufProtokol, xml_path, dateTimeNow, loginName, jmenoZamestnance);
                // Uses the size stored by the last transformation, so the early-stop note appears
                // only when that run went past the limit.
                if (velikostProtokolu > velikostProUkonceni)
                    bufProtokol.AppendLine("Velikost chybového protokolu dosáhla " + Convert.ToInt32(velikostProtokolu / (1024*1024)).ToString() + "MB, XSL transformace byla předčasně ukončena.");

                int od1 = 0;
                
                string lineBuf = null;
                
                // Once this is cleared, no more lines are copied, but the loop keeps reading so
                // every error is still counted.
                bool xslUkonceniRadku = true;
                
                while ((lineBuf = mSR.ReadLine()) != null)
                {
                    // The blank line that stops copying is still copied, because this check runs
                    // before the flag is cleared.
                    if (xslUkonceniRadku)
                        bufProtokol.AppendLine(lineBuf);
                        
                    if (lineBuf.StartsWith("Chyba:")) 
                        od1++;

                    // Example with limit 5: after the fifth "Chyba:" line, the next blank line
                    // stops copying; a sixth and seventh error are still counted, so od1 ends at
                    // 7. With limit 0, copying stops at the first blank line.
                    if (maxPocetVypsanychChyb >= 0 && od1 >= maxPocetVypsanychChyb)
                    { 
                        if(lineBuf.Trim() == "")
                            xslUkonceniRadku = false;
                    }
                }
                // Passes the full error count, the limit and, after an early stop, an extra note
                // to the helper that appends the summary.
                vxsdValidace.vlozPocetChybAUpozorneniDoProtokolu(bufProtokol, od1, velikostProtokolu > velikostProUkonceni ? "(do předčasného ukončení)" : null, 0, null, maxPocetVypsanychChyb);
            }
            catch
            {
                if (mSR != null) { mSR.Close(); mSR = null; }
                throw;
            }
            finally
            {
                if (mSR != null)
                { mSR.Close(); mSR = null; }
            }
            return bufProtokol.ToString();
        }


        /// <summary>
        /// Returns the list from the last Validate call, or an empty list before the first one.
        /// </summary>
        public ArrayList GetErrorList()
        {
            return errors;
        }
    }

    /// <summary>
    /// Trida pro vnitřní použití v knihovně - validace první připravena + krátká dokumentace
    /// - jen dokumentace!!!
    /// </summary>
    /// <example>
    /// Příklad kontroly správnosti xml struktury proti schematu xsd a procházení pole chybové hlášky:
    /// <code>
    /// validatorr validator = new validatorr();
    /// validator.validate("nastaveni.xml");
    /// if (validator.getErrorList().Count > 0) 
    /// {
    ///       foreach (Object obj in validator.getErrorList()) {
    ///             System.Diagnostics.Debug.WriteLine(obj.ToString());
    ///         	}
    ///        }
    /// </code>
    /// </example>
    internal class validatorr
    {
        /// <summary>
        /// Starts true and is only ever set to false, so one failure stays recorded for all later
        /// validate calls on the same instance.
        /// </summary>
        private bool isValidated = true;
        
        public ArrayList errors = new ArrayList();
        
        public validatorr()
        {}

        public validatorr(string xmlpath) {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationEventHandler += new ValidationEventHandler (MyValidationEventHandler);
            XmlTextReader textReader = new XmlTextReader(xmlpath);
            // With no resolver, the reader does not fetch external resources the document refers
            // to.
            textReader.XmlResolver = null;
            XmlReader reader = XmlReader.Create(textReader, settings);
            try {
                // Reading to the end drives the validation: schema messages reach the handler,
                // while a document that isn't well-formed throws XmlException and stops the
                // reading.
                while (reader.Read()) {}
                }
            catch (XmlException xe) {
                // The reader error goes into the same list as the validation messages.
                errors.Add(xe.Message);
                isValidated = false;
                }
            finally {
                reader.Close();
                }
            }

        /// <summary>
        ///  Poznámka: není implementované - asi nebude, protože je v tomto schematu vázáno na soubory nastaveni.xml a interface.xml
        /// </summary>

        public void validate() {
            }

        /// <summary>
        /// Přijímá cestu k souboru xmlka, načte jeho strukturu a provede validaci xmlka podle xsd schematu
        /// @param xmlpath cesta k xml souboru ke kontrole
        /// @return vrací true - validní, false - není validní
        /// </summary>
        /// <example>
        /// Příklad kontroly správnosti xml struktury proti schematu xsd:
        /// <code>
        /// validatorr validator = new validatorr();
        /// if(validator.validate("nastaveni.xml")) {
        ///       validator.getErrorList(); //pole chyb
        ///       }
        /// </code>
        /// </example>

        public bool validate(string xmlpath) {
    	    XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationEventHandler += new ValidationEventHandler (MyValidationEventHandler);
            XmlTextReader textReader = new XmlTextReader(xmlpath);
            textReader.XmlResolver = null;
            XmlReader reader = XmlReader.Create(textReader, settings);
            try {
                while (reader.Read()) {}
                }
            catch (XmlException xe) {
                errors.Add(xe.Message);
                isValidated = false;
                }
            finally {
                reader.Close();
                }
            // This is the cumulative flag, not only the result for this file.
            return isValidated;
            }

        /// <summary>
        /// Vrací výsledek validace provedené v konstruktoru
        /// @return vrací true - validní, false - není validní
        /// </summary>
        /// <example>
        /// Příklad kontroly správnosti xml struktury proti schematu xsd:
        /// <code>
        /// validatorr validator = new validatorr("nastaveni.xml");
        /// if(validator.isValid()) {
        ///       validator.getErrorList(); //pole chyb
        ///       }
        /// </code>
        /// </example>

        public bool isValid() {
            return isValidated; 
            }

        /// <summary>
        /// Because this handler is attached, validation problems are collected here instead of
        /// being thrown.
        /// </summary>
        private void MyValidationEventHandler (object sender, ValidationEventArgs args)
        {
   	        errors.Add(args.Message);
   	        isValidated = false;
        }
        
        /// <summary>
        /// Returns the live list, so later validate calls on the instance add to what the caller
        /// holds.
        /// </summary>
        public ArrayList getErrorList() {
    	    return errors;
        }
    }
}
