using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.ValidaceXML
{
    /// <summary>
    /// Tato třída se používá k ověřování XML proti XSD šablonám. Cesty k XSD souborům se třídě předávají při volání validace.
    /// </summary>
    public class XSDValidace
    {
        /// <summary>
        /// Jméno atributu na akutálním řádku při validaci
        /// </summary>
        private string attributeName = null;
        /// <summary>
        /// Hodnota atributu na aktuálním řádku při validaci
        /// </summary>
        private string attributeValue = null;
        /// <summary>
        /// Obsahuje protokol chyb, které se objeví při běhu validace
        /// </summary>
        private System.Text.StringBuilder protokol = null;
        /// <summary>
        /// Příznak, že je potřeba vypsat chybu do protokolu na aktuálním řádku
        /// </summary>
        private bool chyba = false;

        /// <summary>
        /// Validující reader, který právě prochází XML
        /// </summary>
        private XmlValidatingReader xvr = null;

        /// <summary>
        /// Seznam chybových hlášení s čísly řádků
        /// </summary>
        private List<KeyValuePair<string, int>> lstErrorMessages = null;

        /// <summary>
        /// Počet chyb nalezených při validaci
        /// </summary>
        private int pocetChyb = 0;

        /// <summary>
        /// Počet upozornění nalezených při validaci
        /// </summary>
        private int pocetUpozor = 0;

        /// <summary>
        /// Maximální počet chyb, které bude validátor vypisovat
        /// </summary>
        private int maxPocetVypsanychChyb = 5;
        /// <summary>
        /// Výpis textu v protokolu o validaci - vstup souboru
        /// </summary>
        private string protokolTextSoubor = "Soubor";
        /// <summary>
        /// Výpis textu v protokolu o validaci - provedl
        /// </summary>
        private string protokolTextProvedl = "Provedl";
        /// <summary>
        /// Výpis textu v protokolu o validaci - číslo řádku v XML
        /// </summary>
        private string protokolTextCisloRadkuVXML = "Číslo řádku v XML";
        /// <summary>
        /// Výpis textu v protokolu o validaci - název tabulky v databázi rezervačního systému
        /// </summary>
        private string protokolTextNazevTabulky = "Název tabulky";
        /// <summary>
        /// Výpis textu v protokolu o validaci - název sloupce v databázi rezervačního systému
        /// </summary>
        private string protokolTextNazevSloupce = "Název sloupce";
        /// <summary>
        /// Výpis textu v protokolu o validaci - provedl
        /// </summary>
        private string protokolHodnotaKdoProvedl = null;

        /// <summary>
        /// indikuje, jestli se má vypisovat závažnost chyby
        /// </summary>
        private bool protokolVypisovatZavaznost = true;

        /// <summary>
        /// indikuje, jestli se má v logu o validaci vypisovat počet chyb a upozornění
        /// </summary>
        private bool protokolVypisovatPocetChyb = true;

        /// <summary>
        /// indikuje, jestli se má v logu o validaci vypisovat hlavička
        /// </summary>
        private bool protokolVypisovatHlavicku = true;

        /// <summary>
        /// indikuje, jestli se má v logu o validaci vypisovat text "Validace XSD šablonou dokončena."
        /// </summary>
        private bool protokolVypisovatValidaceDokoncena = true;

        /// <summary>
        /// vlastní tělo vyjímky
        /// </summary>
        [Serializable()]
        public class XmlValidationException : System.Exception
        {
            /// <summary>
            /// Carried through serialization by the protected constructor and GetObjectData under
            /// the key "protokol"; both sides must use the same key.
            /// </summary>
            private string protokol = null;

            /// <summary>
            /// vyjímka o validaci XML - konstruktor vyjmky
            /// </summary>
            public XmlValidationException() : base() { }
            /// <summary>
            /// vyjímka o validaci XML - konstruktor vyjmky s chybovým hlášením
            /// </summary>
            /// <param name="message">chybové hlášení</param>
            public XmlValidationException(string message) : base(message) { }
            /// <summary>
            /// Vyjímka o validaci XML - konstruktor třídy
            /// </summary>
            /// <param name="info">manipulace s informacemi o serializaci</param>
            /// <param name="context">kontext serializace</param>
            protected XmlValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
            {
                // Reads the key written in GetObjectData; a stream without it makes GetString
                // throw during deserialization.
                this.protokol = info.GetString("protokol");
            }
            /// <summary>
            /// serializace vyjímky na příslušné informace
            /// </summary>
            /// <param name="info">manipulace s informacemi o serializaci</param>
            /// <param name="context">kontext pro serializaci</param>
            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // The base call must come first so the message and stack trace are stored
                // alongside the extra field.
                base.GetObjectData(info, context);
                info.AddValue("protokol", this.protokol);
            }
            /// <summary>
            /// protokol chyb
            /// </summary>
            public string Protokol
            {
                // Plain field access; the validator shown never sets or throws this exception
                // itself, so callers fill it.
                set { this.protokol = value; }
                get { return this.protokol; }
            }
        }
        /// <summary>
        /// Právě obalí metodu "bool ObsahujeSchemaLocation(string xmlFilePath, string xsdPath)"'. Pouze nemusíme určovat cestu k XSD šabloně proti které chceme validaci provádět. Obsahuje tedy kromě cesty k souboru i schemaLocation atribut.
        /// </summary>
        /// <param name="xmlFilePath">cesta k souboru</param>
        /// <returns>boolean</returns>
        public static bool ObsahujeSchemaLocation(string xmlFilePath)
        {
            // A null path means any schemaLocation attribute counts, whatever schema it names.
            return ObsahujeSchemaLocation(xmlFilePath, null);
        }
        /// <summary>
        /// Metoda testuje jestli soubor XML obsahuje nebo neobsahuje atribut schemaLocation. Pokud je zadána cesta k XSD šabloně, musí ji atribut obsahovat.
        /// </summary>
        /// <param name="xmlFilePath">cesta k souboru XML</param>
        /// <param name="xsdPath">cesta k XSD šabloně proti které probíhá validace</param>
        /// <returns>true - vyskytuje se v něm atribut schemaLocation, false - nevyskytuje se v něm atribut schemaLocation</returns>
        public static bool ObsahujeSchemaLocation(string xmlFilePath, string xsdPath)
        {
            //defaulní návratová hodnota = false - neobsahuje schemalocation
            bool schemaLocation = false;

            //Načtení XML souboru
            XmlTextReader xr = null;
            try
            {
                // Only the opening of the file is scanned, so large files stay cheap: the loop
                // stops at the ISPROFIN attributes or at the first VETA element.
                xr = new XmlTextReader(xmlFilePath);
                // With no resolver, external entities and DTD references are not fetched while
                // scanning.
                xr.XmlResolver = null;

                while (xr.Read())
                {
                    if (xr.NodeType == XmlNodeType.Element)
                    {
                        // Only attributes of an ISPROFIN element are inspected, compared
                        // case-insensitively; a schemaLocation on any other element is ignored.
                        if (xr.LocalName.ToUpper() == "ISPROFIN")
                        {
                            //iterace do doby než skončí
                            //hled atribut schemaLocation
                            while (xr.MoveToNextAttribute())
                            {
                                // Matches both "schemaLocation" and "xsi:schemaLocation" in any
                                // case; LocalName normally has no prefix already, so the Replace
                                // only matters for odd input.
                                if (xr.LocalName.ToLower().Trim().Replace("xsi:", "") == "schemalocation")
                                {
                                    if (!String.IsNullOrEmpty(xsdPath))
                                    {
                                        // The path is matched as a case-insensitive substring of
                                        // the attribute value; a value containing "<!--" is
                                        // rejected even if the path is present.
                                        if (!xr.Value.Contains("<!--") && xr.Value.ToLower().Contains(xsdPath.ToLower()))
                                        {
                                            schemaLocation = true;
                                        }
                                    }
                                    else
                                    {
                                        schemaLocation = true;
                                    }

                                    // Returns on the first schemaLocation found, so a second one
                                    // on the same element is never checked.
                                    return schemaLocation;
                                }
                            }
                        }
                        // VETA elements are data rows; reaching one means the root attributes are
                        // past, so scanning stops with false.
                        if (xr.LocalName.ToUpper() == "VETA")
                        {
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Runs also when the file is missing or malformed; the exception still propagates
                // to the caller.
                if (xr != null)
                {
                    xr.Close();
                    xr = null;
                }
            }

            //jiná akce jak atribut schmeaLocation nenalezena
            return schemaLocation;
        }

        /// <summary>
        /// Validuje XML soubor proti jedné nebo více XSD šablonám
        /// </summary>
        /// <returns>true - validace se povedla, false - validace se nepovedla</returns>
        public bool ValidujXML(string xmlFilePath, string loginName, string jmenoZamestnance)
        {
            // -1 and null progress mean no element count and no progress display; the schema list
            // is null too.
            return this.ValidujXML(xmlFilePath, DateTime.Now, loginName, jmenoZamestnance, -1, null, null);
        }
        /// <summary>
        /// Validuje XML soubor proti jedné nebo více XSD šablonám
        /// </summary>
        /// <param name="xmlFilePath">cesta k XML souboru</param>
        /// <param name="dateTimeNow">datum, kdy byla metoda validace spuštěna</param>
        /// <param name="loginName">Login jméno zaměstnance prostřednictvím kterého je aplikace spuštěna.</param>
        /// <param name="jmenoZamestnance">Jméno a příjmení zaměstnance prostřednictvím kterého je aplikace spuštěna.</param>
        /// <param name="pocetStartElementu">Počet elementů pro opakovanou validaci, při validaci se nepoužívá.</param>
        /// <param name="progressText">Text, který se uživateli v progres formu zobrazí</param>
        /// <param name="progress">Proměnná, která dovoluje postupně zobrazovat vývoj ve validaci XML šabloně</param>
        /// <returns></returns>
        public bool ValidujXML(string xmlFilePath, DateTime dateTimeNow, string loginName, string jmenoZamestnance, int pocetStartElementu, string progressText, CYVETO.CYVETOFramework.Interfaces.IProgress progress)
        {
            // A null schema list leaves only schemas referenced by the document itself, through
            // the validating reader.
            return this.ValidujXML(xmlFilePath, null, dateTimeNow, loginName, jmenoZamestnance, pocetStartElementu, progressText, progress);
        }
        /// <summary>
        /// Validuje XML soubor proti jedné nebo více XSD šablonám
        /// </summary>
        /// <param name="xmlFilePath">cesta k XML souboru</param>
        /// <param name="xsdFileNames">cesty k XSD šablonám proti kterým se bude validace provádět</param>
        /// <param name="dateTimeNow">datum, kdy byla metoda validace spuštěna</param>
        /// <param name="loginName">Login jméno zaměstnance prostřednictvím kterého je aplikace spuštěna.</param>
        /// <param name="jmenoZamestnance">Jméno a příjmení zaměstnance prostřednictvím kterého je aplikace spuštěna.</param>
        /// <param name="pocetStartElementu">Počet elementů pro opakovanou validaci, při validaci se nepoužívá.</param>
        /// <param name="progressText">Text, který se uživateli v progres formu zobrazí</param>
        /// <param name="progress">Proměnná, která dovoluje postupně zobrazovat vývoj ve validaci XML šabloně</param>
        /// <returns></returns>
        public bool ValidujXML(string xmlFilePath, string[] xsdFileNames, DateTime dateTimeNow, string loginName, string jmenoZamestnance, int pocetStartElementu, string progressText, CYVETO.CYVETOFramework.Interfaces.IProgress progress)
        {
            // A null reader makes the main overload open xmlFilePath from disk.
            return this.ValidujXML(null, xmlFilePath, xsdFileNames, dateTimeNow, loginName, jmenoZamestnance, pocetStartElementu, progressText, progress);
        }
        /// <summary>
        /// Validuje XML soubor proti jedné nebo více XSD šablonám
        /// </summary>
        /// <param name="xmlTextReader">
        /// Zdroj XML dat, pokud je null, otevře se soubor xmlFilePath
        /// </param>
        /// <param name="xmlFilePath">cesta k XML souboru</param>
        /// <param name="xsdFileNames">cesty k XSD šablonám proti kterým se bude validace provádět</param>
        /// <param name="dateTimeNow">datum, kdy byla metoda validace spuštěna</param>
        /// <param name="loginName">Login jméno zaměstnance prostřednictvím kterého je aplikace spuštěna.</param>
        /// <param name="jmenoZamestnance">Jméno a příjmení zaměstnance prostřednictvím kterého je aplikace spuštěna.</param>
        /// <param name="pocetStartElementu">Počet elementů pro opakovanou validaci, při validaci se nepoužívá.</param>
        /// <param name="progressText">Text, který se uživateli v progres formu zobrazí</param>
        /// <param name="progress">Proměnná, která dovoluje postupně zobrazovat vývoj ve validaci XML šabloně</param>
        /// <returns></returns>
        public bool ValidujXML(TextReader xmlTextReader, string xmlFilePath, string[] xsdFileNames, DateTime dateTimeNow, string loginName, string jmenoZamestnance, int pocetStartElementu, string progressText, CYVETO.CYVETOFramework.Interfaces.IProgress progress)
        {

            // Stays false unless the run finishes with zero errors and zero warnings; an exception
            // before the end also yields false.
            bool noError = false;

            // Counters and the message list are reset per call, so the properties always describe
            // only the last run.
            lstErrorMessages = null;
            this.pocetChyb = 0;
            this.pocetUpozor = 0;

            //sebrání informací o elementu, aby se dal určit název tabulky a název sloupce v databázi čipovky
            string localNameElementu = "nezjištěno";
            // Placeholder values appear in the log when an error comes before any element or text
            // has been read.
            string elementValue = "nezjištěna";
            // Holds the last element at depth 0 or 1, shown as the table name in the log.
            string localNameElementuLast = "nezjištěno";

            //indikuje kolik elementů bylo již přečteno - během průchodu šablonou
            int pocetElementu = 0;

            //Je zde úplná inicializace protokolu o validaci
            this.protokol = null;

            //čte XML soubor
            XmlTextReader xtr = null;

            // Progress is scaled 0..100 and driven by stream position, not element count.
            if (progress != null)
            {
                if (String.IsNullOrEmpty(progressText))
                {
                    progressText = "Probíhá validace dat XSD šablonou...";
                }
                progress.CurrentActionText = progressText;
                // 100 steps so CurrentPosition can be assigned directly as a percentage.
                progress.MaxCountItems = 100;
                progress.CurrentPosition = 0;
                progress.CurrentProgressItemText = "Probíhá inicializace validace...";
            }

            try
            {
                //Hlavička protokolu
                if (this.protokolVypisovatHlavicku)
                {
                    // The header ends with the count placeholder, filled in after validation by
                    // vlozPocetChybAUpozorneniDoProtokolu.
                    this.protokol = vratHlavickuProtokolu(protokol, xmlFilePath, dateTimeNow, loginName, jmenoZamestnance);
                }
                else
                {
                    if (this.protokol != null)
                    {
                        // Reused builder is cleared so text from a previous run is never mixed in.
                        this.protokol.Remove(0, this.protokol.Length);
                    }
                    else
                    {
                        this.protokol = new StringBuilder();
                    }
                }

                //Otevře XML v textReader
                if (xmlTextReader == null)
                {
                    // The stream is opened in Open mode only, so a missing file throws before
                    // validation and leaves the log without the "Důvod" line.
                    xmlTextReader = new StreamReader(new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                }

                //Informace o načítání XSD šablony
                if (progress != null)
                {
                    // Shown before schemas are added, because loading referenced schemas may reach
                    // the network.
                    progress.CurrentProgressItemText = "Probíhá stahování aktuální XSD šablony ze serveru...";
                }

                //vytváří xmlTextReader zdroj dat pro výtvoření validátoru XML (proti XSD lze ověřovat jen s pomocí) XmlValidatingReader
                xtr = new XmlTextReader(xmlTextReader);
                // DTDs are skipped rather than rejected, so files with a DOCTYPE still validate
                // against XSD.
                xtr.DtdProcessing = DtdProcessing.Ignore;

                //validování proti XSD aktuálnímu
                this.xvr = new XmlValidatingReader(xtr);

                // Any exception in here, including a missing schema file, is recorded as one error
                // and the run still produces a full log.
                try
                {
                    //probíhá navázání XSD
                    //xsdFileNames je pole cest k XSD souborům
                    if (xsdFileNames != null && xsdFileNames.Length > 0)
                    {
                        foreach (string xsdFileName in xsdFileNames)
                        {
                            // Empty entries in the schema list are skipped silently; a non-empty
                            // path that does not exist stops validation.
                            if (!String.IsNullOrEmpty(xsdFileName))
                            {
                                if (File.Exists(xsdFileName))
                                {
                                    // Null namespace lets the target namespace be taken from the
                                    // schema file itself.
                                    xvr.Schemas.Add(null, xsdFileName);
                                }
                                else
                                {
                                    throw new Exception("Soubor šablony '" + Path.GetFileName(xsdFileName) + "' nebyl na serveru nalezen.");
                                }
                            }
                        }
                    }

                    xvr.ValidationType = ValidationType.Schema;

                    // Without a handler the reader would throw on the first validation error; with
                    // it, all errors are collected and reading continues.
                    xvr.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(this.xvr_ValidationEventHandler);

                    // The handler fires during Read, so it sets chyba before the detail block
                    // below runs for the same node.
                    while (xvr.Read())
                    {
                        localNameElementu = xvr.LocalName;
                        // Keeps the last text or attribute value so the log can show the value
                        // that failed.
                        if (xvr.NodeType == XmlNodeType.Text || xvr.NodeType == XmlNodeType.Attribute)
                        {
                            elementValue = xvr.Value;
                        }

                        //vytvoření indikátoru průběhu
                        if (xvr.NodeType == XmlNodeType.Element)
                        {
                            pocetElementu++;

                            //Při první iteraci je nutné upozornit, že probíhá zpracování
                            if (xvr.Depth == 0 && progress != null)
                            {
                                progress.CurrentProgressItemText = "0% hotovo";
                            }

                            // Depth 0 is the root and depth 1 a row element, so the table name
                            // changes only on those levels.
                            if (xvr.Depth < 2)
                            {
                                localNameElementuLast = localNameElementu;
                            }
                        }

                        if (xvr.NodeType == XmlNodeType.EndElement)
                        {
                            // Updating only on shallow end elements keeps progress calls
                            // infrequent on large files.
                            if (xvr.Depth < 3 && progress != null)
                            {
                                // A caller-supplied reader that is not a StreamReader leaves the
                                // percentage unchanged until the end.
                                if (xmlTextReader is StreamReader)
                                {
                                    // The long cast avoids overflow: for a 30 MB stream 100 *
                                    // 30000000 exceeds int. Position 1500 of 6000 gives 25.
                                    // Buffering makes Position run ahead of the parsed data.
                                    progress.CurrentPosition = Convert.ToInt32(((long)100 * (((StreamReader)xmlTextReader).BaseStream.Position)) / ((StreamReader)xmlTextReader).BaseStream.Length);
                                }
                                progress.CurrentProgressItemText = progress.CurrentPosition.ToString() + "% hotovo";

                            }
                        }

                        // Details are written only for errors below the display limit, since the
                        // handler sets chyba only then.
                        if (this.chyba)
                        {
                            // An empty label text turns off that line of the log.
                            if (!String.IsNullOrEmpty(this.protokolTextCisloRadkuVXML))
                            {

                                this.protokol.Append(this.protokolTextCisloRadkuVXML);
                                this.protokol.Append(": ");
                                this.protokol.Append(xvr.LineNumber.ToString());
                                this.protokol.AppendLine();
                            }
                            if (!String.IsNullOrEmpty(this.protokolTextNazevTabulky))
                            {
                                this.protokol.Append(this.protokolTextNazevTabulky);
                                this.protokol.Append(": ");
                                this.protokol.Append(localNameElementuLast);
                                this.protokol.AppendLine();
                            }
                            if (!String.IsNullOrEmpty(this.protokolTextNazevSloupce))
                            {
                                this.protokol.Append(this.protokolTextNazevSloupce);
                                this.protokol.Append(": ");
                                // For an attribute error the attribute name is shown as the
                                // column, otherwise the current element name.
                                this.protokol.Append(String.IsNullOrEmpty(this.attributeName) ? localNameElementu : this.attributeName);
                                this.protokol.AppendLine();
                            }
                            this.protokol.Append("Hodnota: ");
                            this.protokol.Append(String.IsNullOrEmpty(this.attributeValue) ? elementValue : this.attributeValue);
                            this.protokol.AppendLine();
                        }

                        if (xvr.NodeType == XmlNodeType.EndElement)
                        {
                            // Cleared after each end element so a later empty element does not
                            // report the previous value.
                            elementValue = null;
                        }

                        // Reset every iteration so details are written once per reported error.
                        this.chyba = false;
                    }
                }
                //chytá jakoukoli vyjímku vzniklou během validace
                catch (Exception exValid)
                {
                    // A blank line separates the exception from previous entries only if something
                    // is already in the log.
                    if (this.protokol.Length > 0)
                    {
                        this.protokol.AppendLine();
                    }
                    this.protokol.Append("Důvod neúspěšné validace: ");
                    this.protokol.AppendLine(exValid.Message);
                    this.protokol.AppendLine();

                    // An exception counts as one error, so the result is false even when no
                    // validation event fired.
                    this.pocetChyb++;
                    if (lstErrorMessages == null)
                    {
                        lstErrorMessages = new List<KeyValuePair<string, int>>();
                    }
                    // Line 0 marks a message that did not come from a validation event.
                    lstErrorMessages.Add(new KeyValuePair<string, int>(exValid.Message, 0));
                }

                //uvedení progresu na steposzet procent
                if (progress != null)
                {
                    // Forced to 100 also after an exception, so the progress display always
                    // finishes.
                    progress.CurrentPosition = 100;
                    progress.CurrentProgressItemText = "100% hotovo";
                }

                // Must run before the translations below, which would otherwise alter the "Error"
                // part of the placeholder-free text consistently but not the numbers.
                vlozPocetChybAUpozorneniDoProtokolu(this.protokol, this.pocetChyb, null, this.pocetUpozor, null, this.maxPocetVypsanychChyb);


                // The namespace with the colon is removed first; reversing the order would leave
                // stray colons.
                this.protokol.Replace("http://xml.vendor.example/isprofin/xmlSchema.xsd:", "");
                this.protokol.Replace("http://xml.vendor.example/isprofin/xmlSchema.xsd", "");
                // Order matters: longer English phrases are translated before the short words
                // "attribute", "Error", "Warning" and "The ", which would otherwise break the
                // phrase matches.
                this.protokol.Replace("element has an invalid value according to its data type", "hodnota neodpovídá požadovanému formátu");
                this.protokol.Replace("Cannot load the schema for the namespace", "Nelze inicializovat schéma");
                this.protokol.Replace("Unable to connect to the remote server", "nelze se připojit ke vzdálenému serveru");
                this.protokol.Replace("proxy name could not be resolved", "nepodařilo se zjistit nastavení proxy");
                this.protokol.Replace("Could not find schema information for the", "Nebyla nalezena definice pro");
                this.protokol.Replace("in namespace", "ve jmenném prostoru");
                this.protokol.Replace("has invalid child element", "obsahuje neočekávaný element");
                this.protokol.Replace("List of possible elements expected", "Očekávaný element");
                this.protokol.Replace("remote server returned an error", "na vzdáleném serveru došlo k chybě");
                this.protokol.Replace("Could not find file", "soubor nenalezen");
                this.protokol.Replace("has incomplete content", "nemá kompletní obsah");
                this.protokol.Replace("is not declared", "není deklarován");
                this.protokol.Replace("Not Found", "soubor nenalezen");
                // Replaces every occurrence, including inside file names or values copied into the
                // log.
                this.protokol.Replace("attribute", "atribut");
                this.protokol.Replace("Error", "Chyba");
                this.protokol.Replace("Warning", "Upozornění");
                //asi nejdůležitější replace
                this.protokol.Replace("The ", "");



                //Pokud je validace hotova
                if (this.protokolVypisovatValidaceDokoncena)
                {
                    this.protokol.AppendLine();
                    this.protokol.AppendLine("Validace XSD šablonou dokončena.");
                }

                // Warnings count as failure too, so a file with only warnings returns false.
                if (this.pocetChyb + this.pocetUpozor == 0)
                {
                    noError = true;
                }
            }
            finally
            {
                // Both readers are closed even after an exception; closing xtr also closes the
                // underlying stream it wraps.
                if (xtr != null)
                {
                    xtr.Close();
                    xtr = null;
                }

                if (this.xvr != null)
                {
                    this.xvr.Close();
                    this.xvr = null;
                }
            }
            return noError;
        }



        /// <summary>
        /// Obsahuje chybová hlášení z poslední validace spolu s čísly řádků, na kterých se chyba objevila
        /// </summary>
        /// <returns>Seznam chybových hlášení</returns>
        public List<KeyValuePair<string, int>> ErrorMessages
        {
            // Null when the last run reported nothing, not an empty list.
            get { return lstErrorMessages; }
        }

        /// <summary>
        /// Počet chyb nalezených při poslední validaci
        /// </summary>
        public int PocetChyb
        {
            get { return this.pocetChyb; }
        }

        /// <summary>
        /// Počet upozornění nalezených při poslední validaci
        /// </summary>
        public int PocetUpozor
        {
            get { return this.pocetUpozor; }
        }

        /// <summary>
        /// Zpracuje chybu nebo upozornění hlášené validátorem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Informace o chybě předaná z Readeru</param>
        private void xvr_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // The reader is queried in the handler because ValidationEventArgs does not carry the
            // attribute name and value used by the log.
            if (xvr.NodeType == XmlNodeType.Attribute)
            {
                attributeName = xvr.LocalName;
                attributeValue = xvr.Value;
            }
            else
            {
                attributeName = null;
                attributeValue = null;
            }

            if (e.Severity == System.Xml.Schema.XmlSeverityType.Error)
            {
                pocetChyb++;
            }

            if (e.Severity == System.Xml.Schema.XmlSeverityType.Warning)
            {
                pocetUpozor++;
            }

            if (e.Severity == System.Xml.Schema.XmlSeverityType.Error || e.Severity == System.Xml.Schema.XmlSeverityType.Warning)
            {
                // With the default 5, only the first 4 reports are written: after the 5th, 5 > 5
                // is false. -1 writes all; 0 writes none. Counts keep rising regardless.
                if (this.maxPocetVypsanychChyb == -1 || maxPocetVypsanychChyb > (pocetChyb + pocetUpozor))
                {
                    this.chyba = true;

                    // The first report gets no leading blank line; later ones are separated by
                    // one.
                    if (pocetChyb + pocetUpozor > 1)
                    {
                        this.protokol.AppendLine();
                    }

                    if (this.protokolVypisovatZavaznost)
                    {
                        this.protokol.Append(String.Format("Závažnost: {0}", e.Severity.ToString()));
                        this.protokol.AppendLine();
                    }

                    if (lstErrorMessages == null)
                    {
                        lstErrorMessages = new List<KeyValuePair<string, int>>();
                    }

                    // e.Exception is assumed non-null for schema events; its line number goes to
                    // ErrorMessages.
                    lstErrorMessages.Add(new KeyValuePair<string, int>(e.Message, e.Exception.LineNumber));
                    this.protokol.Append(String.Format("Důvod neúspěšné validace: {0}", e.Message));
                    this.protokol.AppendLine();
                }
            }
        }

        /// <summary>
        /// Maximální počet chyb, které bude validátor vypisovat
        /// </summary>
        public int MaxPocetVypsanychChyb
        {
            get { return this.maxPocetVypsanychChyb; }
            set
            {
                this.maxPocetVypsanychChyb = value;
                // Any value below -1 is clamped to -1, meaning no limit.
                if (this.maxPocetVypsanychChyb < -1)
                {
                    this.maxPocetVypsanychChyb = -1;
                }
            }
        }
        /// <summary>
        /// Výpis textu v protokolu o validaci - vstup souboru
        /// </summary>
        public string ProtokolTextSoubor
        {
            get { return this.protokolTextSoubor; }
            set { this.protokolTextSoubor = value; }
        }
        /// <summary>
        /// Výpis textu v protokolu o validaci - provedl
        /// </summary>
        public string ProtokolTextProvedl
        {
            get { return this.protokolTextProvedl; }
            set { this.protokolTextProvedl = value; }
        }
        /// <summary>
        /// Výpis textu v protokolu o validaci - číslo řádku v XML
        /// </summary>
        public string ProtokolTextCisloRadkuVXML
        {
            get { return this.protokolTextCisloRadkuVXML; }
            set { this.protokolTextCisloRadkuVXML = value; }
        }
        /// <summary>
        /// Výpis textu v protokolu o validaci - název tabulky v databázi rezervačního systému
        /// </summary>
        public string ProtokolTextNazevTabulky
        {
            get { return this.protokolTextNazevTabulky; }
            set { this.protokolTextNazevTabulky = value; }
        }
        /// <summary>
        /// Výpis textu v protokolu o validaci - název sloupce v databázi rezervačního systému
        /// </summary>
        public string ProtokolTextNazevSloupce
        {
            get { return this.protokolTextNazevSloupce; }
            set { this.protokolTextNazevSloupce = value; }
        }
        /// <summary>
        /// Výpis textu v protokolu o validaci - provedl, další volitelná informace, pokud vám nestačí jméno zaměstnance a loginName... Pokud není hodnota nastavena, použije se ve výstupu: 
        /// "(" + System.Environment.MachineName + ") " + System.Environment.UserDomainName + @"\" + System.Environment.UserName + ", " + loginName + " - " + jmenoZamestnance
        /// </summary>
        public string ProtokolHodnotaKdoProvedl
        {
            // When set, replaces the whole "performed by" part, including machine and login.
            set { this.protokolHodnotaKdoProvedl = value; }
            get { return this.protokolHodnotaKdoProvedl; }
        }

        /// <summary>
        /// indikuje, jestli se má vypisovat závažnost chyby
        /// </summary>
        public bool ProtokolVypisovatZavaznost
        {
            get { return this.protokolVypisovatZavaznost; }
            set { this.protokolVypisovatZavaznost = value; }
        }

        /// <summary>
        /// indikuje, jestli se má v logu o validaci vypisovat počet chyb a upozornění
        /// </summary>
        public bool ProtokolVypisovatPocetChyb
        {
            get { return this.protokolVypisovatPocetChyb; }
            set { this.protokolVypisovatPocetChyb = value; }
        }

        /// <summary>
        /// indikuje, jestli se má v logu o validaci vypisovat hlavička
        /// </summary>
        public bool ProtokolVypisovatHlavicku
        {
            get { return this.protokolVypisovatHlavicku; }
            set { this.protokolVypisovatHlavicku = value; }
        }

        /// <summary>
        /// indikuje, jestli se má v logu o validaci vypisovat text "Validace XSD šablonou dokončena."
        /// </summary>
        public bool ProtokolVypisovatValidaceDokoncena
        {
            get { return this.protokolVypisovatValidaceDokoncena; }
            set { this.protokolVypisovatValidaceDokoncena = value; }
        }

        /// <summary>
        /// Vrací hlavičku protokolu, pokud se při práci ukládá do StringBuilderu s řetězem obsahujícím text předchozí validace, vynuluje se StringBuilder
        /// </summary>
        /// <param name="xmlFilePath">cesta krát validovanému XML</param>
        /// <param name="dateTimeNow">aktuální čas, kdy se validace spustila</param>
        /// <param name="loginName">login jméno zaměstnance</param>
        /// <param name="jmenoZamestnance">jméno a příjmení zaměstnance</param>
        /// <returns>Vrací hlavičku protokolu</returns>
        internal StringBuilder vratHlavickuProtokolu(StringBuilder sbProtokol, string xmlFilePath, DateTime dateTimeNow, string loginName, string jmenoZamestnance)
        {
            // The passed builder is cleared and reused, so the caller's reference sees the new
            // header.
            if (sbProtokol != null)
            {
                sbProtokol.Remove(0, sbProtokol.Length);
            }
            else
            {
                sbProtokol = new System.Text.StringBuilder();
            }

            sbProtokol.Append(this.protokolTextSoubor);
            sbProtokol.Append(": ");
            sbProtokol.AppendLine(xmlFilePath);
            sbProtokol.Append("Datum: ");
            sbProtokol.AppendLine(dateTimeNow.ToString());
            sbProtokol.Append(this.protokolTextProvedl);
            sbProtokol.Append(": ");

            if (String.IsNullOrEmpty(this.protokolHodnotaKdoProvedl))
            {
                // Login is always written, even when empty; the employee name only when present.
                sbProtokol.Append("(" + System.Environment.MachineName + ") " + System.Environment.UserDomainName + @"\" + System.Environment.UserName + ", " + loginName);
                if (!String.IsNullOrEmpty(jmenoZamestnance))
                {
                    sbProtokol.Append(" - " + jmenoZamestnance);
                }
            }
            else
            {
                sbProtokol.Append(this.protokolHodnotaKdoProvedl);
            }

            sbProtokol.AppendLine();

            // The placeholder is written only when counts are enabled; otherwise the later Replace
            // finds nothing.
            if (this.protokolVypisovatPocetChyb)
            {
                sbProtokol.AppendLine();
                sbProtokol.AppendLine(getPlaceholderProChybu);
                sbProtokol.AppendLine();
            }

            return sbProtokol;
        }

        internal void vlozPocetChybAUpozorneniDoProtokolu(StringBuilder protokol, int pocetChyb, string rozsirHlChyb, int pocetUpozor, string rozsirHlUpozor, int maxPocetVypsanychChyb)
        {
            string textChybAUpozorneni = "";
            if (this.protokolVypisovatPocetChyb)
            {
                if (pocetChyb > 0)
                {
                    // Counts are appended with a trailing space and the optional suffix, which is
                    // null in this class and so adds nothing.
                    textChybAUpozorneni = "Celkový počet chyb: " + pocetChyb.ToString() + " " + rozsirHlChyb;
                }
                if (pocetUpozor > 0)
                {
                    textChybAUpozorneni += "\r\nCelkový počet upozornění: " + pocetUpozor.ToString() + " " + rozsirHlUpozor;
                }
                // With limit 5 and 7 problems the line "Počet vypsaných chyb: 5" is added; with -1
                // it is never added, as the sum always exceeds -1 only when text exists, which
                // makes it print -1.
                if (!String.IsNullOrEmpty(textChybAUpozorneni) && ((pocetChyb + pocetUpozor) > maxPocetVypsanychChyb))
                {
                    textChybAUpozorneni += "\r\nPočet vypsaných chyb: " + maxPocetVypsanychChyb.ToString();
                }
            }

            // With zero errors and warnings the placeholder is replaced by an empty string,
            // leaving blank lines in the header.
            protokol.Replace(getPlaceholderProChybu, textChybAUpozorneni);
        }

        /// <summary>
        ///		Zástupný text v hlavičce protokolu, který se po validaci nahradí počtem chyb a upozornění.
        /// </summary>
        internal static string getPlaceholderProChybu
        {
            get
            {
                // A string unlikely to appear in validator messages, so replacing it touches only
                // the header slot.
                return @"!!!@@@$$$celkovyPocetChybAUpozorneniProReplace$$$@@@!!!";
            }
        }

        /// <summary>
        /// Obsahuje protokol chyb, které se objeví při běhu validace
        /// </summary>
        public string Protokol
        {
            get
            {
                if (this.protokol != null)
                {
                    // Removes the placeholder if the count step never ran, for example after an
                    // exception before it.
                    this.protokol.Replace(getPlaceholderProChybu, "");
                    return this.protokol.ToString();
                }
                else
                {
                    return null;
                }
            }
        }
    }

}
