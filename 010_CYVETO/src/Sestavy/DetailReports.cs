/*
 * Hosts a docked report form in a detail tab and reloads it when the synchronized report changes.
 * Each SynchronizeEvent carries a report UID that is compared case-insensitively with the previous
 * one; only a different UID loads the report definition for the current session, user and machine
 * and rebuilds the form's tabs. SpustAutomatickySestavu reads that stored definition, so a
 * synchronization has to come first.
 */
using System;
using CYVETO.CYVETOFramework;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using CYVETO.WinControls.Report;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;

namespace CYVETO.Sestavy
{
	public class DetailReports : AvDetailTab
	{
		private DefiniceSestavy definiceSestavy = null;
		private bool filterChanged = false;
		public AvTreeViewSCudly ObjectProZapinaniNacitani 
		{
			get{return reportForm.ObjectProZapinaniNacitani;}
			set{reportForm.ObjectProZapinaniNacitani = value;}
		}

		CYVETO.CYVETOFramework.PraAgenda Agenda;
		private CYVETO.WinControls.Report.frmReports reportForm;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// A fresh random GUID, so the first real UID practically always differs and triggers a
		/// load.
		/// </summary>
		private string previousUID = System.Guid.NewGuid().ToString();

		public DetailReports(CYVETO.CYVETOFramework.PraAgenda agenda)
		{
			this.InitializeComponent();

			this.Agenda = agenda;
			reportForm = new CYVETO.WinControls.Report.frmReports(agenda);
			reportForm.Dock = DockStyle.Fill;
			// The inherited tab control is hidden so the docked report form fills the whole area.
			AvTabControl1.Visible = false;
			this.Controls.Add(reportForm);
			this.SynchronizeEvent +=new CYVETO.WinControls.Interfaces.SynchronizeDelegate(detail_SynchronizeEvent);
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Not subscribed by the constructor; the owner has to wire it to its close event.
		/// </summary>
		public void AgendaSestavy_BeforeCloseEvent(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.reportForm.DisposeObjectsAndFiles(true);
			reportForm.tabReport.Controls.Clear();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		private void detail_SynchronizeEvent(string UID, DataRow dr)
		{
			try
			{
				reportForm.Enabled = false;
				if (UID != null && this.previousUID != null)
				{
					//set only when GUID is different from previous
					this.filterChanged = previousUID.ToLower() != UID.ToLower();
					// Equal UIDs such as ABC and abc mean the report is already shown, so the form
					// is re-enabled and nothing reloads.
					if (!filterChanged)
					{
						reportForm.Enabled = true;
						return;
					}
					else
						this.previousUID = UID;

					this.definiceSestavy = CYVETO.CYVETOFramework.cDefiniceSestavySingl_Proxy.VratDefiniciSestavyZID(UID, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.CUzivatel_id, System.Environment.MachineName);
					
					reportForm.UkonciNacitani(true);
					reportForm.PrepareTabsAndForms(ref this.definiceSestavy);
					// With no sort or filter to fill in and a report present, the report tab
					// selection handler runs at once; otherwise the form's options are saved to
					// XML.
					if (!this.definiceSestavy.HaveSort && !this.definiceSestavy.HaveFilter && this.definiceSestavy.HaveReport)
						reportForm.AvReportTab_SelectedIndexChanged(null, null);
					else
						reportForm.SaveOptionToXML();
					reportForm.Enabled = true;
				}
			}
			catch(CYVETO.CYVETOFramework.Exceptions.EmptyReport eEr)
			{
				AvMessageBox.Show(eEr.Message, "Tisk", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch(Exception er)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(er,  CYVETO.CYVETOFramework.Session.Current.ID,  CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
		}

		
		public void UkonciNacitani()
		{
			reportForm.UkonciNacitani(false);
		}

		public bool SestavaJeNactena()
		{
			return reportForm.NactenDataSource();
		}

		public void SpustAutomatickySestavu(bool lowLewel)
		{
			Thread.Sleep(100);
			DateTime start = DateTime.Now;
			this.reportForm.AutomatVyplnObecnouSestavu();
			this.reportForm.AutomatOznacZalozkuSestavy();
			// definiceSestavy is set only by a synchronization with a new UID; the log entry joins
			// report number and procedure id with a vertical bar.
			DBString cisloSestavy = definiceSestavy.CisloSestavy;
			CYVETO.Sys.AvTrace.WriteToAutomatLog(cisloSestavy.ToString() + "|" + definiceSestavy.IDProc.ToString(), "sestava", start);
		}
	}
}
