using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Report
{
	/// <summary>
	/// Nahled sestavy Crystal Reports: ReportObject (ReportDocument) se zobrazi v prohlizeci sestav.
	/// </summary>
	public class frmReportPreviewRpt : frmReportPreview
	{
		#region Promenne
		/// <summary>
		/// Prohlizec sestavy.
		/// </summary>
		public CrystalDecisions.Windows.Forms.CrystalReportViewer crViewer;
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

		public frmReportPreviewRpt()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.crViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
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
			// crViewer
			// 
			this.crViewer.Dock = DockStyle.Fill;
			this.crViewer.Name = "crViewer";
			this.crViewer.TabIndex = 0;
			// 
			// frmReportPreviewRpt
			// 
			this.HorniPanel.Controls.Add(this.crViewer);
			this.HorniPanel.Controls.Add(this.toolStrip);
			this.Name = "frmReportPreviewRpt";
			this.toolStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region Zobrazeni
		/// <summary>
		/// Zobrazi sestavu z ReportObject.
		/// </summary>
		public override void ShowReport()
		{
			crViewer.ReportSource = ReportObject;
		}

		/// <summary>
		/// Preda sestave nova data a zobrazi ji znovu.
		/// </summary>
		public override void ZmenDataSource(DataSet newDs)
		{
			DataSource = newDs;
			if (ReportObject is ReportDocument)
			{
				((ReportDocument)ReportObject).SetDataSource(newDs);
				crViewer.RefreshReport();
			}
		}

		/// <summary>
		/// Cislo zobrazene stranky; -1, dokud sestava neni vykreslena.
		/// </summary>
		public override int GetCurrentPageNumber()
		{
			if (crViewer.ReportSource == null)
				return -1;
			return crViewer.GetCurrentPageNumber();
		}

		/// <summary>
		/// Zobrazi (a zahodi) startovaci sestavu, aby se pri startu aplikace nacetl prohlizec sestav.
		/// </summary>
		public void MakeStatUpReport(ref ReportDocument report)
		{
			crViewer.ReportSource = report;
			crViewer.ReportSource = null;
		}
		#endregion

		private void btnTisk_Click(object sender, EventArgs e)
		{
			CancelEventArgs ce = new CancelEventArgs();
			if (BeforePrint != null)
				BeforePrint(this, ce);
			if (ce.Cancel)
				return;
			crViewer.PrintReport();
			if (AfterPrint != null)
				AfterPrint(this, EventArgs.Empty);
		}
	}
}
