using System;
using System.Windows.Forms;
using System.Reflection;

namespace CYVETO.WinControls.Basic
{
    /// <summary>
    /// zabaluje ActiveX pro prohlizeni web
    /// </summary>
    public class AvWebBrowser : Control
    {
        /// <summary>
        /// horni control
        /// </summary>
        private AxSHDocVw.AxWebBrowser mainBrowser;

        /// <summary>
        /// konstruktor
        /// </summary>
        public AvWebBrowser()
        {
            mainBrowser = new AxSHDocVw.AxWebBrowser();
            // The ActiveX control is set up inside BeginInit/EndInit, and it is added to Controls
            // before EndInit so it is created as a child of this control.
            mainBrowser.BeginInit();
            mainBrowser.Location = new System.Drawing.Point(0, 0);
            mainBrowser.Size = this.Size;
            mainBrowser.Dock = DockStyle.Fill;
            Controls.Add(mainBrowser);
            mainBrowser.EndInit();
            // jedine pokud browser NENI busy, tak je mozne mu nacpat Navigate
            mainBrowser.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(mainBrowser_NavigateComplete2);
        }

        /// <summary>
        /// vraci jednu z deti
        /// </summary>
        public object Document
        {
            get { return mainBrowser.Document; }
        }

        /// <summary>
        /// event vyvolany pokud Navigate dobehne
        /// </summary>
        public event EventHandler NavigateComplete;

        /// <summary>
        /// naviguje
        /// </summary>
        /// <param name="url">adresa</param>
        public void Navigate(string url)
        {
            object missing = Missing.Value;
            object urlObj = (object)url;
            // Only the URL is passed; flags, target frame, post data and headers are given as
            // Missing.Value, so the browser uses its defaults.
            mainBrowser.Navigate2(ref urlObj, ref missing, ref missing, ref missing, ref missing);
        }

        /// <summary>
        /// zavola prislusny WB command - tisk s dotazem na uzivatele
        /// </summary>
        public void PrintToPrinter()
        {
            object missing = Missing.Value;
            // PROMPTUSER shows the print dialog instead of printing straight away.
            mainBrowser.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINT, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER, ref missing, ref missing);
        }

        /// <summary>
        /// po navigaci vyvola event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mainBrowser_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
        {
            // The event is raised for every completed navigation, including the about:blank load
            // in DisposeWebDocument.
            if (NavigateComplete != null)
                NavigateComplete(this, new EventArgs());
        }

        /// <summary>
        /// unloadne data 
        /// </summary>
        public void DisposeWebDocument()
        {
            // If the browser is busy, the method returns and the document stays loaded.
            if (mainBrowser.Busy)
                return;
            object missing = Missing.Value;
            object urlObj = (object)"about:blank";
            mainBrowser.Navigate2(ref urlObj, ref missing, ref missing, ref missing, ref missing);
            // Pumping messages lets the blank page load before the caller continues.
            CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
        }


        /// <summary>
        /// podrada jaksi, zda ctl zpracovava nejake data - jestli efektivne uspi 
        /// </summary>
        public bool Busy
        {
            get { return mainBrowser.Busy; }
        }
        /// <summary>
        /// zastavi browser
        /// </summary>
        public void Stop()
        {
            mainBrowser.Stop();
        }
    }
}
