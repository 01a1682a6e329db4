using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using Microsoft.Win32;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for cbActualObdobi.
	/// </summary>
	public class cbActualObdobi : CYVETO.WinControls.Basic.AvComboBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public cbActualObdobi()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void NactiData(String proc, String dmamdber, String vmamber)
		{
			// The query runs under the current session's ID, so results follow the signed-in user.
			this.DataSource		= cBaseDataCommunication.VratTabulkuZSQL(proc, Session.Current.ID);
			this.DisplayMember	= dmamdber;
			// ValueMember is set after DataSource, so it must name a column of the table just
			// loaded.
			this.ValueMember	= vmamber;

		}
		public void NactiData(String proc, String dmamdber, String vmamber,String select)
		{

			Hashtable h = new Hashtable();
			h.Add("select",select);

			this.DataSource	= cBaseDataCommunication.VratTabulkuZSQL(proc, Session.Current.ID,null,h);
			this.DisplayMember	= dmamdber;
			this.ValueMember	= vmamber;

		}

		public void NactiData(String proc, String dmamdber, String vmamber,String select, String where)
		{


			Hashtable h = new Hashtable();
			
			
			
			// A null select leaves the table empty, so no column selection goes to the query
			// instead of a null entry.
			if (select != null)
			{
				h.Add("select",select);
			}

			// The filter is passed as given, and a null where asks for no filter, as the shorter
			// overloads do.
			this.DataSource	= cBaseDataCommunication.VratTabulkuZSQL(proc, Session.Current.ID,where,h);
			this.DisplayMember	= dmamdber;
			this.ValueMember	= vmamber;

		}



		public void NactiData(DataTable dataSource, String dmamdber, String vmamber)
		{
			// The given table is bound directly, with no server query.
			this.DataSource		= dataSource;
			this.DisplayMember	= dmamdber;
			this.ValueMember	= vmamber;

		}

	

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer genererated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
