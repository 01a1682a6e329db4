// Stand-in for AxSHDocVw.AxWebBrowser and SHDocVw (the COM web browser control, Internet Explorer ActiveX),
// written from the callers in 010 .../Basic/AvWebBrowser.cs. It wraps the WinForms WebBrowser. Under Mono,
// whose WebBrowser has no browser engine here and draws nothing, or where it cannot be created, it shows a
// local HTML page (a report exported as HTML) as plain text in a read-only text box: table cells separated
// by tabs, rows and blocks on lines of their own; any other address is shown as written. Its print then
// prints that text through stubs/PrinterSupport/TiskTextu.cs (to a text file where no printer is installed).
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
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
		private TextBox nahradniText;
		private string adresa;

		public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;

		public AxWebBrowser()
		{
			try
			{
				// Mono's WebBrowser would draw nothing: the text box below stands in for it
				if (Type.GetType("Mono.Runtime") != null) throw new PlatformNotSupportedException();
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
				nahradniText = new TextBox();
				nahradniText.Multiline = true;
				nahradniText.ReadOnly = true;
				nahradniText.ScrollBars = ScrollBars.Both;
				nahradniText.WordWrap = false;
				nahradniText.Font = new Font(FontFamily.GenericMonospace, 9f);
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
				adresa = url;
				nahradniText.Text = textStranky(url);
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
			else if (cmdID == SHDocVw.OLECMDID.OLECMDID_PRINT)
			{
				Stubs.TiskTextu.Vytiskni(Path.GetFileNameWithoutExtension(adresa), nahradniText.Text, nahradniText.Font);
			}
		}

		/// <summary>
		/// The text of a local HTML page (a path or a file: address); about:blank is empty, any other address
		/// is shown as written.
		/// </summary>
		private static string textStranky(string url)
		{
			if (url == "about:blank") return "";
			string soubor = url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
			string pripona = Path.GetExtension(soubor).ToLowerInvariant();
			if ((pripona != ".html" && pripona != ".htm") || !File.Exists(soubor)) return url;
			string t = Regex.Replace(File.ReadAllText(soubor), @"<(head|script|style)\b.*?</\1\s*>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			t = Regex.Replace(t, @"\s+", " ");
			t = Regex.Replace(t, @"</t[dh]\s*>", "\t", RegexOptions.IgnoreCase);
			t = Regex.Replace(t, @"<(br|/?p|/?div|/?tr|/?table|/?h\d|/?li)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
			t = WebUtility.HtmlDecode(Regex.Replace(t, "<[^>]*>", ""));
			return Regex.Replace(t, @"[ \t]*\n[ \n]*", "\r\n").Trim();
		}

		public void Stop()
		{
			if (browser != null) browser.Stop();
		}
	}
}
