using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;     //XmlSerializer
using System.Data.SqlClient;


using CYVETO.CYVETOFramework;
using System.Threading;
using System.Security.Principal;

using System.Data.SqlTypes;
using System.Runtime.CompilerServices;


namespace CYVETO.Sys
{
    #region Atributy

    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class ISPNeCopyAttribute : Attribute
    {
        public ISPNeCopyAttribute()
        {
        }
    }

    #endregion

    /// <summary>
    /// Classa je pouze dostička na různáé funcionality spoluzdíly.
    /// </summary>
    /// <remarks>
    /// Veškerý zde uvedený kód je platný pro všechny dll . Je tedy zde umístěna abstrakce a
    /// znovupoužitelnost napříč aplikací i frameworkem.
    /// </remarks>
    public class SharedFramework
    {
        public enum CYVETOPlatformEnum
        {
            Unknown = 0,
            Win,
            Unix
        }
        
        public static SqlInfoMessageEventHandler infoMessageNaJednoPouziti;

        private static bool isClient = false;
        private SharedFramework()
        {
        }

        /// <summary>
        /// Kdyz je aplikace spustena pod devenvem nebo pod MDA, kterej tu definici
        /// pouziva u winclient hook					    
        /// </summary>
        public static bool NotDesignMode
        {
            get
            {
                bool notDesignMode = true;
                try
                {
                    notDesignMode = innerNotDesignMode;
                }
                catch (Exception)
                {
                }
                return notDesignMode;
            }
        }

        private static bool innerNotDesignMode
        {
            get
            {
                // The process name is compared exactly, so any other host process counts as not
                // design mode.
                bool notDesignMode = (Process.GetCurrentProcess().ProcessName != "devenv"
                    && Process.GetCurrentProcess().ProcessName != "MDA_WinClient");
                return notDesignMode;
            }
        }
       

        #region GetAppPath, CYVETOAdresarKterySeNemaze, GetAndCreatePermanentDirectory, IsClient

        /// <summary>
        /// Vrací cestu k aplikaci pro win i pro web. 
        /// Ošetřuje detailně i různé aplikační situace.
        /// Bere ohled na to zda je aplikace spuštěna pod clientem, LanbeVan...			
        /// </summary>
        public static string GetAppPath()
        {
            return GetAppPath(false);
        }

        /// <summary>
        /// Jmeno adresare, kterej nemazu pri aktualizaci. 
        /// Pouziva se jak pro updatovani clienta, tak LanbeVanClientu.
        /// </summary>
        public static string CYVETOAdresarKterySeNemaze { get { return "_Nemazat_"; } }

        /// <summary>
        /// Vraci existenci adresaru _Nemazat_. Kdyz neexistuje, tak ho vytvori. 
        /// Hlida, jestli se nejedna o LanbeVanClienta, kdy je vraceny jiny adresar
        /// </summary>
        public static string GetAndCreatePermanentDirectory
        {
            // Creating the folder is a side effect of reading this property, and it happens on
            // every read.
            get
            {
                string nemazatFolder = SharedFramework.GetAppPath()
                    + "\\"
                    + SharedFramework.CYVETOAdresarKterySeNemaze;

                // A configured UNC folder replaces the local one only when the process is not the
                // client.
                if (!IsClient && !String.IsNullOrEmpty(AvTrace.UNCAdresarKterySeNemaze))
                    nemazatFolder = AvTrace.UNCAdresarKterySeNemaze;

                if (!Directory.Exists(nemazatFolder))
                    Directory.CreateDirectory(nemazatFolder);

                return nemazatFolder;
            }
        }

        /// <summary>
        /// Process-wide flag shared by every caller; set it before reading
        /// GetAndCreatePermanentDirectory.
        /// </summary>
        public static Boolean IsClient { get { return isClient; } set { isClient = value; } }
        
        #endregion
      
