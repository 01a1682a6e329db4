using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.BasicForms;
using CYVETO.CYVETOFramework;
using CYVETO.Sestavy;

namespace CYVETO.WinControls.Report
{
	/// <summary>
	/// Base for report preview windows. The data and settings are only stored here; derived windows
	/// do the actual display.
	/// </summary>
	public class frmReportPreview : frmOkZrus
	{
		public frmReportPreview()
            : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		bool isReportDocument;
		private System.Data.DataSet dataSource;
		/// <summary>
		/// Defaults to A4 until a caller sets another size.
		/// </summary>
		private string paperSize = "A4";
		bool isFilterOnReport;
		private object reportObject;
		private DefiniceSestavy definiceSestavy;
		private PraAgenda agenda;
        private string reportFileName;
		private System.ComponentModel.Container components = null;
		
		public bool IsReportDocument
		{
			get
			{
				return isReportDocument;
			}
			set
			{
				isReportDocument = value;
			}
		}
		public DataSet DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
			}
		}
		public string PaperSize
		{
			get
			{
				return paperSize;
			}
			set
			{
				paperSize = value;
			}
		}

		public bool IsFilterOnReport
		{
			get
			{
				return isFilterOnReport;
			}
			set
			{
				isFilterOnReport = value;
			}
		}

		public object ReportObject
		{
			get
			{
				return reportObject;
			}
			set
			{
				reportObject = value;
			}
		}
		public DefiniceSestavy DefiniceSestavy
		{
			get
			{
				return definiceSestavy;
			}
			set
			{
				definiceSestavy = value;
			}
		}
		public PraAgenda Agenda
		{
			get
			{
				return agenda;
			}
			set
			{
				agenda = value;
			}
		}

		public string ReportFileName
		{
			get
			{
				return reportFileName;
			}
			set
			{
				reportFileName = value;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public virtual void ShowReport()
		{
		}

		public virtual void ZmenDataSource(DataSet newDs)
		{
		}
		public virtual int GetCurrentPageNumber()
		{
			// Returns -1 when a derived window does not track pages.
			return -1;
		}

		/// <summary>
		/// 2007-02-27 pouzivam pri nacitani zvlastniho Reportu, kdy cekam na jeho nacteni a pred tim se jeste neukazuji Toolbary. Kkdyz to prijde, tak schovam panel s tim, ze se na nacitavani ceka a vratim zpet normalni zobrazeni
		/// </summary>
		Panel cekaciPanel;
		protected void placniTamCekaciPanel(bool placni)
		{
			try
			{
				if (cekaciPanel == null)
				{
					cekaciPanel = new Panel();
					cekaciPanel.Location = new Point(0,0);
					cekaciPanel.Dock = DockStyle.Fill;					
				}
				// The panel is created once and reused; each call only toggles its visibility and
				// adds or removes it from Controls.
				cekaciPanel.Visible = placni;
				if (placni)
				{
					// Without BringToFront the docked panel could stay behind existing controls
					// and fail to cover them while the report loads.
					this.Controls.Add(cekaciPanel);
					cekaciPanel.BringToFront();
				}
				else
				{
					this.Controls.Remove(cekaciPanel);
				}
				// Refresh repaints at once, because the caller may block on loading before the
				// message loop runs.
				cekaciPanel.Refresh();
			}
			catch (Exception err)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(err);
			}
		}

		public virtual void SetEnabled(bool enabled)
		{
			// Disabled means the waiting panel is shown, so the preview stays covered until it is
			// enabled again.
			placniTamCekaciPanel(!enabled);
		}
	}
}
