/*
 * Shows a postal-code lookup (cisPSC) or, as an alternative, two plain text boxes for postal code
 * and municipality, and ShowCiselnik switches between them. SelectedPSC and SelectedObec read and
 * write whichever input is active. NastavPSCAObec first tries to match a code/municipality pair
 * against the rows the lookup has loaded and select that row by id, and otherwise falls back to
 * setting the values directly. The required flags are stored in fields so that every mode switch
 * can reapply them to the visible inputs, and key changes in the lookup are forwarded through
 * PSCChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Control ve tvaru ciselniku pro psc a obec. Pokud user vybere psc z ciselniku, tak se mu zobrazi
	/// to psc a nastavi se objektvyplnene hodnoty, kdyz se zobrazi v popisku psc a obci.
	/// Pokud si user misto vyberu z ciselniku ulozi to co napsal nekam, tak se mu misto ciselniku
	/// zobrazi textbox ktery ha ho vyzve, aby zadal psc, a spravnou obec
	/// </summary>
	public class CiselnikObecPSC : CYVETO.WinControls.Custom.AvFormBasedOnUserControl
	{
		public CYVETO.WinControls.Basic.AvLabel lblObec;
		public CYVETO.WinControls.Ciselniky.CiselnikPSC cisPSC;
		private System.ComponentModel.Container components = null;
		public CYVETO.WinControls.Basic.AvTextBoxMask txtPSC;
		public CYVETO.WinControls.Basic.AvTextBox txtObec;
		public delegate void PSCChangedHandler(object sender, string key);
		/// <summary>
		/// Raised from cisPSC_AfterKeyChangeEvent, where the sender is the lookup's current data
		/// row and not this control.
		/// </summary>
		public event PSCChangedHandler PSCChanged;
		
		private bool fillTextPSC = true;
		private bool fillTextObec = true;
		private bool povinnePSC = true;
		private bool povinneObec = true;
		/// <summary>
		/// The default of true matches the designer setup, which creates txtPSC and txtObec hidden.
		/// </summary>
		private bool showCiselnik = true;

		protected virtual void OnPSCChanged(object sender, string key) 
		{
			if (PSCChanged != null) PSCChanged(sender, key);
		}

		public override void OdstranSiObjekty()
		{
			base.OdstranSiObjekty();
		}

		public CiselnikObecPSC()
		{
			try
			{
				InitializeComponent();
				// These settings run after InitializeComponent, so the five-digit mask and the
				// MaxLength of 5 replace the designer's MaxLength of 32767.
				this.cisPSC.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.cisPSC_AfterKeyChangeEvent);
				this.cisPSC.UseMaskBox = true;
				this.cisPSC.MaskType = CYVETO.WinControls.Custom.AvCiselnik.MaskTypes.Regular;
				this.cisPSC.MaxLength = 5;
				this.cisPSC.EditMask = @"[0-9]{5}";
			}
			catch
			{}
		}
		
		public void NastavAktual(bool Aktual)
		{
			cisPSC.Aktual = Aktual;
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblObec = new CYVETO.WinControls.Basic.AvLabel();
			this.cisPSC = new CYVETO.WinControls.Ciselniky.CiselnikPSC();
			this.txtPSC = new CYVETO.WinControls.Basic.AvTextBoxMask();
			this.txtObec = new CYVETO.WinControls.Basic.AvTextBox();
			this.SuspendLayout();
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, -16);
			this.DolniPanel.Size = new System.Drawing.Size(448, 40);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Size = new System.Drawing.Size(448, 0);
			// 
			// lblObec
			// 
			this.lblObec.GuidProText = "CiselnikObecPSC.lblObec";
			this.lblObec.Location = new System.Drawing.Point(0, 4);
			this.lblObec.Name = "lblObec";
			this.lblObec.Size = new System.Drawing.Size(62, 13);
			this.lblObec.TabIndex = 25;
			this.lblObec.Text = "PSČ/Obec:";
			// 
			// cisPSC
			// 
			this.cisPSC.CurrentDataView = null;
			this.cisPSC.DisplayWidth = 90;
			this.cisPSC.EditingControlDataGridView = null;
			this.cisPSC.EditingControlFormattedValue = null;
			this.cisPSC.EditingControlRowIndex = 0;
			this.cisPSC.EditingControlValueChanged = false;
			this.cisPSC.FillText = true;
			this.cisPSC.JsemVeFiltru = false;
			this.cisPSC.Key = null;
			this.cisPSC.Location = new System.Drawing.Point(64, 0);
			this.cisPSC.LookupText = "";
			this.cisPSC.MaxLength = 32767;
			this.cisPSC.ModAddParams = false;
			this.cisPSC.MultiCiselnikVSestave = null;
			this.cisPSC.Name = "cisPSC";
			this.cisPSC.NenastavovatNahodnouHodnotu = false;
			this.cisPSC.ObjektVyplneneHodnoty = null;
			this.cisPSC.ParametryProAgendu = null;
			this.cisPSC.PictureBoxProNevyplneny = null;
			this.cisPSC.PolozkaContextMenu = null;
			this.cisPSC.PopisekVisible = true;
			this.cisPSC.Povinne = true;
			this.cisPSC.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
			this.cisPSC.Size = new System.Drawing.Size(348, 20);
			this.cisPSC.TabIndex = 26;
			this.cisPSC.VsechnyVyrazy = false;
			this.cisPSC.WHEre = null;
			// 
			// txtPSC
			// 
			this.txtPSC.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.Kladna;
			this.txtPSC.Location = new System.Drawing.Point(64, 0);
			this.txtPSC.MaxLength = 20;
			this.txtPSC.Name = "txtPSC";
			this.txtPSC.NenastavovatNahodnouHodnotu = false;
			this.txtPSC.ObjektVyplneneHodnoty = null;
			this.txtPSC.OddelovacTisicu = " ";
			this.txtPSC.Povinne = true;
			this.txtPSC.Size = new System.Drawing.Size(88, 20);
			this.txtPSC.TabIndex = 28;
			this.txtPSC.Visible = false;
			// 
			// txtObec
			// 
			this.txtObec.Location = new System.Drawing.Point(172, 0);
			this.txtObec.Name = "txtObec";
			this.txtObec.NenastavovatNahodnouHodnotu = false;
			this.txtObec.ObjektVyplneneHodnoty = null;
			this.txtObec.Povinne = true;
			this.txtObec.Size = new System.Drawing.Size(240, 20);
			this.txtObec.TabIndex = 29;
			this.txtObec.Visible = false;
			// 
			// CiselnikObecPSC
			// 
			this.Controls.Add(this.txtPSC);
			this.Controls.Add(this.txtObec);
			this.Controls.Add(this.cisPSC);
			this.Controls.Add(this.lblObec);
			this.Name = "CiselnikObecPSC";
			this.Size = new System.Drawing.Size(448, 24);
			this.Controls.SetChildIndex(this.DolniPanel, 0);
			this.Controls.SetChildIndex(this.HorniPanel, 0);
			this.Controls.SetChildIndex(this.lblObec, 0);
			this.Controls.SetChildIndex(this.cisPSC, 0);
			this.Controls.SetChildIndex(this.txtObec, 0);
			this.Controls.SetChildIndex(this.txtPSC, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// vratim vybrane hodnoty
		/// </summary>
		public string SelectedPSC
		{
			get
			{
				// In lookup mode the code comes from the lookup's displayed value, and in text
				// mode from txtPSC.
				if (showCiselnik)
					return cisPSC.Display;
				else
					return txtPSC.Text.ToString();
			}
			set
			{
				if (showCiselnik)
				{
					// A null value clears the lookup's key instead of assigning null to Display.
					if (value == null)
						cisPSC.Key = null;
					else
						cisPSC.Display = value;
				}
				else
					txtPSC.Text = value;
			}
		}

		/// <summary>
		/// vratim vybrane hodnoty
		/// </summary>
		public string SelectedObec
		{
			get
			{
				if (showCiselnik)
					return cisPSC.DisplayDetail;
				else
					return txtObec.Text.ToString();
			}
			set
			{
				if (!showCiselnik)
					txtObec.Text = value;
				//nastavovat obec bysme u ciselniku nemeli je to certifikovany udajc
			}
		}

		/// <summary>
		/// nastavi PSC a obec
		/// </summary>
		public void NastavPSCAObec(string psc, string obec)
		{
			NastavPSCAObec(psc, obec, true);
		}

		/// <summary>
		/// Example: psc " 12345 " and obec "Obec" are trimmed and matched against pscObecVzdy as
		/// "12345,Obec" or "12345, Obec". If a row matches, its id is selected; if none matches,
		/// the values are set directly.
		/// </summary>
		public void NastavPSCAObec(string psc, string obec, bool isDefaultStat)
		{
			if (psc != null)
				psc = psc.Trim();
			if (obec != null)
				obec = obec.Trim();
			if (isDefaultStat)
			{
				// If the lookup has no data view loaded yet, nothing can be matched, so the values
				// are set directly.
				if (this.cisPSC != null && this.cisPSC.CurrentDataView != null)
				{
					// Doubling apostrophes keeps the values valid inside the quoted literals of
					// the DataTable.Select expression. A null value concatenates as an empty
					// string.
					string filtrPsc = psc == null ? null : psc.Replace("'", "''");
					string filtrObec = obec == null ? null : obec.Replace("'", "''");
					DataRow[] dr = this.cisPSC.CurrentDataView.Table.Select("pscObecVzdy = '" + filtrPsc + "," + filtrObec + "' or pscObecVzdy='" + filtrPsc + ", " + filtrObec + "'");
					if (dr != null && dr.Length > 0)
					{
						// Only the first matching row is used when several rows match.
						cisPSC.Key = dr[0]["id"].ToString();
					}
					else
					{
						// In lookup mode the SelectedObec setter does nothing, so only the code
						// reaches the lookup.
						this.SelectedObec = obec;
						this.SelectedPSC = psc;
					}
				}
				else
				{
					this.SelectedObec = obec;
					this.SelectedPSC = psc;
				}

			}
			else
			{
				this.SelectedObec = obec;
				this.SelectedPSC = psc;
			}
		}
		
		[DefaultValue(true)]
		public bool FillTextPSC
		{
			get{return fillTextPSC;}
			set
			{	
				fillTextPSC = value;
				// FillTextPSC and FillTextObec both write the same cisPSC.FillText, so the one
				// assigned last decides its value.
				cisPSC.FillText = fillTextPSC;
			}
		}

		[DefaultValue(true)]
		public bool FillTextObec
		{
			get{return fillTextObec;}
			set
			{	
				fillTextObec = value;
				cisPSC.FillText = fillTextObec;
			}
		}

		[DefaultValue(true)]
		public bool PovinnePSC
		{
			get{return povinnePSC;}
			set
			{	
				povinnePSC = value;
				// Only the visible input carries the required flag, and the hidden one is cleared.
				if (showCiselnik)
				{
					cisPSC.Povinne = povinnePSC;
					txtPSC.Povinne = false;
				}
				else
				{
					txtPSC.Povinne = povinnePSC;
					cisPSC.Povinne = false;
				}
			}
		}

		[DefaultValue(true)]
		public bool PovinneObec
		{
			get{return povinneObec;}
			set{
				povinneObec = value;
				// The municipality is required only in text mode, because in lookup mode it comes
				// from the lookup's detail value.
				if (showCiselnik)
				{
					txtObec.Povinne = false;
				}
				else
				{
					txtObec.Povinne = povinneObec;
				}
			}
		}

		public bool ShowCiselnik
		{
			get{return showCiselnik;}
			set
			{
				showCiselnik = value;
				// Reapplies the stored flags before swapping visibility, so the hidden inputs are
				// never marked required.
				if (showCiselnik)
				{
					cisPSC.Povinne = povinnePSC;
					txtObec.Povinne = false;
					txtPSC.Povinne = false;
				}
				else
				{
					txtObec.Povinne = povinneObec;
					txtPSC.Povinne = povinnePSC;
					cisPSC.Povinne = false;
				}
				cisPSC.Visible = showCiselnik;
				txtPSC.Visible = !showCiselnik;
				txtObec.Visible = !showCiselnik;
			}
		}



		private void cisPSC_AfterKeyChangeEvent(object sender, string newKey) 
		{
			OnPSCChanged(cisPSC.CurrentDataRow, newKey);
		}

		private void ciselnikObecPSC1_RefreshButtonClick(object sender, System.EventArgs e)
		{
			cisPSC.RefreshClasic();
		}
	}
}