        /// <summary>
        /// Thread.ResetAbort throws ThreadStateException when no abort was requested, so it is
        /// ignored here and the call can be made unconditionally.
        /// </summary>
        public static void ResetAbort()
        {

            try
            {
                System.Threading.Thread.ResetAbort();
            }
            catch (System.Threading.ThreadStateException)
            {
                //Je to dobre-viz. tutoriál Threading (Thread.ResetAbort)
            }
        }


        #region CheckSeparatorChars

        /// <summary>
        /// Kontroluje nahrada chybne dirSeparatoChar za spravne takze by 
        /// pri zadavani souboru v ruzne os nemel bejt problem. 
        /// (cesta pod windows C:\nejakyadr\soubor) a na linuxu /nejaky/adresar/soubor
        /// </summary>  
        public static string CheckSeparatorChars(string inputString)
        {
            // Only backslashes are replaced, so on Windows the string comes back unchanged; null
            // and empty input are returned as they are.
            string outString = inputString;
            if (outString != null && outString != string.Empty)
            {
                outString = outString.Replace(@"\", System.IO.Path.DirectorySeparatorChar.ToString());
            }
            return outString;
        }

        #endregion

        #region GetAppPath, BezimPodIIS, IsCYVETOEnvironment

        /// <summary>
        /// The enum name from OSVersion.Platform is matched as lowercase text, and a name that
        /// contains neither "win" nor "unix" stays Unknown.
        /// </summary>
        public static CYVETOPlatformEnum CYVETOPlatform
        {
            get
            {
                CYVETOPlatformEnum retVal = CYVETOPlatformEnum.Unknown;

                string platform = Environment.OSVersion.Platform.ToString().ToLower();


                if (platform.Contains("win"))
                    retVal = CYVETOPlatformEnum.Win;

                // Tested after the Windows check, so a name containing both words maps to Unix.
                if (platform.Contains("unix"))
                    retVal = CYVETOPlatformEnum.Unix;

                return retVal;
            }
        }

        /// <summary>
        /// With bezUprav set to true the raw assembly folder is returned and none of the trimming
        /// below is applied.
        /// </summary>
        public static string GetAppPath(bool bezUprav)
        {
            // CodeBase is a file URI; dropping the "file:" prefix plus separator turns it into a
            // plain folder path (on Unix the separator starts the path, so only "file:" goes).
            string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)
                .Replace("file:" + (CYVETOPlatform == CYVETOPlatformEnum.Unix ? "" : Path.DirectorySeparatorChar.ToString()), "");
            // Odeberu posledni mapu pokud je to LanbeVanClient (kvuli pobici s instalaci)
            if (!bezUprav)
            {
                // Cuts off the client bin subfolder so the path points at the install root, e.g.
                // "C:\App\LanbeVanClient\bin" becomes "C:\App".
                if (path.ToLower().IndexOf("\\avismeclient\\bin") != -1)
                {
                    int odriznout = path.ToLower().IndexOf("\\avismeclient\\bin");
                    path = path.Remove(odriznout, path.Length - odriznout);
                }
                if (path.ToLower().IndexOf("\\isprofinclient\\bin") != -1)
                {
                    int odriznout = path.ToLower().IndexOf("\\isprofinclient\\bin");
                    path = path.Remove(odriznout, path.Length - odriznout);
                }
                if (BezimPodIIS)
                {
                    // Under IIS the assembly sits in the site's bin folder, so everything from
                    // "\bin" onward is cut to give the site root.
                    int odriznout = path.ToLower().IndexOf("\\bin");
                    path = path.Remove(odriznout, path.Length - odriznout);
                }
            }
            return path;
        }

        /// <summary>
        /// Je pod IISkem											
        /// </summary>
        public static bool BezimPodIIS
        {
            // The process is treated as hosted when framework.dll lies in a bin folder that has
            // web.config beside its parent.
            get
            {
                bool bezim = false;
                string testIISpath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Replace("file:\\", "")
                    + "\\framework.dll";
                testIISpath = testIISpath.ToLower();
                // The path was lowercased above, so the File.Exists check relies on the file
                // system ignoring case.
                if ((testIISpath.IndexOf("bin\\framework.dll") != -1) && File.Exists(testIISpath.Replace("bin\\framework.dll", "web.config"))) //pozor na case-sensitive systemy
                    bezim = true;

                return bezim;
            }
        }

