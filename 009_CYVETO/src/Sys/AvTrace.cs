/*
 * Holds process-wide tracing and configuration state, read from client.config or server.config in
 * the application folder and exposed through static properties. The first WriteToTrace call
 * outside XBAP runs zmenaConfig, which picks the file, loads it and hands it to nactiConfigZXml.
 * That method resets defaults, reads the nacitaniDat, misc, provider, automat and listeners
 * elements, and rebuilds the System.Diagnostics trace listeners. A FileSystemWatcher created on
 * that first call reruns zmenaConfig whenever the file is written, and ZmenaConfigEvent
 * subscribers are notified after every load attempt. Separately, an automat log writes XML records
 * to an automatTime_N.xml file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Data;
using System.Xml;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;



using ICSharpCode.SharpZipLib.Zip;


using System.Threading;
using System.Runtime.Remoting;

using CYVETO.Prizpusobeni;
namespace CYVETO.Sys
{
    /// <summary>
    /// Tøída pro zajištìní trasování (trace) požadavkù aplikaèní vrstvì serveru.
    /// </summary>
    /// <remarks>
    /// Tøída slouží k zajištìní a forward požadavkù na trasování z jednotlivých
    /// tøíd na aplikaèní vrstvì serveru DB pøes metodu <see cref="WriteToTrace(string,object,string)">WriteToTrace</see> a/nebo <see cref="WriteToTrace(string,object,AvTrace.TraceType,string)">WriteToTrace</see>
    /// , dále zajišòuje naèítání nastavení jednotlivých parametrù trasování ze souborù
    /// <code>client.config</code> (klient) nebo
    /// <code>server.config</code> (server).
    /// Viz <see cref="NactiConfigZXML(XmlDocument)">NactiConfigZXML</see>.
    /// <seealso cref="WriteToTrace(string,object,string)">WriteToTrace</seealso>
    /// <seealso cref="WriteToTrace(string,object,AvTrace.TraceType,string)">WriteToTrace se specifikováním vyjimky</seealso>
    /// <seealso cref="NactiConfigZXML(XmlDocument)">NactiConfigZXML</seealso>
    /// </remarks>
    /// <example>
    /// V následujícím pøíkladu je ukázáno volání metody <b>WriteToTrace</b>, kde
    /// se pøedpokládá existence promìnných <b>ex</b> jako výjimky a <b>this</b>
    /// jako reference na tøídu.
    /// <code>
    /// AvTrace.WriteToTrace(ex.Message, this, AvTrace.TraceType.Error, this.fSource.sessionId);
    /// </code>
    /// </example>
    public class AvTrace
    {        
        /// <summary>
        /// Metoda pro ukončení automatického logu a zavøení souboru
        /// </summary>
        public static void CloseAutomatLog()
        {
            // Writes the closing root element that matches the opening one written by getWriter,
            // then closes the stream. If no automat record was ever written, the writer is null
            // and nothing happens.
            if (openWriter != null)
            {
                openWriter.WriteLine("</root>");
                openWriter.Close();
            }
        }

        /// <summary>
        /// Passes DateTime.MinValue as the start time. The three-argument overload treats that as
        /// no start given, so the record carries no trvani attribute.
        /// </summary>
        public static void WriteToAutomatLog(string idAkce, string _text)
        {
            WriteToAutomatLog(idAkce, _text, DateTime.MinValue);
        }


        /// <summary>
        /// Metoda slouží k zápisu záznamu do automatického logu
        /// </summary>
        /// <param name="idAkce">Identifikátor akce, pokud je zadán, zapíše se jako atribut idAkce.</param>
        /// <param name="_text">Popisek záznamu.</param>
        /// <param name="zacatek">Čas začátku akce; pokud je zadán, zapíše se délka trvání v sekundách.</param>
        public static void WriteToAutomatLog(string idAkce, string _text, DateTime zacatek)
        {
            // Both attributes default to empty strings, so the format below still yields a
            // well-formed element when either is omitted, only with extra spaces.
            string attTrvani = "";
            string attIdAkce = "";

            // DateTime.MinValue is the sentinel for no duration.
            if (zacatek != DateTime.MinValue)
            {
                // Elapsed whole seconds, truncated by the cast: a start 90.7 s ago gives
                // trvani="90".
                int trvaniS = (int)(DateTime.Now - zacatek).TotalSeconds;
                attTrvani = String.Format("trvani=\"{0}\"", ((int)trvaniS));
            }
            if (!String.IsNullOrEmpty(idAkce))
            {
                attIdAkce = String.Format("idAkce=\"{0}\"", (idAkce));           
            }
            
            // getWriter opens the file lazily on the first record. Each record is one self-closing
            // zaznam element inside the root element.
            getWriter().WriteLine(String.Format("<zaznam {0} popisek=\"{1}\" {2} /> ", attIdAkce, _text, attTrvani));
            // Flushing after every record puts it in the file at once, rather than only when
            // CloseAutomatLog runs.
            getWriter().Flush();
        }

       
        /// <summary>
        /// Handles the watcher's Changed event and is also called directly with null arguments by
        /// innerWriteToTrace on the first trace request. It decides which config file applies,
        /// loads it and applies it. On failure it falls back to tracing off and user type User, and
        /// the finally block notifies ZmenaConfigEvent subscribers whether or not loading
        /// succeeded.
        /// </summary>
        private static void zmenaConfig(object sender, FileSystemEventArgs ea)
        {
            try
            {
                System.Threading.Thread.Sleep(100);//Abysme nenaèetli pøi nezavøeném souboru. Winchester se vede 1-2s.
                // Cleared first, so when neither file exists the check below skips loading and the
                // settings already in effect stay as they are.
                clientVsServer = "";

                //Prvnì testujeme, zda na distribuovaném místì není soubor cient.config. 
                //Pokud ano, použiji jeho nastavení.
                if (System.IO.File.Exists(SharedFramework.GetAppPath() + @"\" + FileNameClientConfigApplicationIdentifier))
                {
                    //to znamená, že se jedná o klientskou distribuci, pøes [hurá] DoClickOnce [/hurá]
                    clientVsServer = FileNameClientConfigApplicationIdentifier;
                    // client.config wins when both files exist, because it is checked first.
                    _jsemNaKlientu = true;
                }
                else if (System.IO.File.Exists(SharedFramework.GetAppPath() + @"\" + "server.config"))
                {
                    // server.config is used only when client.config is absent. Setting
                    // _jsemNaKlientu to false also silences the message boxes in the catch blocks
                    // below.
                    clientVsServer = "server.config";
                    _jsemNaKlientu = false;
                }

                if (clientVsServer != "")//pokud se jedná o klienty nebo o servry...
                {
                    // XmlDataDocument derives from XmlDocument, so it can be passed to
                    // nactiConfigZXml. With XmlResolver set to null, external entities and DTDs
                    // are not fetched.
                    XmlDataDocument xmlDoc = new XmlDataDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(SharedFramework.GetAppPath() + @"\" + clientVsServer);
                    // The raw XML text is stored in ClientConfigCache before it is applied, so the
                    // cache is updated even if nactiConfigZXml then throws.
                    Prizpusobeni.CYVETOAplication.ClientConfigCache = xmlDoc.InnerXml;
                    nactiConfigZXml(xmlDoc);
                }
            }
            catch (System.Reflection.TargetInvocationException)
            {
                // Message boxes appear only on the client; on the server the fallback happens
                // silently.
                if (jsemNaKlientu)
                {
                    MessageBox.Show("Chyba při přístupu k souboru pro výstup trasování. Přístup byl odepřen." + "\n\r" + "\n\r" + "Ověřte, zda není spuštěna další instance aplikace, která by již trasovala do tohoto souboru," + "\n\r" + "zda soubor není používán jinou aplikací a zda máte práva pro zápis na disk či do souboru." + "\n\r" + "Bude použito defaultní nastavení [trace zapnout=false usertype=user].", "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // UserType is set through the property, so ZmenaUserTypeEvent fires if the type
                // was something other than User.
                traceZapnut = false;
                UserType = UserTypeEnum.User;
            }
            catch (XmlException)
            {
                if (jsemNaKlientu)
                {
                    MessageBox.Show("V souboru '" + clientVsServer + "' došlo k chybě v XML struktuře dat." + "\n\r" + "Bude použito defaultní nastavení [trace zapnout=false usertype=user].", "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                traceZapnut = false;
                UserType = UserTypeEnum.User;
            }
            catch (Exception ex)
            {
                // Catches everything else with the same fallback. This includes an unknown
                // traceSubType name rejected by Enum.Parse and a listener that cannot be built,
                // since neither is caught inside nactiConfigZXml.
                if (jsemNaKlientu)
                {
                    MessageBox.Show("Při inicializaci funkce trasování došlo k následující chybě: " + ex.Message + "\n\r" + "Bude použito defaultní nastavení [trace zapnout=false usertype=user].", "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                traceZapnut = false;
                UserType = UserTypeEnum.User;
            }
            finally
            {
                // Runs after success and failure alike. When invoked from innerWriteToTrace,
                // sender and ea are null.
                if (zmenaConfigHandler != null)
                {
                    zmenaConfigHandler(sender, ea);
                }

            }


        }

        /// <summary>
        /// Public entry for applying a config document supplied by the caller. Unlike zmenaConfig,
        /// it catches nothing, so errors reach the caller. It neither raises ZmenaConfigEvent nor
        /// updates ClientConfigCache.
        /// </summary>
        public static void NactiConfigZXML(XmlDocument myXmlDocument)
        {
            nactiConfigZXml(myXmlDocument);
        }

        // Načte nastavení z XML dokumentu konfigurace (sekce nacitaniDat, misc, provider, automat a listeners).
        // Volá se i při změně souboru <code>server.config</code> nebo <code>client.config</code>,
        // kterou hlídá <see cref="FileSystemWatcher"/>. Před načtením se hodnoty nastaví na výchozí.
        private static void nactiConfigZXml(XmlDocument myXmlDocument)
        {
            #region Naètení konfigurace objektu nacitaniDat
            XmlNode n1;

            // Each reload starts from these defaults, so a setting removed from the file reverts
            // instead of keeping its old value. Setting htMiscParams to null drops every misc
            // parameter, and the misc getters then return their built-in defaults.
            versionHardCheck = true;                    // default si úplnì nejsem jistý, že to tak bude stále vyhovovat
            // Assigns the field directly, not the UserType property, so ZmenaUserTypeEvent is not
            // raised for changes made while reading the file.
            userType = UserTypeEnum.User;				// default hodnotou je user
            traceZapnut = false;						// default hodnotou je false
            dataSetRemotingFormat = SerializationFormat.Binary;
            htMiscParams = null;
            onlyOneProxy = true;
            oneProxyWS = false;
            oneProxyWCF = false;
            logPathWcf = "";
            logWcf = false;

            // Only the presence of a casovaneSablony element matters; its attributes and content
            // are not read.
            casovaneSablony = myXmlDocument.GetElementsByTagName("casovaneSablony").Count > 0;


            // Only the first nacitaniDat element is read; the same holds for misc and automat
            // below.
            if (myXmlDocument.GetElementsByTagName("nacitaniDat").Count > 0)
            {
                n1 = myXmlDocument.GetElementsByTagName("nacitaniDat")[0];
                if (n1.Attributes["dataSetRemotingFormat"] != null)
                {
                    // Only xml, in any case and trimmed, selects Xml; any other value falls back
                    // to Binary.
                    switch (n1.Attributes["dataSetRemotingFormat"].Value.Trim().ToLower())
                    {
                        case "xml":
                            dataSetRemotingFormat = SerializationFormat.Xml;
                            break;
                        default:
                            dataSetRemotingFormat = SerializationFormat.Binary;
                            break;
                    }
                }

                // Each parsed attribute has its own try, so a value that fails to parse is skipped
                // on its own and its getter keeps the default. For example,
                // timeoutUncommTran="abc" leaves TimeoutUncommTran at 300.
                try
                {
                    if (n1.Attributes["povolitSqlCommandCancelServer"] != null)
                    {
                        // Boolean.Parse accepts True or False in any case. Any other text throws
                        // and is swallowed by the empty catch.
                        setMiscParam("povolitSqlCommandCancelServer", Boolean.Parse(n1.Attributes["povolitSqlCommandCancelServer"].Value));
                    }
                }
                catch { }

                try
                {
                    if (n1.Attributes["timeoutUncommTran"] != null)
                    {
                        setMiscParam("timeoutUncommTran", int.Parse(n1.Attributes["timeoutUncommTran"].Value));
                    }
                }
                catch { }

                try
                {
                    if (n1.Attributes["timeOutSqlDataReader"] != null)
                    {
                        setMiscParam("timeOutSqlDataReader", int.Parse(n1.Attributes["timeOutSqlDataReader"].Value));
                    }
                }
                catch { }
                
            }
            if (myXmlDocument.GetElementsByTagName("misc").Count > 0)
            {
                n1 = myXmlDocument.GetElementsByTagName("misc")[0];
                if (n1.Attributes["userType"] != null)
                {
                    // Only four names are recognised. Any other value, including the other
                    // UserTypeEnum member names, maps to User.
                    switch (n1.Attributes["userType"].Value.Trim().ToLower())
                    {
                        case "developer":
                            userType = UserTypeEnum.Developer;
                            break;
                        case "administrator":
                            userType = UserTypeEnum.Administrator;
                            break;
                        case "tester":
                            userType = UserTypeEnum.Tester;
                            break;
                        case "automat":
                            userType = UserTypeEnum.Automat;
                            break;
                        default:
                            userType = UserTypeEnum.User;
                            break;
                    }
                }
                if (n1.Attributes["traceZapnout"] != null)
                {
                    // Only the text true switches tracing on; any other value keeps the false
                    // default.
                    if (n1.Attributes["traceZapnout"].Value.Trim().ToLower() == "true")
                    {
                        traceZapnut = true;
                    }
                }
                if (n1.Attributes["traceSubType"] != null)
                {
                    // This Enum.Parse overload is case-sensitive and throws on a name that is not
                    // a TraceSubType member. The exception is not caught in this method.
                    proJakySubtypeTrasovat = (TraceSubType)Enum.Parse(typeof(TraceSubType), n1.Attributes["traceSubType"].Value);
                }
                if (n1.Attributes["versionHardcheck"] != null)
                {
                    // The test is the reverse of the others: only true keeps the hard check, and
                    // any other value turns it off.
                    if (n1.Attributes["versionHardcheck"].Value.Trim().ToLower() != "true")
	                {
                        versionHardCheck = false;
	                }
                }
                // onlyOneProxy defaults to true and only the text false turns it off.
                // onlyOneProxyWS and onlyOneProxyWCF default to false and only true turns them on.
                if (n1.Attributes["onlyOneProxy"] != null && n1.Attributes["onlyOneProxy"].Value.Trim().ToLower() == "false")
                {
                    onlyOneProxy = false;
                }
                if (n1.Attributes["onlyOneProxyWS"] != null)
                {
                    if (n1.Attributes["onlyOneProxyWS"].Value.Trim().ToLower() == "true")
                    {
                        oneProxyWS = true;
                    }
                }
                if (n1.Attributes["onlyOneProxyWCF"] != null)
                {
                    if (n1.Attributes["onlyOneProxyWCF"].Value.Trim().ToLower() == "true")
                    {
                        oneProxyWCF = true;
                    }
                }
                if (n1.Attributes["logujOdhlasovani"] != null && n1.Attributes["logujOdhlasovani"].Value.Trim().ToLower() == "true")
                {
                    logujOdhlasovani = true;
                }
                if (n1.Attributes["logPathWcf"] != null)
                {
                    // An empty attribute keeps logWcf false, and any non-empty path enables it.
                    // The path is stored untrimmed.
                    logPathWcf = n1.Attributes["logPathWcf"].Value;
                    if (!String.IsNullOrEmpty(logPathWcf)) logWcf = true;
                }

                if (n1.Attributes["uncAdresarNemazat"] != null)
                {
                    uncAdresarKterySeNemaze = n1.Attributes["uncAdresarNemazat"].Value.Trim();
                }

                try
                {
                    if (n1.Attributes["deleteUserMinutes"] != null)
                    {
                        setMiscParam("deleteUserMinutes", int.Parse(n1.Attributes["deleteUserMinutes"].Value));
                    }
                }
                catch { }

                try
                {
                    if (n1.Attributes["logBigQueryLimit"] != null)
                    {
                        setMiscParam("logBigQueryLimit", int.Parse(n1.Attributes["logBigQueryLimit"].Value));
                    }
                }
                catch { }

                // Only a value other than true is stored, and it is stored as false. True or a
                // missing attribute leaves no entry, so PovolitRequeryVeVlakne returns its default
                // true. povGCCollect below works the same way but is readable only through
                // GetMiscParam.
                if (n1.Attributes["povReqVeVlakne"] != null)
                {
                    if (n1.Attributes["povReqVeVlakne"].Value.Trim().ToLower() != "true")
                    {
                        setMiscParam("povReqVeVlakne", false);
                    }
                }

                if (n1.Attributes["povGCCollect"] != null)
                {
                    if (n1.Attributes["povGCCollect"].Value.Trim().ToLower() != "true")
                    {
                        setMiscParam("povGCCollect", false);
                    }
                }
               
            }

            // Reset before scanning, so a reload without a CompressionSink provider clears it.
            // Every provider element is checked, and the match on its type attribute is a
            // case-sensitive substring test.
            compressSink = false;
            if (myXmlDocument.GetElementsByTagName("provider").Count > 0)
            {
                XmlNodeList myXmlNodeList = myXmlDocument.GetElementsByTagName("provider");
                foreach( XmlNode node in myXmlNodeList)
                {
                    if(node.Attributes["type"] != null && node.Attributes["type"].Value.IndexOf("CompressionSink") >-1)
                    {
                        compressSink = true;
                    }
                }
            }

            //zajištìní defaultních parametrù config-automatu (pro pøípad, že nebudou upøeseny v config-souboru
            automat.TypAutomatu = AutomatProperties.TypAutomatuEnum.Standard;
            automat.PotlacitVeskereChyby = false;
            automat.AutomatickyZalogovat = false;
            automat.CasSpusteniApplikace = DateTime.MinValue;
            automat.PocetInstanciApp = 1;
            // The setter raises values below 1 to 1, so this 0 actually leaves
            // PocetRestartAppPoDokonceni at 1.
            automat.PocetRestartAppPoDokonceni = 0;
            automat.PocetCyklu = 1;
            automat.PocetOpravVAgende = 0;
            // Agendy and Sestavy stay null when there is no automat element. When there is one,
            // they are set to arrays, possibly empty.
            automat.Agendy = null;
            automat.Sestavy = null;
            #endregion

            #region Naètení nastavení kategorie automat
            if (myXmlDocument.GetElementsByTagName("automat").Count > 0)
            {
                n1 = myXmlDocument.GetElementsByTagName("automat")[0];

                //naètení typu automatu
                if (n1.Attributes["type"] != null)
                {
                    try
                    {
                        // The two comparisons are independent. Any value other than lowlevelsingle
                        // or lowlevelingroup, in any case, leaves the Standard default.
                        if (n1.Attributes["type"].Value.ToLower().Trim() == "lowlevelsingle")
                        {
                            automat.TypAutomatu = AutomatProperties.TypAutomatuEnum.LowLevelSingle;
                        }
                        if (n1.Attributes["type"].Value.ToLower().Trim() == "lowlevelingroup")
                        {
                            automat.TypAutomatu = AutomatProperties.TypAutomatuEnum.LowLevelInGroup;
                        }
                    }
                    catch (Exception)
                    {
                        automat.TypAutomatu = AutomatProperties.TypAutomatuEnum.Standard;
                    }
                }

                //naèení informace o potlaèování vyjímek (zda se vyjímky mají nebo nemají zobrazovat)
                if (n1.Attributes["potlacitVyjimky"] != null)
                {
                    try
                    {
                        // Only true enables suppression; the logovat attribute below follows the
                        // same rule.
                        if (n1.Attributes["potlacitVyjimky"].Value.ToLower().Trim() == "true")
                        {
                            automat.PotlacitVeskereChyby = true;
                        }
                    }
                    catch (Exception)
                    {
                        automat.PotlacitVeskereChyby = false;
                    }
                }

                //naèení informace o pøepnutí se do režimu automatického zalogování
                if (n1.Attributes["logovat"] != null)
                {
                    try
                    {
                        if (n1.Attributes["logovat"].Value.ToLower().Trim() == "true")
                        {
                            automat.AutomatickyZalogovat = true;
                        }
                    }
                    catch (Exception)
                    {
                        automat.AutomatickyZalogovat = false;
                    }
                }

                //naètení èasu ve tvaru hh:mi kdy má být pøepnuta (skuteènì spuštìna) aplikace v automatickém režimu
                if (n1.Attributes["casSpusteniApplikace"] != null)
                {
                    try
                    {
                        // Convert.ToDateTime parses with the current culture, and a time-only
                        // value such as 14:30 is given the current date. Unparsable text resets
                        // the value to DateTime.MinValue.
                        automat.CasSpusteniApplikace = Convert.ToDateTime(n1.Attributes["casSpusteniApplikace"].Value);
                    }
                    catch (Exception)
                    {
                        automat.CasSpusteniApplikace = DateTime.MinValue;
                    }
                }

                //naète atribut nastavující kolikrát se má otevøít sám sebe (kolik instancí dané aplikace se má souèasnì otevøít)
                if (n1.Attributes["pocetInstanciApp"] != null)
                {
                    try
                    {
                        // Values below 1, such as 0 or -2, are raised to 1 by the setter.
                        // Unparsable text also ends at 1.
                        automat.PocetInstanciApp = Convert.ToInt32(n1.Attributes["pocetInstanciApp"].Value);
                    }
                    catch (Exception)
                    {
                        automat.PocetInstanciApp = 1;
                    }
                }


                //naète atribut nastavující kolikrát se provede restart aplikace po dokonèení práce automatu
                if (n1.Attributes["pocetRestartAppPoDokonceni"] != null)
                {
                    try
                    {
                        // The catch assigns 0, which the setter turns into 1, so the effective
                        // minimum is 1.
                        automat.PocetRestartAppPoDokonceni = Convert.ToInt32(n1.Attributes["pocetRestartAppPoDokonceni"].Value);
                    }
                    catch (Exception)
                    {
                        automat.PocetRestartAppPoDokonceni = 0;
                    }
                }

                //naète atribut nastavující kolikrát se má spustit zkouška spuštìní podøízených agend
                if (n1.Attributes["pocetcyklu"] != null)
                {
                    try
                    {
                        // PocetCyklu is not clamped, so 0 or a negative number is stored as given.
                        automat.PocetCyklu = Convert.ToInt32(n1.Attributes["pocetcyklu"].Value);
                    }
                    catch (Exception)
                    {
                        automat.PocetCyklu = 1;
                    }
                }

                //naète atribut nastavující kolikrát se mají opakovat opravy agendy
                if (n1.Attributes["pocetOpravVAgende"] != null)
                {
                    try
                    {
                        automat.PocetOpravVAgende = Convert.ToInt32(n1.Attributes["pocetOpravVAgende"].Value);
                    }
                    catch (Exception)
                    {
                        automat.PocetOpravVAgende = 0;
                    }
                }


                //naète atribut nastavující prodlevu
                if (n1.Attributes["prodleva"] != null)
                {
                    try
                    {
                        // Prodleva, MaxPocetAgend and DobaBehuAutomatu are not among the defaults
                        // set above. An absent or unparsable attribute therefore leaves the value
                        // they already held, which is 0, 15 and 0 on a fresh AutomatProperties.
                        automat.Prodleva = Convert.ToInt32(n1.Attributes["prodleva"].Value);
                    }
                    catch (Exception)
                    {
                        
                    }
                }

                //poèet najednou spuštìných agend
                if (n1.Attributes["maxPocetAgend"] != null)
                {
                    try
                    {
                        automat.MaxPocetAgend = Convert.ToInt32(n1.Attributes["maxPocetAgend"].Value);
                    }
                    catch (Exception)
                    {

                    }
                }


                if (n1.Attributes["dobaBehuAutomatu"] != null)
                {
                    try
                    {
                        automat.DobaBehuAutomatu = Convert.ToInt32(n1.Attributes["dobaBehuAutomatu"].Value);
                    }
                    catch (Exception)
                    {

                    }
                }

                //naètení pole GUIDù spouštìných automatù
                int i = 0;
                // Keys are positions among all child nodes, including comments and elements that
                // do not qualify. Each key is therefore distinct, and Add cannot throw on a
                // duplicate key.
                Hashtable htAgendy = new Hashtable();
                Hashtable htSestavy = new Hashtable();

                foreach (XmlNode xch in n1.ChildNodes)
                {
                    // A child counts only if it is named agenda or sestava in any case and has a
                    // non-empty guid attribute. Other children are skipped but still advance i.
                    if ((xch.Name.ToLower() == "agenda" || xch.Name.ToLower() == "sestava") && xch.Attributes["guid"] != null && xch.Attributes["guid"].Value != "")
                    {
                        if (xch.Name.ToLower() == "sestava")
                        {
                            htSestavy.Add(i, xch.Attributes["guid"].Value);
                        }
                        else
                        {
                            htAgendy.Add(i, xch.Attributes["guid"].Value);
                        }
                    }
                    i++;
                }

                i = 0;
                // The hashtable values are copied into plain string arrays, reusing i as the array
                // index.
                string[] a = new string[htAgendy.Count];

                foreach (object o in htAgendy.Values)
                {
                    a[i] = o.ToString();
                    i++;
                }
                automat.Agendy = a;

                i = 0;
                a = new string[htSestavy.Count];

                foreach (object o in htSestavy.Values)
                {
                    a[i] = o.ToString();
                    i++;
                }
                automat.Sestavy = a;

            }

            #endregion

            #region Nastavení Trace Listeru
            #region Default
            // Trace.Close flushes and closes the current listeners, and Clear removes them, so a
            // reload replaces the listener set instead of adding to it. When tracing is off or
            // there is no listeners element, the trace ends up with no listeners at all.
            try
            {
                // Zastav aktuální listenery
                Trace.Close();
                Trace.Listeners.Clear();
            }
            catch (Exception)
            {
            }
            #endregion
            #endregion

            // Only a TextWriterTraceListener entry with initializeData sets this, so otherwise
            // TraceFilePath returns an empty string.
            traceFilePath = "";
            // Listeners are built only when traceZapnut is true, and the misc section above
            // decides that, so misc must be read before this block.
            if (traceZapnut && myXmlDocument.GetElementsByTagName("listeners").Count > 0)
            {
                // Najdi listenery v konfigurace a spus je
                XmlNode listeners = myXmlDocument.GetElementsByTagName("listeners")[0];
                // Each add child must carry a type attribute of the form ClassName, AssemblyName,
                // split at the first comma. For example,
                // System.Diagnostics.TextWriterTraceListener, System gives className
                // System.Diagnostics.TextWriterTraceListener and dllName System, and
                // LoadWithPartialName resolves the short assembly name. A type without a comma
                // makes Substring throw, which ends this method. Children with other names, such
                // as comments, are skipped.
                for (int j = 0; j < listeners.ChildNodes.Count; j++)
                {
                    //Z XML naton vechny elements s i. TAG, ktery neni komment
                    if (listeners.ChildNodes[j].Name == "add")
                    {
                        //Naètení názvu dll
                        string dllName = listeners.ChildNodes[j].Attributes["type"].Value.Substring(listeners.ChildNodes[j].Attributes["type"].Value.IndexOf(",") + 1, listeners.ChildNodes[j].Attributes["type"].Value.Length - listeners.ChildNodes[j].Attributes["type"].Value.IndexOf(",") - 1).Trim();
                        //Naètení názvu tøídy
                        string className = listeners.ChildNodes[j].Attributes["type"].Value.Substring(0, listeners.ChildNodes[j].Attributes["type"].Value.IndexOf(",")).Trim();
                        //Load assembly - pøed load Trace.Close mi vyhazovalo "Chybí soubor typu System.Diagnostics..."
                        Assembly asm = System.Reflection.Assembly.LoadWithPartialName(dllName);
                        //Naèti pole parametrù pro konstruktor vytváøeného objektu
                        Object obj;
                        // With initializeData, the listener is built through a constructor taking
                        // one string. Without it, the parameterless constructor is used.
                        if (listeners.ChildNodes[j].Attributes["initializeData"] != null)
                        {
                            //Load object - drive parametr byla pomìrovka nebo nìjaký jiný "+-", nyní je to File
                            string s1 = listeners.ChildNodes[j].Attributes["initializeData"].Value.ToString().Trim();
                            // pokud se jedná o textový file, zasáhni do názvu !!
                            if (className == "System.Diagnostics.TextWriterTraceListener")
                            {
                                // Only TextWriterTraceListener paths are recorded and rotated; the
                                // recorded value is the trimmed initializeData text.
                                traceFilePath = s1;
                                //Otestuj, jestli jsou logovací soubory aktuální
                                try
                                {
                                    FileInfo FI;
                                    DateTime currDateTime;
                                    string sNewFileName;
                                    if (File.Exists(traceFilePath))
                                    {
                                        FI = new FileInfo(traceFilePath);
                                        // Rotation happens only while configuration is being
                                        // loaded, and only when the existing file is larger than
                                        // 512000 bytes. Smaller files are left in place for the
                                        // new listener.
                                        if (FI.Length > 512000)
                                        {
                                            currDateTime = DateTime.Now;
                                            // The new name is the old base name plus an underscore
                                            // and the current DateTime.ToString text. Slashes
                                            // become dots, backslashes and spaces become
                                            // underscores, and colons become hyphens, so a time
                                            // part such as 14:05:09 turns into 14-05-09.
                                            sNewFileName = Path.GetDirectoryName(traceFilePath) + "\\" + Path.GetFileNameWithoutExtension(traceFilePath) + "_" + currDateTime.ToString().Replace("/", ".").Replace("\\", "_").Replace(":", "-").Replace(" ", "_") + Path.GetExtension(traceFilePath);

                                            string strG = "";
                                            int i = 0;
                                            // The first pass tests the name with no suffix. If
                                            // that name is taken, suffixes _0, _1 and so on are
                                            // tried in turn until a free name is found. Replacing
                                            // a doubled backslash covers a directory name that
                                            // already ends in one.
                                            while (File.Exists((Path.GetDirectoryName(sNewFileName) + @"\" + Path.GetFileNameWithoutExtension(sNewFileName) + strG + Path.GetExtension(traceFilePath)).Replace(@"\\", @"\")))
                                            {
                                                strG = "_" + i.ToString();
                                                i += 1;
                                            }
                                            // Moving the old file away lets the listener created
                                            // next start a fresh file at the original path. Any
                                            // failure during rotation is swallowed, and the
                                            // listener is still created.
                                            File.Move(traceFilePath, (Path.GetDirectoryName(sNewFileName) + @"\" + Path.GetFileNameWithoutExtension(sNewFileName) + strG + Path.GetExtension(traceFilePath)).Replace(@"\\", @"\")); 
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // ignoreCase true makes the className match case-insensitive.
                            // LoadWithPartialName returns null when the assembly is not found; asm
                            // then being null makes this line throw, which ends this method.
                            obj = asm.CreateInstance(className, true, BindingFlags.Default, null, new object[] { s1 }, null, null);
                        }
                        else
                        {
                            //Load object
                            obj = asm.CreateInstance(className, true, BindingFlags.CreateInstance, null, null, null, null);
                        }
                        //Add to listeners
                        Trace.Listeners.Add((TraceListener)obj);
                    }
                }
            }

        }
        #region Výpis do Trace
        /// <summary>
        /// Zapíše do trasování záznam bez upřesnění podtypu.
        /// </summary>
        /// <param name="text">Text trasovacího výpisu.</param>
        /// <param name="o">Referenèní odkaz <see cref="Object">Object</see> na tøídu, která vyvolává výpis trasovacího vıpisu.</param>
        /// <param name="type">Specifikace typu výpoisu trasování.</param>
        /// <param name="sId">Identifikátor výpisu.</param>
        public static void WriteToTrace(string text, object o, TraceType type, string sId)
        {
            // A record written with subtype Unknown appears only when no subtype filter is
            // configured, because a filter such as SQLCommands admits only records of that
            // subtype.
            WriteToTrace(text, o, type, sId, TraceSubType.Unknown);
        }

        /// <summary>
        /// Metoda slouží pro generování Trace výstupù.
        /// </summary>
        /// <param name="text">Text trasovacího výpisu.</param>
        /// <param name="o">Referenèní odkaz <see cref="Object">Object</see> na tøídu, která vyvolává výpis trasovacího vıpisu.</param>
        /// <param name="type">Specifikace typu výpoisu trasování.</param>
        /// <param name="sId">Identifikátor výpisu.</param>
        /// <param name="_subType">Podtyp trasování; zapisuje se, pokud není omezen jiný podtyp.</param>
        /// <remarks>
        /// V rozhraní XBAP se netrasuje.
        /// </remarks>
        public static void WriteToTrace(string text, object o, TraceType type, string sId, TraceSubType _subType)
        {
            // Under the XBAP interface nothing is traced, and the first-call configuration load
            // does not happen either.
            if (CYVETOAplication.Instance.CYVETORozhrani!=CYVETOAplication.CYVETOTypRozhrani.XBAP)
            {
                innerWriteToTrace(text, o, type, sId, _subType);
            }
        }

        private static void innerWriteToTrace(string text, object o, TraceType type, string sId, TraceSubType _subType)
        {
            #region ctení nastavení, pokud již pøedtím probìhlo zapnutí pro jakýkoli konfigurak, tak toto nastavení zde neprobìhne.
            if (CYVETOAplication.Instance.CYVETORozhrani!=CYVETOAplication.CYVETOTypRozhrani.XBAP)
            {
                // The flag is set before zmenaConfig runs, so configuration and the watcher are
                // set up once per process, on the first trace request. A failed first load is not
                // retried here; later reloads come only from the watcher.
                if (!zapnutiFSWProbehlo)
                {
                    zapnutiFSWProbehlo = true;
                    // Called directly with a null sender and event args. As a side effect it fills
                    // clientVsServer, which decides below which file is watched.
                    zmenaConfig(null, null);
                    // No watcher is created when neither config file exists, so a file added later
                    // is not picked up while the process runs.
                    if (!string.IsNullOrEmpty(clientVsServer))
                    {
                        if (System.IO.File.Exists(Path.Combine(SharedFramework.GetAppPath(), clientVsServer)))
                        {
                            try
                            {
                                // The static field keeps the watcher, so it raises events for
                                // the life of the application. Only writes are watched: a
                                // read (zmenaConfig's own among them) raises LastAccess, so that
                                // filter reloaded the file over and over.
                                fsw = new System.IO.FileSystemWatcher(SharedFramework.GetAppPath(), clientVsServer);
                                fsw.Changed += new System.IO.FileSystemEventHandler(zmenaConfig);
                                fsw.NotifyFilter = System.IO.NotifyFilters.LastWrite;
                                fsw.EnableRaisingEvents = true;
                            }
                            catch { }
                        }
                    }
                }
            }
            #endregion

            #region Vlastní požadavek na trasování
            // Both gates are read at call time, so a reload by the watcher takes effect on the
            // next call.
            if (traceZapnut)
            {
                if (proJakySubtypeTrasovat == TraceSubType.Unknown || proJakySubtypeTrasovat == _subType)
                {
                    // sChar is the field separator. Any occurrence in the text is replaced by an
                    // underscore, so every record has the same number of separators.
                    string sChar = ((char)(59)).ToString();
                    // text must not be null here, because Replace runs outside the try below.
                    text = text.Replace(sChar, "_");
                    string s1 = "";
                    // Time is the long time string plus milliseconds padded to three digits, so 7
                    // ms becomes 007. Each labelled field is written as separator, label,
                    // separator, value, and the record starts with a separator.
                    s1 = s1 + sChar + "Time=" + sChar + DateTime.Now.ToLongTimeString() + @":" + DateTime.Now.Millisecond.ToString().PadLeft(3, Convert.ToChar("0"));
                    s1 = s1 + sChar + text;
                    string s3 = "null";
                    string s4 = "";
                    if (o != null)
                    {
                        // Unless the calling class overrides ToString, this yields its type name.
                        // A null object appears as the word null.
                        s3 = o.ToString();
                    }
                    s1 = s1 + sChar + " Objekt.Name=" + sChar + s3;
                    if (sId != null)
                    {
                        s4 = sId.ToString();
                    }
                    s1 = s1 + sChar + " sessionId=" + sChar + s4;
                    // This field holds the machine name, not a user account name.
                    s1 = s1 + sChar + " User_Name=" + sChar + System.Environment.MachineName;

                    try
                    {
                        // The TraceType name, for example Error, is passed as the category.
                        // Exceptions from listeners are swallowed, so a failing listener does not
                        // reach the caller.
                        System.Diagnostics.Trace.WriteLine(s1, type.ToString());
                        System.Diagnostics.Trace.Flush();
                    }
                    catch (Exception) { }
                }
            }
            #endregion
        }

        /// <summary>
        /// Zapíše do trasování záznam typu Info.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="o"></param>
        /// <param name="sId"></param>
        public static void WriteToTrace(string text, object o, string sId)
        {
            WriteToTrace(text, o, TraceType.Info, sId);
        }

        /// <summary>
        /// Zapíše do trasování záznam typu Info bez objektu a bez identifikátoru.
        /// </summary>
        /// <param name="text">Text trasovacího výpisu.</param>
        public static void WriteToTrace(string text)
        {
            // Passes null for both object and id; they appear in the record as null and an empty
            // sessionId.
            WriteToTrace(text, null, TraceType.Info, null);
        }

        /// <summary>
        /// Zapíše do trasování záznam typu Info bez identifikátoru.
        /// </summary>
        /// <param name="text">Text trasovacího výpisu.</param>
        /// <param name="o">Objekt, který výpis vyvolává.</param>
        public static void WriteToTrace(string text, object o)
        {
            WriteToTrace(text, o, TraceType.Info, null);
        }

        /// <summary>
        /// Zapíše do trasování záznam daného typu bez identifikátoru.
        /// </summary>
        /// <param name="text">Text trasovacího výpisu.</param>
        /// <param name="o">Objekt, který výpis vyvolává.</param>
        /// <param name="type">Typ výpisu.</param>
        public static void WriteToTrace(string text, object o, TraceType type)
        {
            WriteToTrace(text, o, type, null);
        }
        #endregion

        /// <summary>
        /// Fixed file name looked up under SharedFramework.GetAppPath() by zmenaConfig and
        /// innerWriteToTrace.
        /// </summary>
        public static string FileNameClientConfigApplicationIdentifier
        {
            get
            {
                return fileNameClientConfig;
            }

        }


        private static string fileNameClientConfig = "client.config";
        private static string clientVsServer = "";//Zda se jedná o klienta (=client.config) nebo o servera (=server.config)
        private static bool _jsemNaKlientu = false;//Vyplývá ze vztah k client.config
        /// <summary>
        /// Read-only view of _jsemNaKlientu. It stays false until zmenaConfig finds client.config,
        /// and a later check that finds only server.config sets it false again.
        /// </summary>
        public static bool jsemNaKlientu
        {
            get
            {
                return _jsemNaKlientu;
            }
        }
        /// <summary>
        /// Set by the first trace request; guards the one-time load and watcher creation.
        /// </summary>
        private static bool zapnutiFSWProbehlo = false;
        private static System.IO.FileSystemWatcher fsw;
        /// <summary>
        /// Unknown means no filter, so records of every subtype are written.
        /// </summary>
        private static TraceSubType proJakySubtypeTrasovat = TraceSubType.Unknown;
        private static bool traceZapnut = false;
        /// <summary>
        /// Evaluated once, when the class is first used, from CYVETOAplication.Instance; later
        /// changes there are not seen.
        /// </summary>
        public static bool TestujuAppleDatabazi = Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.ADKR;
        private static SerializationFormat dataSetRemotingFormat = SerializationFormat.Binary;
        private static bool compressSink = false;
        private static string traceFilePath = "";
        private static bool versionHardCheck = true;
        private static bool onlyOneProxy = true;
        /// <summary>
        /// The configuration reader does not touch this; callers change it through the setters of
        /// the object returned by Compress.
        /// </summary>
        private static CompressProperties compress = new CompressProperties();
        private static bool casovaneSablony = false;
        private static bool bezimBezDatabaze = false;
        private static string uncAdresarKterySeNemaze = null;
        /// <summary>
        /// Changed only through the ZakazatRemoting property; the configuration reader leaves it
        /// alone.
        /// </summary>
        private static bool zakazatRemoting = false;
        /// <summary>
        /// Invoked from zmenaConfig's finally block; subscribers are added and removed through the
        /// ZmenaConfigEvent accessors.
        /// </summary>
        private static EventHandler zmenaConfigHandler;
        private static bool oneProxyWS = false;
        private static bool oneProxyWCF = false;
        private static bool logujOdhlasovani = false;

        private static string logPathWcf = "";
        private static bool logWcf = false;

        // hashtable miscellaneous parametrù
        private static Hashtable htMiscParams = null;

        // nastavení u jednotlivých typù klientù
        private static UserTypeEnum userType = UserTypeEnum.User;

        /// <summary>
        /// Trasovací event pro zachycení provedení zmìny
        /// </summary>
        public static event EventHandler ZmenaConfigEvent
        {
            // Lock-free subscription: the combined delegate is stored only if the field still
            // holds the delegate read at the start. Otherwise CompareExchange returns the newer
            // value and the loop retries with it, so concurrent subscribers are not lost.
            add
            {
                EventHandler eventHandler = AvTrace.zmenaConfigHandler;
                EventHandler ehOld;
                do
                {
                    ehOld = eventHandler;
                    EventHandler ehNew = (System.EventHandler)System.Delegate.Combine(ehOld, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref AvTrace.zmenaConfigHandler, ehNew, ehOld);
                } while ((eventHandler != ehOld));
            }
            // Same retry loop as add, using Delegate.Remove. Removing a handler that is not
            // subscribed leaves the list unchanged.
            remove
            {
                EventHandler eventHandler = AvTrace.zmenaConfigHandler;
                EventHandler ehOld;
                do
                {
                    ehOld = eventHandler;
                    EventHandler ehNew = (System.EventHandler)System.Delegate.Remove(ehOld, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref AvTrace.zmenaConfigHandler, ehNew, ehOld);
                } while ((eventHandler != ehOld));
            }
        }

        //nastavení automatu
        private static AutomatProperties automat = new AutomatProperties();
        /// <summary>
        /// Created on the first automat log write and shared by all later writes.
        /// </summary>
        private static StreamWriter openWriter;
		/// <summary>
		/// Invoked by the UserType setter when the value changes.
		/// </summary>
		private static EventHandler zmenaUserTypeHandler;

        /// <summary>
        /// Tries automatTime_0.xml in the current directory first, then automatTime_1.xml and so
        /// on, for example when another instance holds the earlier file. File.CreateText overwrites
        /// an existing file. If all 100 attempts fail, null is returned.
        /// </summary>
        private static StreamWriter getWriter()
        {
            if (openWriter == null)
            {
                int i = 0;
                // A successful open reaches the break and ends the loop. A failure increments i
                // and the next name is tried.
                while (i < 100)
                {
                    try
                    {
                        openWriter = File.CreateText(string.Format("automatTime_{0}.xml" , i));
                        openWriter.WriteLine("<root>");
                    }
                    catch
                    {
                        i++;
                        continue;
					}
					break;
				}
            }
			return openWriter;
		}
        #region Výètový typ TraceType
        /// <summary>
        /// The member name is written as the trace category, so renaming a member changes the trace
        /// output.
        /// </summary>
        public enum TraceType
        {
            /// <summary>
            /// Trasování typu <b>Info</b>.
            /// </summary>
            Info = 0,
            /// <summary>
            /// Trasování typu <b>Warning</b>.
            /// </summary>
            Warning = 1,
            /// <summary>
            /// Trasování typu <b>Error</b>.
            /// </summary>
            Error = 2,
            /// <summary>
            /// Trasování chyby, která se uživateli ukazuje v okně zprávy.
            /// </summary>
            ErrorMessageBox = 3,
            EXCEPTION = 4,
            NumberOfVariables = 5,
            WriteLine = 6
        }
        #endregion

        #region Výètový typ TraceSubType
        /// <summary>
        /// Used both as the subtype of a record and as the filter read from the traceSubType
        /// attribute by exact, case-sensitive name.
        /// </summary>
        public enum TraceSubType
        {
            Unknown=0,
            SQLCommands=1,
            RemotingCall=2
        }
        
        #endregion
        
        #region Výètový typ UserType
        /// <summary>
        /// Výètový typ pro urèení typu uživatele.
        /// </summary>
        public enum UserTypeEnum
        {
            /// <summary>
            /// Administrátor na vývojové stanici (vývojáø - developer)
            /// </summary>
            Developer = 0,
            /// <summary>
            /// Tester aplikace
            /// </summary>
            Tester = 1,
            /// <summary>
            /// Standardní uživatel aplikace
            /// </summary>
            User = 2,
            /// <summary>
            /// Automat tøídy loggingAutomat
            /// </summary>
            Automat = 3,
            /// <summary>
            /// Testovací robot
            /// </summary>
            TestovaciRobot = 4,
            /// <summary>
            /// Administrátor
            /// </summary>
            Administrator = 5,
            /// <summary>
            /// Programátor aplikace
            /// </summary>
            Programator = 6,
            /// <summary>
            /// None of the members from here on is produced by the configuration reader, which maps
            /// only developer, administrator, tester and automat.
            /// </summary>
            AdvancedAdministrator = 7,
            AutomaticRobot = 8,
            BATCHLOG = 9,
            BugReport = 10,
            CYVETO = 11,
            ConsoleTraceAvTrace = 12,
            Development = 13,
            EndUser = 14,
            ExternalUser = 15,
            Lektor = 16,
            Letiste = 17,
            Load = 18,
            ManualRobot = 19,
            Normalni = 20,
            OnlyForDevloper = 21,
            ProTest = 22,
            ServerMessageInformation = 23,
            Sysdba = 24,
            TestAutomat = 25,
            Uzivatel = 26,
            Vyvojar = 27,
            WebService = 28,
            debug = 29,
            developer = 30,
            vivatel = 31
        }
        #endregion

        #region CompressProperties
        /// <summary>
        /// Plain holder for compression settings; OdJakeVelikosti starts at 1024 and Komprimovat at
        /// false.
        /// </summary>
        public class CompressProperties
        {
            private bool komprimovat;
            private int odJakeVelikosti = 1024;

            public bool Komprimovat
            {
                get { return komprimovat; }
                set { komprimovat = value; }
            }

            public int OdJakeVelikosti
            {
                get { return odJakeVelikosti; }
                set { odJakeVelikosti = value; }
            }
        }
        #endregion

        #region AutomatProperties
        /// <summary>
        /// Settings for the automat, filled by nactiConfigZXml from the automat element and read
        /// through AvTrace.Automat. Two setters clamp their value to at least 1; the others store
        /// any value.
        /// </summary>
        public class AutomatProperties
        {
            private TypAutomatuEnum typAutomatu;
            private bool potlacitVeskereChyby;
            private bool automatickyZalogovat;
            private DateTime casSpusteniApplikace = DateTime.MinValue;
            private int pocetInstanciApp = 1;
            /// <summary>
            /// Starts at 1, and the setter never lets it drop below that.
            /// </summary>
            private int pocetRestartAppPoDokonceni = 1;
            private int pocetCyklu;
            private int prodleva = 0;
            private int maxPocetAgend = 15;
            private int dobaBehuAutomatu = 0;
            private int pocetOpravVAgende;
            private string[] agendy;
            private string[] sestavy;


            /// <summary>
            /// The configuration reader sets only Standard, LowLevelSingle and LowLevelInGroup.
            /// </summary>
            public enum TypAutomatuEnum
            {
                Standard = 0,
                LowLevelSingle = 1,
                LowLevelInGroup = 2,
                Dokumentace=3,
                SoucasnyPrubeh = 4,
                SoucasnychPrubehu = 5
            }

            public DateTime CasSpusteniApplikace
            {
                get { return casSpusteniApplikace; }
                set { casSpusteniApplikace = value; }
            }

            public TypAutomatuEnum TypAutomatu
            {
                get { return typAutomatu; }
                set { typAutomatu = value; }
            }

            public int PocetInstanciApp
            {
                get { return pocetInstanciApp; }
                set 
                { 
                    pocetInstanciApp = value;
                    // Clamp: 0 or -3 both become 1.
                    if (pocetInstanciApp < 1) pocetInstanciApp = 1;
                }
            }

            public int PocetRestartAppPoDokonceni
            {
                get { return pocetRestartAppPoDokonceni; }
                set 
                { 
                    pocetRestartAppPoDokonceni = value;
                    if (pocetRestartAppPoDokonceni < 1) pocetRestartAppPoDokonceni = 1;
                }
            }

            public bool PotlacitVeskereChyby
            {
                get { return potlacitVeskereChyby; }
                set { potlacitVeskereChyby = value; }
            }

            public bool AutomatickyZalogovat
            {
                get { return automatickyZalogovat; }
                set { automatickyZalogovat = value; }
            }

            /// <summary>
            /// Not clamped, unlike PocetInstanciApp and PocetRestartAppPoDokonceni.
            /// </summary>
            public int PocetCyklu
            {
                get { return pocetCyklu; }
                set { pocetCyklu = value; }
            }

            public int Prodleva
            {
                get { return prodleva; }
                set { prodleva = value; }
            }


            public int MaxPocetAgend
            {
                get { return maxPocetAgend; }
                set { maxPocetAgend = value; }
            }

            public int DobaBehuAutomatu
            {
                get { return dobaBehuAutomatu; }
                set { dobaBehuAutomatu = value; }
            }

            public int PocetOpravVAgende
            {
                get { return pocetOpravVAgende; }
                set { pocetOpravVAgende = value; }
            }

            /// <summary>
            /// Null until a configuration with an automat element has been read.
            /// </summary>
            public string[] Agendy
            {
                get { return agendy; }
                set { agendy = value; }
            }

            public string[] Sestavy
            {
                get { return sestavy; }
                set { sestavy = value; }
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// Udává, zda je trasování zapnuto.
        /// </summary>
        public static bool TraceZapnut
        {
            get { return traceZapnut; }
        }

        /// <summary>
        /// Vrací hodnotu DataSetRemotingFormat pro pøevod dataSetu do serializované podoby pro pøenos.
        /// </summary>
        public static SerializationFormat DataSetRemotingFormat
        {
            // Xml only when nacitaniDat has dataSetRemotingFormat set to xml; Binary otherwise.
            get { return dataSetRemotingFormat; }
        }

        /// <summary>
        /// Udává, zda se má povolit storno dotazu na SQL serveru (atribut povolitSqlCommandCancelServer, výchozí true).
        /// </summary>
        public static bool PovolitSqlCommandCancelServer
        {
            get
            {
                // The default true applies when the attribute was absent, failed to parse, or was
                // stored with a non-bool type.
                object o = getMiscParam("povolitSqlCommandCancelServer");
                if (o != null && o is bool)
                {
                    return ((bool)o);
                }
                return true;
            }
        }

        /// <summary>
        /// Udává prodlevu v minutách pro smazání záznamu uživatele (atribut deleteUserMinutes, výchozí 60).
        /// </summary>
        public static int DeleteUserMinutes
        {
            get
            {
                object o = getMiscParam("deleteUserMinutes");
                if (o != null && o is int)
                {
                    return ((int)o);
                }
                // Returns 60 when deleteUserMinutes was absent or not a valid integer.
                return 60;
            }
        }


        public static int LogBigQueryLimit
        {
            get
            {
                // Returns 100000000 unless logBigQueryLimit was read as an integer.
                object o = getMiscParam("logBigQueryLimit");
                if (o != null && o is int)
                {
                    return ((int)o);
                }
                return 100000000;
            }
        }


        /// <summary>
        /// Timeout pro nepotvrzené transakce (atribut timeoutUncommTran, výchozí 300).
        /// </summary>
        public static int TimeoutUncommTran
        {
            get
            {
                object o = getMiscParam("timeoutUncommTran");
                if (o != null && o is int)
                {
                    return ((int)o);
                }
                return 300;
            }
        }

        /// <summary>
        /// Udává, zda je povolen requery ve vlákně (atribut povReqVeVlakne, výchozí true).
        /// </summary>
        public static bool PovolitRequeryVeVlakne
        {
            get
            {
                object o = getMiscParam("povReqVeVlakne");
                // povReqVeVlakne is stored only as false, so this returns either false from the
                // file or the default true.
                if (o != null && o is bool)
                {
                    return ((bool)o);
                }
                return true;
            }
        }

        /// <summary>
        /// Udává, zda je v konfiguraci uveden provider typu CompressionSink.
        /// </summary>
        public static bool CompressSink
        {
            get { return compressSink; }
        }
        /// <summary>
        /// Trasovací file
        /// </summary>
        public static string TraceFilePath
        {
            // Empty unless a TextWriterTraceListener with initializeData was configured.
            get { return traceFilePath; }
        }
        /// <summary>
        /// Vrací <code>hodnotu</code> pøíznaku, zda kontrolujeme verzi.
        /// </summary>
        public static bool VersionHardCheck
        {
            get { return versionHardCheck; }
        }
        /// <summary>
        /// Udává, zda se používá pouze jedna proxy.
        /// </summary>
        public static bool OnlyOneProxy
        {
            get { return onlyOneProxy; }
        }
        /// <summary>
        /// Nastaví, zda se používá pouze jedna proxy.
        /// </summary>
        /// <param name="useOnlyOneProxy"></param>
        public static void SetOnlyOneProxy(bool useOnlyOneProxy)
        {
            // The next configuration reload overwrites this, because it resets onlyOneProxy to
            // true before reading misc.
            onlyOneProxy = useOnlyOneProxy;
        }
        /// <summary>
        /// Nastavení komprese.
        /// </summary>
        public static CompressProperties Compress
        {
            get { return compress; }
        }
        /// <summary>
        /// Udává, zda konfigurace obsahuje element casovaneSablony.
        /// </summary>
        public static bool CasovaneSablony
        {
            get { return casovaneSablony; }
        }

        /// <summary>
        /// Not set by the configuration reader; only SetBezimBezDatabaze changes it.
        /// </summary>
        public static bool BezimBezDatabaze
        {
            get 
            {
                return bezimBezDatabaze;
               
            }
        }
        public static void SetBezimBezDatabaze(bool bezDB)
        {
            bezimBezDatabaze = bezDB;
        }
        
        
        /// <summary>
        /// UNC adresáø, který se nemaže (atribut uncAdresarNemazat).
        /// </summary>
        public static string UNCAdresarKterySeNemaze
        {
            // Null until an uncAdresarNemazat attribute has been read.
            get { return uncAdresarKterySeNemaze; }
        }
        /// <summary>
        /// Udává, zda je zakázán remoting.
        /// </summary>
        public static bool ZakazatRemoting
        {
            get { return zakazatRemoting; }
            set { zakazatRemoting = value; }
        }
        public static bool OneProxyWS
        {
            get
            {
                return oneProxyWS;
            }
        }

        public static bool OneProxyWCF
        {
            get
            {
                return oneProxyWCF;
            }
        }

        /// <summary>
        /// Udává, zda se má logovat odhlašování uživatelù.
        /// </summary>
        public static bool LogujOdhlasovani
        {
            get
            {
                return logujOdhlasovani;
            }
        }


        /// <summary>
        /// Cesta pro logování tenkého klienta.
        /// </summary>
        public static string LogPathWcf
        {
            get
            {
                return logPathWcf;
            }
        }

        /// <summary>
        /// Logování tenkého klienta. Pokud je true, pak se logují informace.
        /// </summary>
        public static bool LogWcf
        {
            get
            {
                return logWcf;
            }
        }
        #endregion

        #region Property pro nastavení miscellaneous parametrù

        /// <summary>
        /// Null values are ignored, so a parameter is never stored as null. The table is created
        /// lazily because every reload sets it back to null. Setting an existing name overwrites
        /// it, so the last call for a name wins.
        /// </summary>
        private static void setMiscParam(string name, object value)
        {
            if (value != null)
            {
                if (htMiscParams == null)
                {
                    htMiscParams = new Hashtable();
                }

                if (htMiscParams.Contains(name))
                {
                    htMiscParams[name] = value;
                }
                else
                {
                    htMiscParams.Add(name, value);
                }
            }
        }

        private static object getMiscParam(string name)
        {
            object ret = null;

            // Returns null both when no parameter has been set since the last reload and when the
            // name is absent.
            if (htMiscParams != null && htMiscParams.Contains(name))
            {
                ret = htMiscParams[name];
            }

            return ret;
        }

        /// <summary>
        /// Naètení (výstupu) hodnot pøednastavených v miscellaneous parametrech.
        /// </summary>
        /// <param name="name">Název parametru, jehož hodnota má být èten</param>
        /// <returns>Hodnota parametru nebo <code>null</code> pokud parametr nebyl nalezen</returns>
        public static string GetMiscParam(string name)
        {
            // Returns the stored value as text, for example bool false as False and int 300 as
            // 300, or null when not set.
            object o = getMiscParam(name);

            if (o != null)
            {
                return o.ToString();
            }

            return null;
        }



        #endregion

		#region ZmenaUserTypeEvent
		public static event EventHandler ZmenaUserTypeEvent
		{
			// Same compare-and-swap subscription loop as ZmenaConfigEvent.
			add
			{
				EventHandler eventHandler = AvTrace.zmenaUserTypeHandler;
				EventHandler ehOld;
				do
				{
					ehOld = eventHandler;
					EventHandler ehNew = (System.EventHandler)System.Delegate.Combine(ehOld, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref AvTrace.zmenaUserTypeHandler, ehNew, ehOld);
				} while ((eventHandler != ehOld));
			}
			remove
			{
				EventHandler eventHandler = AvTrace.zmenaUserTypeHandler;
				EventHandler ehOld;
				do
				{
					ehOld = eventHandler;
					EventHandler ehNew = (System.EventHandler)System.Delegate.Remove(ehOld, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref AvTrace.zmenaUserTypeHandler, ehNew, ehOld);
				} while ((eventHandler != ehOld));
			}
		}

		public static UserTypeEnum UserType
		{
			get { return userType; }
			set
			{
				// The event is raised only when the value actually changes, with a null sender.
				// Direct assignments to the field inside nactiConfigZXml bypass it.
				if (userType != value)
				{
					userType = value;
					if (zmenaUserTypeHandler != null) zmenaUserTypeHandler(null, new EventArgs());
				}
			}
		}

		public static AutomatProperties Automat
		{
			// Returns the same instance that every reload refills, so callers see updated values
			// without fetching it again.
			get { return automat; }
		}
		#endregion



    }
}
