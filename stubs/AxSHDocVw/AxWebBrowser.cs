// Stand-in for AxSHDocVw.AxWebBrowser and SHDocVw (the COM web browser control, Internet Explorer ActiveX),
// written from the callers in 010 .../Basic/AvWebBrowser.cs. It wraps the WinForms WebBrowser; where that
// cannot be created (no browser engine), it shows the address it was asked to open.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SHDocVw
{
	public enum OLECMDID
	{
		OLECMDID_PRINT = 6
	}

	public enum OLECMDEXECOPT
	{
		OLECMDEXECOPT_PROMPTUSER = 1
	}
}

namespace AxSHDocVw
{
	public class DWebBrowserEvents2_NavigateComplete2Event
	{
		public DWebBrowserEvents2_NavigateComplete2Event(object pDisp, object uRL)
		{
			this.pDisp = pDisp;
			this.uRL = uRL;
		}

		public object pDisp;
		public object uRL;
	}

	public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler(object sender, DWebBrowserEvents2_NavigateComplete2Event e);

	public class AxWebBrowser : Control, ISupportInitialize
	{
		private WebBrowser browser;
		private Label nahradniText;

		public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;

		public AxWebBrowser()
		{
			try
			{
				browser = new WebBrowser();
				browser.Dock = DockStyle.Fill;
				browser.Navigated += delegate(object s, WebBrowserNavigatedEventArgs e)
				{
					if (NavigateComplete2 != null) NavigateComplete2(this, new DWebBrowserEvents2_NavigateComplete2Event(browser, e.Url == null ? null : e.Url.ToString()));
				};
				Controls.Add(browser);
			}
			catch (Exception)
			{
				browser = null;
				nahradniText = new Label();
				nahradniText.Dock = DockStyle.Fill;
				Controls.Add(nahradniText);
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public object Document
		{
			get { return browser == null ? null : browser.Document; }
		}

		public bool Busy
		{
			get { return browser != null && browser.IsBusy; }
		}

		public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			string url = Convert.ToString(URL);
			if (browser != null)
			{
				browser.Navigate(url);
			}
			else
			{
				nahradniText.Text = url;
				if (NavigateComplete2 != null) NavigateComplete2(this, new DWebBrowserEvents2_NavigateComplete2Event(this, url));
			}
		}

		public void ExecWB(SHDocVw.OLECMDID cmdID, SHDocVw.OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
		{
			// Printing asks the user first (OLECMDEXECOPT_PROMPTUSER is the only option used).
			if (browser != null && cmdID == SHDocVw.OLECMDID.OLECMDID_PRINT)
			{
				browser.ShowPrintDialog();
			}
		}

		public void Stop()
		{
			if (browser != null) browser.Stop();
		}
	}
}
