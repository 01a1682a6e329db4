using CYVETO.CYVETOFramework;
using System;
using System.Collections.Generic;

namespace CYVETO.Sys.XamlPrizpusobeni
{
    [Serializable]
    public static class AutomatInfo
    {
        public static DateTime StartTime { get; set; }

        public static DateTime EndTime { get; set; }

        public static string[] Agendy { get; set; }

        public static int PocetCyklu { get; set; }

        public static int Prodleva { get; set; }

        private static int maxPocetAgend;
        /// <summary>
        /// Any value below 1 is stored as 99.
        /// </summary>
        public static int MaxPocetAgend
        {
            get
            {
                return maxPocetAgend;
            }
            set
            {
                //MaxPocetAgend  <= 0 = maximální počet agend je nastaven opet na 99
                maxPocetAgend = value < 1 ? 99 : value;
            }
        }

        public static int DobaBehu { get; set; }

        /// <summary>
        /// Zaznamenavani jakeho clara jsme se dostali v prubehu automatu
        /// </summary>
        public static List<AutomatInfoMessage> Zpravy { get; set; }


        public static void Reset()
        {
            // Reset must run before ZapisZpravu, because Zpravy is null until it is created here.
            Agendy = AvTrace.Automat.Agendy;
            PocetCyklu = AvTrace.Automat.PocetCyklu;
            MaxPocetAgend = AvTrace.Automat.MaxPocetAgend;
            DobaBehu = AvTrace.Automat.DobaBehuAutomatu;
            //prodleva se nastavuje v milisekundach, parametr ma hodnotu defaultne v sekundach
            Prodleva = AvTrace.Automat.Prodleva * 1000;
            Zpravy = new List<AutomatInfoMessage>();
            StartTime = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now;
        }

        /// <summary>
        /// Ukládá aktuální zprávu prubehu automatu
        /// </summary>
        /// <param name="zprava">Zpráva, která je ukládaná</param>
        public static void ZapisZpravu(string ID, string zprava = null, bool zapsatDoLogu = false, Exception exception = null)
        {
            //uložení zprávy do aktuálních stavu automatu
            Zpravy.Add(new AutomatInfoMessage()
            {
                ID = ID,
                Zprava = zprava,
                Exception=exception,
                ZapsanoDoLogu = zapsatDoLogu,
                CasZapisu = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now,
                AllocatedMemory=GC.GetTotalMemory(true)
            });

            // Every message above calls GetTotalMemory(true), which forces a collection. It is
            // written to the log only when zapsatDoLogu is true.
            if (zapsatDoLogu)
            {
                //nastavení zprávy přímo do logu
                string zpravaProLog = !String.IsNullOrEmpty(zprava) ? zprava : String.Empty;
                if (exception != null)
                {
                    // The separator is added only when text exists, giving "text | Chyba : msg" or
                    // "Chyba : msg".
                    zpravaProLog += (String.IsNullOrEmpty(zpravaProLog) ? "Chyba : " : " | Chyba : ");
                    zpravaProLog += exception.Message.ToString();
                }

                //zapis informace do logu
                AvTrace.WriteToAutomatLog(ID, zpravaProLog, StartTime);
                // "EndAutomat" closes the automat log right after its own entry is written.
                if (ID == "EndAutomat")
                {
                    AvTrace.CloseAutomatLog();
                }
            }

        }

        /// <summary>
        /// Uloží zprávy do souboru
        /// </summary>
        /// <param name="nazevSouboru">Název souboru</param>
        /// <param name="cesta">Cesta, kam se má soubor uložit</param>
        public static void UlozZpravyDoSouboru(string nazevSouboru, string cesta)
        {
            if (String.IsNullOrEmpty(nazevSouboru))
                nazevSouboru = "AutomatLog.txt";

            // With no path given, the name is resolved against the current directory.
            string soubor = String.IsNullOrEmpty(cesta) ? nazevSouboru : System.IO.Path.Combine(cesta, nazevSouboru);

            // Any existing file is deleted, so the file holds only the messages of this run.
            if (System.IO.File.Exists(soubor))
                System.IO.File.Delete(soubor);

            System.IO.StreamWriter sw = System.IO.File.CreateText(soubor);

            //zapis všech zpráv do textového souboru
            string s;
            foreach (AutomatInfoMessage ai in Zpravy)
            {
                // An example line is "time | ID : X | text | Memory : 123 | chyba : msg"; the text
                // and error parts are left out when they are empty.
                s = ai.CasZapisu.ToString() + " | ID : " + ai.ID + " | ";
                if (!String.IsNullOrEmpty(ai.Zprava))
                    s = s + ai.Zprava;
                //tisk memory
                s = s + " | Memory : " + ai.AllocatedMemory;
                if (ai.Exception != null)
                    s = s + " | chyba : " + ai.Exception.Message.ToString();
                sw.WriteLine(s);
            }
            //vycistím vyrovnávací paměť streamu a uzavřu stream
            sw.Flush();
            sw.Close();
        }
    }

    [Serializable]
    public class AutomatInfoMessage
    {
        /// <summary>
        /// Identifikace zprávy protokolování automatu
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Zpráva, která je ukládaná
        /// </summary>
        public string Zprava { get; set; }

        /// <summary>
        /// Element pro zalohování chyb automatu
        /// </summary>
        public Exception Exception { get; set; }

        /// <summary>
        /// Bylo do logu zaznamenáno, že je v automatu prubehla operace
        /// </summary>
        public bool ZapsanoDoLogu { get; set; }

        /// <summary>
        /// Čas kdy proběhla daná operace
        /// </summary>
        public DateTime CasZapisu { get; set; }

        /// <summary>
        /// Alokovaná pamět ke zprave
        /// </summary>
        public long AllocatedMemory { get; set; }
    }
}
