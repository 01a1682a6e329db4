/*
 * Base detail form that edits one record through a cIsprofinCommunication business object. nacti
 * either prepares a new record (null row) or loads the object by the row's key column, and
 * subclasses move data between controls and object through the virtual of_ hooks. SaveForm
 * validates the controls, copies form data into the object, calls ClientSave, stores the returned
 * ID and refreshes the linked list. Save-and-add then swaps in a fresh object and reloads the form
 * as a new record.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.Sys;
using CYVETO.Prizpusobeni;

using CYVETO.CYVETOFramework;
using CYVETO.XAMLControls.Agendy;

namespace CYVETO.EDS.Base
{
	public class frmIsprofinUPBase : frmUlozAPridej, IDetailForm
	{
#region declarations
		/// <summary>
		/// Null when the agenda's list does not implement ISeznamSCudly or the parameterless
		/// constructor was used; SaveForm then refreshes nothing.
		/// </summary>
		public ISeznamSCudly ObjektProRefresh;
		public cIsprofinCommunication objectProForm;
		/// <summary>
		/// Left null by the parameterless constructor, yet nacti reads its is_Nadpis, so loading
		/// needs the agenda constructor.
		/// </summary>
		protected AgendaIsprofinBase iAgenda;
		bool ib_newData;
		private bool akceZamcena;
		private System.ComponentModel.IContainer components;
		PictureBox pictureBoxZamek = new PictureBox();

		protected virtual bool ib_NewData
		{
			get
			{
				return ib_newData;
			}
			set
			{
				ib_newData = value;
			}
		}
		/// <summary>
		/// Setting true shows the lock icon and disables btnUloz; setting false only hides the icon
		/// and does not re-enable the button.
		/// </summary>
		public bool ProjektZamcen
		{
			get
			{
				return akceZamcena;
			}
			set
			{
				akceZamcena = value;

				if (akceZamcena)
				{
					showZamek();
					this.btnUloz.Enabled = false;
				}
				else
				{
					hideZamek();
				}
			}
		}
		/// <summary>
		/// Built once as the object's SQLObjectName plus "_" (e.g. "X" gives "X_") and then cached;
		/// if building throws, the error is swallowed and "" is returned, so the next read tries
		/// again.
		/// </summary>
		protected string Is_tableNameProPravo
		{
			get
			{
				try
				{
					if (is_tableNameProPravo == "")
					{
						is_tableNameProPravo = this.objectProForm.SQLObjectName + "_";
					}
				}
				catch { }

				return is_tableNameProPravo;
			}
		}
		private string is_tableNameProPravo = "";
		protected bool uzByloNacteno;
		/// <summary>
		/// Column of the loaded DataRow whose value nacti passes to ClientLoad as the key.
		/// </summary>
		protected string sloupecProNacti = "id";

		/// <summary>
		/// v pripade refresh writedata se nefrefreshne cely dataset, ale jen prislusny radek.
		/// </summary>
		protected bool poSaveRefreshAll;

		#endregion

		public frmIsprofinUPBase(AgendaIsprofinBase Agenda)
		{
			iAgenda = Agenda;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.btnUloz.ItemUloz.Click += new EventHandler(btnUloz_Click);
			this.btnUloz.ItemUlozAPridej.Click += new EventHandler(btnUlozAPridej_Click);
			this.objectProForm = Agenda.of_getBusinessObject();
			if (Agenda.Seznam is ISeznamSCudly)
				this.ObjektProRefresh = (ISeznamSCudly)Agenda.Seznam;
		}

		private MenuItemType itemType;
		public MenuItemType ItemType
		{
			get
			{
				return itemType;
			}
			set
			{
				itemType = value;
			}
		}

		public frmIsprofinUPBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.btnUloz.ItemUloz.Click += new EventHandler(btnUloz_Click);
			this.btnUloz.ItemUlozAPridej.Click += new EventHandler(btnUlozAPridej_Click);
		}

		/// <summary>
		/// Lookups load only on the first call, so later loads, such as each save-and-add, reuse
		/// them.
		/// </summary>
		public override void ReadLookups()
		{
			if (!this.uzByloNacteno)
			{
				this.uzByloNacteno = true;
				base.ReadLookups();
			}
		}

		#region Windows Form Designer generated code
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnUloz.Location = new System.Drawing.Point(144, 9);
			this.btnUloz.Name = "btnUloz";
			this.btnZrus.Location = new System.Drawing.Point(269, 9);
			this.btnZrus.Name = "btnZrus";
			this.DolniPanel.Location = new System.Drawing.Point(0, 184);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(488, 40);
			this.HorniPanel.BackColor = System.Drawing.SystemColors.Control;
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(488, 184);
			this.Name = "frmIsprofinUPBase";
			this.Size = new System.Drawing.Size(488, 224);
			this.Load += new System.EventHandler(this.frmIsprofinBaseUP_Load);
			this.Enter += new System.EventHandler(this.frmIsprofinUPBase_Enter);
			this.ClosingForm += new System.ComponentModel.CancelEventHandler(this.frmIsprofinBaseUP_ClosingForm);

		}
		#endregion

		protected virtual void of_DataDoFormu()
		{}
		protected virtual void of_DataZFormu()
		{}
		protected virtual void of_DataVychozi()
		{}
		protected virtual void of_FokusNaPrvniPolozku()
		{}
		/// <summary>
		/// The form closes only when SaveForm reports success; otherwise it stays open.
		/// </summary>
		protected virtual void btnUloz_Click(object sender, EventArgs e)
		{
			if (this.SaveForm())
				this.Thisform.Close();
		}
		
		protected virtual void of_setGuidsProPrava()
		{}

		// BTNULOZAPRIDEJ - save dat
		protected void btnUlozAPridej_Click(object sender, EventArgs e)
		{
			if (this.SaveForm())
			{
				// A new instance of the same concrete type, created with the session ID, replaces
				// the saved object so the next record does not reuse it; the null row then loads
				// as new and required fields are highlighted.
				this.objectProForm = (cIsprofinCommunication)Activator.CreateInstance(this.objectProForm.GetType(),new Object[] { Session.Current.ID});
				Nacti((DataRow)null);
				this.ZvyrazniPovinne(this,true);
			}
		}

		private void frmIsprofinBaseUP_ClosingForm(object sender, CancelEventArgs e)
		{
			// The subclass hook runs while objectProForm still exists; the object is released only
			// afterwards.
			this.closingForm(sender, e);
			this.objectProForm = null;
		}

		protected virtual void closingForm(object sender, CancelEventArgs e)
		{}

		// nacta data na form
		public virtual void Nacti(string uid, DataRow dr)
		{
			this.Nacti(dr);
            
		}

		public virtual void Nacti(DataRow dr) 
		{
			this.nacti(dr); 
		}

		protected void nacti(DataRow dr) 
		{
			string id = CekaciOkno.NahodOkno("Probíhá načítání dat do formuláře.");
			try
			{
				this.ProjektZamcen = false;

				this.ReadLookups();
				if (dr == null)
				{
					this.ib_NewData = true;
					this.NadpisNadForm = this.iAgenda.is_Nadpis + " - nový záznam" ; 
					this.of_DataDoFormu();
					this.of_DataVychozi();
				}
				else
				{
					this.ib_NewData = false;
					// ClientLoad's result replaces objectProForm before of_DataDoFormu runs, so
					// that hook reads the loaded record.
					this.objectProForm = (cIsprofinCommunication)this.objectProForm.ClientLoad(dr[this.sloupecProNacti].ToString());
					this.of_DataDoFormu();
					this.NadpisNadForm = this.iAgenda.is_Nadpis + " - oprava záznamu"; 
				}
				this.of_FokusNaPrvniPolozku();
			}
			finally
			{
				CekaciOkno.ShodOkno(id);
			}
		}

		// POSLE DATA DO SQL 
		protected virtual bool SaveForm()
		{
			// Returns true only when CheckControl passes and ClientSave does not throw. A save
			// exception goes to OsetriVyjimkuPriSave and gives false, while a failed CheckControl
			// gives false with no further handling here.
			bool ret = false;
			string id = CekaciOkno.NahodOkno("Probíhá ukládání dat.");
			try
			{
				string strRet = "";
				if (this.CheckControl())
				{
					this.of_DataZFormu();
					try
					{
						strRet = this.objectProForm.ClientSave();
						// The string returned by ClientSave becomes the object's ID and is also
						// the key passed to RefreshRow.
						this.objectProForm.ID = strRet;
						if (this.ObjektProRefresh != null)
						{
							// bez tohohle dostanu system error
							if (this.poSaveRefreshAll)
							{
								this.ObjektProRefresh.RefreshRow(strRet);
								this.ObjektProRefresh.RefreshDataset();
							}
							else
							{
								this.ObjektProRefresh.RefreshRow(strRet);
							}
						}
						ret = true;
					}
					catch(Exception ex)
					{
						this.OsetriVyjimkuPriSave(ex);
						ret = false;
					}
				}
				else
					ret = false;
			}
			finally
			{
				CekaciOkno.ShodOkno(id);
			}

			return ret;        
		}
		public virtual void OsetriVyjimkuPriSave(Exception ex)
		{
			CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
		}

		// aby bylo mozno zavolat save form - pouzi se pri editaci z podzakazek - nesmi byt protected...
		public void SaveFormAutomat()
		{
			// The success flag is discarded, so callers cannot tell whether the save happened.
			this.SaveForm();
		}

		protected bool of_IsEditMode()
		{
			return !this.ReadOnly;
		}

		#region event handlery
		private void frmIsprofinBaseUP_Load(object sender, EventArgs e)
		{
			this.of_setGuidsProPrava();

            this.CheckSecurity();
			this.of_FokusNaPrvniPolozku();
		}
		#endregion

		protected void HideZamek()
		{
			hideZamek();
		}
		private void showZamek()
		{
			pictureBoxZamek.Visible = true;
		}
		private void hideZamek()
		{
			pictureBoxZamek.Visible = false;
		}

		// nacte se ikona zamku a umisti se na form.
		protected override AvForm sestavForm()
		{				
			AvForm tempForm = base.sestavForm();

			System.Drawing.Icon icon = CYVETO.CYVETOFramework.IcoManager.LoadIconFromResource("EDSImages", "Zamek.ico");			
			pictureBoxZamek.Image = icon.ToBitmap();

			// The icon sits 60 pixels above the form's bottom edge at the left, and the
			// bottom-left anchor keeps it there when the form is resized; BringToFront keeps it
			// above other controls.
			pictureBoxZamek.Top = tempForm.Height-60;
			pictureBoxZamek.Left = 5;
			pictureBoxZamek.SizeMode = PictureBoxSizeMode.AutoSize;
			pictureBoxZamek.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			tempForm.Controls.Add(pictureBoxZamek);
			pictureBoxZamek.BringToFront();

			return tempForm;
		}

		private void frmIsprofinUPBase_Enter(object sender, EventArgs e)
		{
		    
		}

	 
	}
}
