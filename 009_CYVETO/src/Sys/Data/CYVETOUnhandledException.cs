/*
 * Installs process-wide handlers that write any uncaught exception to unhandled_exception.txt in
 * the application folder and, on a client, show it through the error service of CYVETOAplication.
 * HandleUnhandledExceptions is meant to run early at startup; the panna flag turns later calls
 * into no-ops, so the handlers are not added twice.
 */
namespace CYVETO.Sys.Data
{  
    using System;
	using System.IO;
    using System.Windows.Forms;
    using System.Threading;

  
    public class CYVETOUnhandledException
    {
        /// <summary>
        /// True until the handlers are first attached.
        /// </summary>
        private static bool panna = true;

        public static void HandleUnhandledExceptions()
        {
            if (panna)
            {
                panna = false;
                AppDomain.CurrentDomain.UnhandledException +=
                    new UnhandledExceptionEventHandler(OnUnhandledException);
                Application.ThreadException +=
                    new System.Threading.ThreadExceptionEventHandler(OnGuiUnhandedException);
            }
        }

        private static void OnUnhandledException(
           object sender, UnhandledExceptionEventArgs e)
        {
            HandleUnhandledException(e.ExceptionObject);
        }
        
        private static void OnGuiUnhandedException(
           object sender, ThreadExceptionEventArgs e)
        {
            HandleUnhandledException(e.Exception);
        }

        /// <summary>
        /// Appends one line per exception, e.g. "HandleUnhandledException time: &lt;now&gt;
        /// exception: System.InvalidOperationException | message: ... | fulltext: ...". An object
        /// that is not an Exception gets the same line without the message part.
        /// </summary>
        private static void HandleUnhandledException(object o)
        {
            try
            {
                Exception ex = o as Exception;
                if (ex != null)
                {
                    string unhandledExceptionLogPath = Path.Combine(CYVETO.Sys.SharedFramework.GetAppPath(), "unhandled_exception.txt");
                    string logString = string.Format("HandleUnhandledException time: {0} exception: {1} | message: {2} | fulltext: {3}\r\n", DateTime.Now, ex.GetType(), ex.Message, ex.ToString());
                    File.AppendAllText(unhandledExceptionLogPath, logString);
                }
                else
                    File.AppendAllText(Path.Combine(CYVETO.Sys.SharedFramework.GetAppPath(), "unhandled_exception.txt"), string.Format("HandleUnhandledException time: {0} exception: {1} | fulltext: {2}\r\n", DateTime.Now, o.GetType(), o.ToString()));

                // Showing the error is tried separately, so a failing UI call does not affect the
                // log line already written. The outer catch drops any failure, such as a log file
                // that cannot be written, so the handler itself never throws.
                try
                {
                    if (CYVETO.Sys.SharedFramework.IsClient)
                        CYVETO.Prizpusobeni.CYVETOAplication.CYVETOErrors.UserErrors(ex);
                }
                catch
                {
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
