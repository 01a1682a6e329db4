using CYVETO.WinControls;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Report;
using CYVETO.WinControls.Messages;
using CYVETO.Prizpusobeni.Messages;
using CYVETO.Sys;
using System.Collections;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// K dispozici jsou tři druhy oken pro warningy ...
    /// </summary>
    public class InfoWindow
    {
        /// <summary>
        /// Private constructor: only the static wrappers are used.
        /// </summary>
        private InfoWindow()
        {
        }

        /// <summary>
        /// Veřejná zpráva pro uživatele - fronta zpráv pro uživatele
        /// </summary>
        /// <param name="shortInfoMessage"></param>
        /// <param name="detailInfoMessage"></param>
        /// <param name="sessionId"></param>
        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, DBGuid sessionId)
        {
            // Defaults to a modal window.
            UserInfo(shortInfoMessage, detailInfoMessage, sessionId, true);
            return;
        }
        /// <summary>
        /// Veřejná zpráva pro uživatele - fronta zpráv pro uživatele
        /// </summary>
        /// <param name="shortInfoMessage"></param>
        /// <param name="detailInfoMessage"></param>
        /// <param name="sessionId"></param>
        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, DBGuid sessionId, bool modalni)
        {
            // The busy windows are hidden so the message shows on top. The returned table restores
            // the same windows afterwards. An exception in between leaves them hidden.
            Hashtable pom = CekaciOkno.HideAllWorkingWindow();

            InfoWindows.UserInfo(shortInfoMessage, detailInfoMessage, sessionId, modalni);

                        CekaciOkno.ShowAllWorkingWindow(pom);

            return;
        }

        /// <summary>
        /// Zpráva pro uživatele - zobrazí okno sestavy
        /// </summary>
        /// <param name="shortInfoMessage"></param>
        /// <param name="detailInfoMessage"></param>
        /// <param name="textProOdeslani"></param>
        /// <param name="table"></param>
        /// <param name="htColumnNames"></param>
        /// <param name="sessionId"></param>
        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, System.Data.DataTable table, System.Collections.Hashtable htColumnNames, DBGuid sessionId)
        {
            Hashtable pom = CekaciOkno.HideAllWorkingWindow();
            
                        // Passes -1 for the text height and always shows the window modally.
                        InfoWindows.UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, -1, sessionId, true);
            
                        CekaciOkno.ShowAllWorkingWindow(pom);
            
                        return;
        }

        /// <summary>
        /// Zpráva pro uživatele - zobrazí okno sestavy
        /// </summary>
        /// <param name="shortInfoMessage"></param>
        /// <param name="detailInfoMessage"></param>
        /// <param name="textProOdeslani"></param>
        /// <param name="table"></param>
        /// <param name="htColumnNames"></param>
        /// <param name="vyskaTextu"></param>
        /// <param name="sessionId"></param>
        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, System.Data.DataTable table, System.Collections.Hashtable htColumnNames, int vyskaTextu, DBGuid sessionId)
        {
            // Forwards with modal set to true.
            InfoWindow.UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, vyskaTextu, sessionId, true);
            return;
        }
        /// <summary>
        /// Zpráva pro uživatele - zobrazí okno sestavy
        /// </summary>
        /// <param name="shortInfoMessage"></param>
        /// <param name="detailInfoMessage"></param>
        /// <param name="textProOdeslani"></param>
        /// <param name="table"></param>
        /// <param name="htColumnNames"></param>
        /// <param name="vyskaTextu"></param>
        /// <param name="sessionId"></param>
        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, System.Data.DataTable table, System.Collections.Hashtable htColumnNames, int vyskaTextu, DBGuid sessionId, bool modalni)
        {
            // Column width defaults to 200, and the modalni argument is ignored: true is always
            // passed.
            InfoWindow.UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, vyskaTextu, 200, sessionId, true);
            return;
        }

        /// <summary>
        /// Zpráva pro uživatele - zobrazí okno sestavy
        /// </summary>
        /// <param name="shortInfoMessage"></param>
        /// <param name="detailInfoMessage"></param>
        /// <param name="textProOdeslani"></param>
        /// <param name="table"></param>
        /// <param name="htColumnNames"></param>
        /// <param name="vyskaTextu"></param>
        /// <param name="sirkaSloupcu"></param>
        /// <param name="sessionId"></param>
        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, System.Data.DataTable table, System.Collections.Hashtable htColumnNames, int vyskaTextu, int sirkaSloupcu, DBGuid sessionId, bool modalni)
        {
            Hashtable pom = CekaciOkno.HideAllWorkingWindow();
            
                                    InfoWindows.UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, vyskaTextu, sirkaSloupcu, sessionId, modalni);
            
                                    CekaciOkno.ShowAllWorkingWindow(pom);
            
                                    return;
        }
        /// <summary>
        /// Zpráva pro uživatele - zobrazí okno s controlem do detailu
        /// </summary>
        /// <param name="shortInfoMessage"></param>
        /// <param name="textProOdeslani"></param>
        /// <param name="controlDoDetailu"></param>
        /// <param name="sessionId"></param>
        public static void UserInfo(string shortInfoMessage, string textProOdeslani, System.Windows.Forms.Control controlDoDetailu, DBGuid sessionId)
        {
            // Defaults to a modal window.
            UserInfo(shortInfoMessage, textProOdeslani, controlDoDetailu, sessionId, true);
            return;
        }
        /// <summary>
        /// Zpráva pro uživatele - zobrazí okno s controlem do detailu
        /// </summary>
        /// <param name="shortInfoMessage"></param>
        /// <param name="textProOdeslani"></param>
        /// <param name="controlDoDetailu"></param>
        /// <param name="sessionId"></param>
        public static void UserInfo(string shortInfoMessage, string textProOdeslani, System.Windows.Forms.Control controlDoDetailu, DBGuid sessionId, bool modalni)
        {
            Hashtable pom = CekaciOkno.HideAllWorkingWindow();
            
                        // The control is handed to the window for its detail area. Sizing and
                        // disposal are left to InfoWindows.
                        InfoWindows.UserInfo(shortInfoMessage, textProOdeslani, controlDoDetailu, sessionId, modalni);
            
                        CekaciOkno.ShowAllWorkingWindow(pom);
            
                        return;
        }


    }

}
