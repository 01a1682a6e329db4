/*
 * Provides an account lookup keyed by id that shows cisloUctu and nazevUctu, with input masked as
 * three digits, a space and fourteen digits. The constructor seeds AdditionalParms with
 * jenAnalyticke set to 0 before Init, and NastavPouzeRP, NastavPouzeSchvalenePravomoce and
 * CModul_id add further parameters to the same table. Exceptions thrown during construction are
 * shown in a message box.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikUcetSynt : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;
		private string cModul_id;

		public CiselnikUcetSynt() : base()
		{
			try
			{
				InitializeComponent();
				KeyField = "id";
				DisplayField = "cisloUctu";
				DetailField = "nazevUctu";
				IDProCache = "cUcet";
				// The existing key is removed first because Hashtable.Add throws on a duplicate
				// key.
				if (this.AdditionalParms == null)
					AdditionalParms = new Hashtable();
				else
					if (AdditionalParms["jenAnalyticke"] != null)
					AdditionalParms.Remove("jenAnalyticke");
				AdditionalParms.Add("jenAnalyticke",0);
				AddPopupColumn("cisloUctu","Číslo účtu",120);
				AddPopupColumn("stredisko","Středisko",80);
				AddPopupColumn("nazevUctu","Název účtu",150);
				this.UseMaskBox = true;
				this.MaskType = MaskTypes.Regular;
				this.EditMask = @"\d{3} \d{14}";
				this.Blank = "_";
				this.SaveLiteral = true;
				Init("cCiselnikUcetAnal");
			}
			catch (Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		public void NastavPouzeRP(bool pouzeRegenerace)
		{
			// Sends "V" by default and "R" when pouzeRegenerace is true.
			string zobRP = "V";
			if (pouzeRegenerace)
				zobRP = "R";
			PridejAdditionalParms("zobrazeniRP", zobRP);
		}

		/// <summary>
		/// Nastavi, aby se v ciselniku zobrazovaly jen ty schvalene pravomoce
		/// </summary>
		public void NastavPouzeSchvalenePravomoce()
		{
			PridejAdditionalParms("jenSchvalenePravomoce", 1);
		}
		
		[DefaultValue(null)]
		public string CModul_id
		{
			get {return cModul_id;}
			set
			{
				// Assigning null is ignored, so the previous value and its parameter stay in
				// place.
				if (value != null)
				{
					cModul_id = value;
					if (this.AdditionalParms == null)
						AdditionalParms = new Hashtable();
					else
						if (AdditionalParms["cModul_id"] != null)
						AdditionalParms.Remove("cModul_id");
					AdditionalParms.Add("cModul_id",cModul_id);
				}
			}
		}



		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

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
