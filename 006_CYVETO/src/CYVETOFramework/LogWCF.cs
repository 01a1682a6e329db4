/*
 * Appends plain-text call reports to log files. ServerLog and ClientLog each build a block with
 * the time, method name and data sizes, and log appends it to UNCPath with "_server_"+ID or
 * "_client_"+ID inserted before the path's last dot.
 */
using System;
using System.IO;
using CYVETO.Sys;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;

namespace CYVETO.CYVETOFramework
{
    public class LogWcf
    {
        public string UNCPath { get; set; }
        public string ID { get; set; }

        public LogWcf(string ID, string uncPath)
        {
            UNCPath = uncPath;
            this.ID = ID;
        }

        /// <summary>
        /// Uses AvTrace.LogPathWcf as the base log path.
        /// </summary>
        public LogWcf(string ID)
            : this(ID, AvTrace.LogPathWcf)
        { }

       
        public void ServerLog(string metoda, int pocetBytu, CYVETODataProviderRequestParams parametr, bool stackTrace)
        {
            string text = "\r\n";
            text += "---- SERVER ----\r\n";

            text += DateTime.Now.ToLongTimeString() + "\r\n";
            text += "Metoda: " + metoda + "\r\n\r\n";
            // A pocetBytu of -1 prints "N/A"; "n0" groups digits by the current culture.
            text += "Velikost dat: " + (pocetBytu == -1 ? "N/A" : pocetBytu.ToString("n0") + " B") + "\r\n";

            if(parametr!=null)
           { 
                text += "\r\nObjectName: " + parametr.ObjectName + "\r\n";
                text += "FullObjectName: " + parametr.FullObjectName + "\r\n";
            }

            text += stackTrace ? "stacktrace: " + Environment.StackTrace : "";
            text += "\r\n";
            text += "--------------------------------------------------------------";
            log(pridatDoUNC("_server_" + ID), text);
        }

        public void ClientLog(string metoda, int pocetBytu, int pocetTotalBytu, bool stackTrace)
        {
            string text = "\r\n\r\n\r\n";
            text += "---- CLIENT ----\r\n";

            text += DateTime.Now.ToLongTimeString()+"\r\n";
            text += "Metoda: " + metoda + "\r\n\r\n";
            text += "Velikost dat: " + pocetBytu.ToString("n0") + " B" ;
            // Integer division by 1000, so 1999 bytes shows as 1 kB.
            text += "\r\nCelkem staženo: " + (pocetTotalBytu / 1000).ToString("n0") + " kB";
            text += "\r\n\r\n";
            text += stackTrace ? "stacktrace: " + Environment.StackTrace : "";
            text += "\r\n";

            text += "--------------------------------------------------------------";
            log(pridatDoUNC("_client_" + ID), text);
        }


        private void log(string uncPath, string text)
        {
            File.AppendAllText(uncPath, text);
        }

        private string pridatDoUNC(string text)
        {
            // With UNCPath wcf.log and ID 7, server blocks go to wcf_server_7.log. Without a dot
            // the path is unchanged, so server and client blocks share one file.
            int index = UNCPath.LastIndexOf('.'); //pouze pokud je platne!
            if (index != -1)
                return UNCPath.Insert(index, text);

            return UNCPath;
        }
    }
}
