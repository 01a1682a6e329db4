using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Report
{
	/// <summary>
	/// Nahled sestavy, ktera neni Crystal Reports (PDF, DOC, HTML): sestava se zapise do docasneho
	/// souboru a zobrazi v prohlizeci.
	/// </summary>
	public class frmReportPreviewBrowser : frmReportPreview
	{
		#region Promenne
		private AvWebBrowser webBrowser;
		private ToolStrip toolStrip;
		private ToolStripButton btnTisk;
		/// <summary>
		/// Volano pred tiskem; Cancel tisk zrusi.
		/// </summary>
		public CancelEventHandler BeforePrint;
		/// <summary>
		/// Volano po tisku.
		/// </summary>
		public EventHandler AfterPrint;
		#endregion

		public frmReportPreviewBrowser()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.webBrowser = new AvWebBrowser();
			this.toolStrip = new ToolStrip();
			this.btnTisk = new ToolStripButton();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnTisk
			// 
			this.btnTisk.Name = "btnTisk";
			this.btnTisk.Text = "Tisk";
			this.btnTisk.Click += new EventHandler(this.btnTisk_Click);
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new ToolStripItem[] { this.btnTisk });
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Dock = DockStyle.Top;
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = DockStyle.Fill;
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.TabIndex = 0;
			// 
			// frmReportPreviewBrowser
			// 
			this.HorniPanel.Controls.Add(this.webBrowser);
			this.HorniPanel.Controls.Add(this.toolStrip);
			this.Name = "frmReportPreviewBrowser";
			this.toolStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Prohlizec, ve kterem je sestava zobrazena.
		/// </summary>
		public AvWebBrowser WebBrowser
		{
			get { return webBrowser; }
		}

		/// <summary>
		/// Zapise sestavu (MemoryStream) do docasneho souboru s priponou podle formatu sestavy a
		/// zobrazi ji; cesta k souboru (string) se zobrazi primo.
		/// </summary>
		public override void ShowReport()
		{
			string soubor = null;
			if (ReportObject is MemoryStream)
			{
				MemoryStream stream = (MemoryStream)ReportObject;
				stream.Position = 0;
				string cesta = Utility.GetTempPathProSestavy();
				if (!Directory.Exists(cesta))
					Directory.CreateDirectory(cesta);
				soubor = Utility.WriteReportFile(stream, cesta, "sestava" + priponaSouboru());
			}
			else if (ReportObject is string)
			{
				soubor = (string)ReportObject;
			}
			ReportFileName = soubor;
			if (soubor != null)
				webBrowser.Navigate(soubor);
		}

		private string priponaSouboru()
		{
			if (DefiniceSestavy != null)
			{
				switch (DefiniceSestavy.ReportFormat)
				{
					case ReportUtility.ReportFormats.Pdf:
						return ".pdf";
					case ReportUtility.ReportFormats.Doc:
						return ".doc";
				}
			}
			return ".html";
		}

		private void btnTisk_Click(object sender, EventArgs e)
		{
			CancelEventArgs ce = new CancelEventArgs();
			if (BeforePrint != null)
				BeforePrint(this, ce);
			if (ce.Cancel)
				return;
			webBrowser.PrintToPrinter();
			if (AfterPrint != null)
				AfterPrint(this, EventArgs.Empty);
		}
	}
}
