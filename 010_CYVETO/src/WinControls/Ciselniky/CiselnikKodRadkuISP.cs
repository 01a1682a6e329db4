/*
 * Lookup control for ISP row codes. It loads rows through Init("cCiselnikKodRadkuISP"), with the
 * action id passed as an extra query parameter. It then narrows the loaded view on the client by
 * the optional Charakter value. The filter is reapplied both when Charakter changes and in the
 * AfterReadData handler, so a fresh read does not show unfiltered rows.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikKodRadkuISP.
	/// </summary>
	public class CiselnikKodRadkuISP : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Mirrors the "akce_id" query parameter; null removes the parameter instead of sending an
		/// empty value.
		/// </summary>
		private string akce_id;
		private string charakter;

		[DefaultValue(null)]
		public string Akce_id
		{
			get{return akce_id;}
			set
			{
				akce_id = value;
				if (value == null)
				{
					SmazAdditionalParms("akce_id");
				}
				else
				{
					PridejAdditionalParms("akce_id", value);
				}
			}
		}

		[DefaultValue(null)]
		public string Charakter
		{
			get{return charakter;}
			set
			{
				// Changing Charakter only refilters the rows already loaded, with no new query; if
				// no view exists yet, the AfterReadData handler applies the filter once data
				// arrives.
				charakter = value;
				if (this.CurrentDataView != null)
				{
					this.CurrentDataView.RowFilter = VratRowFilter();
				}
			}
		}


		public CiselnikKodRadkuISP() : base()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			
				// Registered before Init, so the handler is in place for any read that Init
				// starts.
				this.AfterReadData += new EventHandler(CiselnikKodRadkuISP_AfterReadData);
				KeyField = "id";
				DisplayField = "kod_ra";
				DetailField = "popis";
				IDProCache = "isp_kodyRa";
				

				AddPopupColumn("kod_ra", "Kód řádku", 30);
				AddPopupColumn("popis", "Popis", 80);

				Init("cCiselnikKodRadkuISP");
			}
			catch(Exception Ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Appends the character condition to the base filter, adding " and " only when the base
		/// part is non-empty. For example, an empty base and charakter "A" give " charakter = 'A'".
		/// A null charakter returns the base filter unchanged.
		/// </summary>
		public override string VratRowFilter()
		{
			string returnString = base.VratRowFilter();

			if (charakter != null)
			{
				if (returnString != "")
				{
					returnString += " and ";
				}
				returnString += " charakter = '" + charakter + "'";
			}

			return returnString;
		}

		/// <summary>
		/// Narrows newly read rows by the current Charakter, so a reload keeps the same restriction
		/// as the last setter call.
		/// </summary>
		private void CiselnikKodRadkuISP_AfterReadData(object sender, EventArgs e)
		{
			if (this.CurrentDataView != null)
			{
				this.CurrentDataView.RowFilter = VratRowFilter();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
		#endregion // Component Designer generated code
	}
}