        /// <summary>
        /// Kdyz je v CYVETODoméně, tak je vrací true
        /// </summary>
        public static bool IsCYVETOEnvironment()
        {
            // True when the Windows account name contains one of the listed domain prefixes.
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            if (identity.Name.IndexOf("PROSEK\\") > -1 | identity.Name.IndexOf("KRE\\") > -1 | identity.Name.IndexOf("HK\\") > -1)
            {
                return true;
            }
            return false;
        }
        #endregion


        /// <summary>
        /// Odřízne /*...*/ komentáře
        /// </summary>
        public static string RemoveAllSQLComments(string sqlScript, bool throwEx)
        {
            // Null and empty scripts are returned unchanged.
            if (string.IsNullOrEmpty(sqlScript))
                return sqlScript;

            //pro jistotu.
            string s = null;
            string t = null;

            for (int spc = 1; spc < 20; spc++)
            {
                s = "".PadRight(spc, ' ');
                t = "".PadRight(spc, '\t');
                sqlScript.Replace(@"/" + s + "*", @"/*").Replace(@"*" + s + "/", @"*/");
                sqlScript.Replace(@"/" + t + "*", @"/*").Replace(@"*" + t + "/", @"*/");
            }
            const string sqlCL = "--";
            const string sqlCLE_R = "\r";
            const string sqlCLE_N = "\n";
            const string sqlComBegin = @"/*";
            const string sqlComEnd = @"*/";

            // Block comments are removed first, so a "--" inside a block comment cannot hide its
            // end.
            int lSc = sqlScript.Length;
            int cE = -1; //(c)omment(e)nd
            int nC = -1; //(n)ested(c)omment
            int pS = sqlScript.IndexOf(sqlComBegin);
            while (pS > -1)
            {
                if (pS + 2 < lSc)
                    nC = sqlScript.IndexOf(sqlComBegin, pS + 2);
                cE = sqlScript.IndexOf(sqlComEnd, pS + 2);
                while ((cE > -1) && (nC > -1) && (nC < cE))
                {
                    if (nC + 2 < lSc)
                        nC = sqlScript.IndexOf(sqlComBegin, nC + 2);
                    if (cE + 2 < lSc)
                        cE = sqlScript.IndexOf(sqlComEnd, cE + 2);
                }
                if (cE > -1)
                    cE = cE + 2;
                // A missing end leaves cE at -1; with throwEx set this throws, otherwise the
                // script is cut from the opener to the end.
                cE = Math.Min(cE, lSc);
                if ((throwEx) && (cE == -1))
                    throw new Exception("Could not find end of comment " + sqlComEnd);
                if (cE > pS)
                    sqlScript = sqlScript.Remove(pS, cE - pS);
                else
                    sqlScript = sqlScript.Remove(pS);
                // Indexes are recomputed after each removal because the string became shorter.
                lSc = sqlScript.Length;
                pS = sqlScript.IndexOf(sqlComBegin);
            }

            pS = sqlScript.IndexOf(sqlCL);
            while (pS > -1)
            {
                // A line comment is removed together with its line break; "\r" is used only when
                // there is no "\n" after the comment.
                cE = sqlScript.IndexOf(sqlCLE_N, pS);
                if (cE == -1)
                    cE = sqlScript.IndexOf(sqlCLE_R, pS);
                if (cE > -1)
                    cE = cE + 1;
                cE = Math.Min(cE, sqlScript.Length);
                // A comment on the last line with no line break is removed through the end of the
                // script.
                if (cE > pS)
                    sqlScript = sqlScript.Remove(pS, cE - pS);
                else
                    sqlScript = sqlScript.Remove(pS);
                pS = sqlScript.IndexOf(sqlCL);
            }

            return sqlScript;
        }
    }
}
