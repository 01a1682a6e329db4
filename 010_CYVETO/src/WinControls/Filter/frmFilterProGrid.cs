/*
 * Runs a filter dialog for a list, with tabs for simple, detail, expert and history criteria plus
 * a grid of saved criteria whose selected row is loaded back into the filter controls. The
 * constructor sets up the save-button menu and hooks the expert condition editor. It adds the
 * expert tab only in design mode or when the user setting ExpertWhere is "true". InitTpgHistorie
 * builds the history tab the same way when HistWhere is "true". The HistMode and ExpertMode values
 * drive setMode, which enables or disables each tab's controls. sestavVyraz picks the tab to read
 * and hands it to the static SetavWhere overloads, all of which end in setavWhere;
 * OdstranSiObjekty unhooks the events and releases the controls before base cleanup.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.NewClasses;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.CYVETOFramework.Exceptions;

using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Utils;
using eP_Solution.WinControls.KomExtender;
using TransparentProxy = CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO.WinControls.Filter
{
	public partial class frmFilterProGrid : frmUlozAPridej
	{
		private cSeznamKriterii seznamKriterii;

        private string filterDB = "";
		private int thisFormMaxRecordCount=1000;
		/// <summary>
		/// readOptionFromXMLGrid clears this only after a read that did not throw, so a failed read
		/// is tried again on the next call.
		/// </summary>
		private bool pannaROFXG = true; // potřebuju načítat pouze jednou
		private TextBox txtNazev;
		private Panel panelSProperty;
		private Basic.AvLine avLine1;
		private CYVETO.WinControls.Basic.AvLabel pnlNevidimNic;
		/// <summary>
		/// True until the first sestavVyraz call, which is the only place the save items are hidden
		/// for definitions not read from SQL Server.
		/// </summary>
		private bool open = true;
		private TabPage tpgSimple;
		private TabPage tpgDetail;
		private TextBox txtFilter;
		int rozdil=2;
		TabPage tpgExpert;
		TabPage tpgHistorie;
		TabControl tabFilter;
		Custom.AvRWGrid2 grid;
		Basic.AvButton cmdZrus;
		TabPage tpgKriteria;
		Basic.AvButton cmdEdit;
		Basic.AvButton btnExport;
		Basic.AvButton btnImport;

		private string nadpisNadForm="";

		private Basic.AvLabel lblNazev;
		private Basic.AvLabel lblVyraz;

		private Basic.AvRadioButton rbtAnd;
		private Basic.AvRadioButton rbtOr;
		private EP_Solution eP_Sol_Exp;
		private EP_Solution eP_Sol_Hist;

		private CYVETO.WinControls.Basic.AvGroupBox gpExpert;
		private CYVETO.WinControls.Basic.AvGroupBox gpHistorie;
		private CYVETO.WinControls.Basic.AvButton btnPridejPodminkuExp;
		private CYVETO.WinControls.Basic.AvButton btnUpravPodminkuExp;
		private CYVETO.WinControls.Basic.AvButton btnOdeberPodminkyExp;
		private CYVETO.WinControls.Basic.AvButton btnPridejPodminkuHist;
		private CYVETO.WinControls.Basic.AvButton btnUpravPodminkuHist;
		private CYVETO.WinControls.Basic.AvButton btnOdeberPodminkyHist;
		
		/// <summary>
		/// While pannaDetailFiltr is true, criteria read from the criteria or history tab come from
		/// the simple tab; once it is false, the detail filter is rebuilt from the simple one and
		/// the detail tab is read instead.
		/// </summary>
		private bool pannaSimpleFiltr=true;
		private bool pannaDetailFiltr=true;
		private bool showDialog=true;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// provadejtextCh is cleared while predvyplnNahodnouHodnotou fills many controls at once,
		/// then set back before a single textChanged call.
		/// </summary>
		bool provadejSelIxCh=true;
		bool provadejtextCh=true;

		private bool allowExpert;
		/// <summary>
		/// histMode and expertMode take the values 0, 1 or 2, which setMode turns into per-tab
		/// enablement; the public properties call setMode only when the value changes.
		/// </summary>
		private int histMode;
		private int expertMode;
		private string addParamVyraz;
		private cDefiniceFiltru predDef;
		private bool filterProPodSeznam;
		private Hashtable htTextyProNevidim;
		private object anyObject;
		private EventHandler fa;
		private string primaryTableName;
		private string primaryTablePrefix;
		public bool PromaznoutCTempFiltrHistorie;
		private bool tablaUzNaplnena;
		private bool poTabChangeNastavVyskuOkna;
		private bool jsemInImplicitClick;
		private CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma seznamSCudly;
		private string editingSimpleFilter = "";
		private string editingDetailFilter = "";
		private bool loadRun = true;

		/// <summary>
		/// InitializeComponent must run first, because every later line uses the controls it
		/// creates.
		/// </summary>
		public frmFilterProGrid()
		{
			InitializeComponent();

            NastavWorkingNadpisOkna("probíhá inicializace filtru...");

			//Konfigurace formu
			txtFilter.Width = 680;
			txtNazev.Width = 680;

			btnUloz.ItemUlozAPridej.Visible = false;
			
			btnUloz.ItemOK.Visible = true;
			btnUloz.ItemOK.Click +=new EventHandler(btnOK_Click);
			btnUloz.ItemUloz.Click += new System.EventHandler(this.cmdAddSimple_Click);
			btnUloz.ItemVychoziNastaveni.Visible = true;	
			btnUloz.ItemVychoziNastaveni.Click += new System.EventHandler(this.cmdShowDefault_Click);
			btnUloz.ItemUlozAPridej.Visible = true;
			btnUloz.ItemUlozAPridej.Click += new System.EventHandler(this.cmdAddOK_Click);
			// The OK item, relabelled "Spustit", is the menu default.
			btnUloz.DefaultMenuItem = btnUloz.ItemOK;
            btnUloz.ItemOK.Text = "&Spustit";
            btnUloz.ItemUlozAPridej.Text = "Uložit a S&pustit";

			rbtAnd.CheckedChanged +=new EventHandler(this.textChanged);
			rbtOr.CheckedChanged +=new EventHandler(this.textChanged);
			ClosingForm +=new System.ComponentModel.CancelEventHandler(this.frmFilterProGrid_ClosingForm);
			eP_Sol_Exp.ExpressionChanged +=new EventHandler(this.eP_Sol_Exp_ExpressionChanged);
			eP_Sol_Exp.ConditionEditRequest+=new EP_Solution.ConditionEditRequestHandler(this.eP_Sol_Exp_ConditionEditRequest);
			eP_Sol_Exp.AfterDropLastCondEvent +=new EventHandler(eP_Sol_Exp_AfterDropLastCondEvent);
			// Redraws the menu after its items' visibility and captions changed.
			btnUloz.RefreshMenu();
			
			// The setting is compared lower-cased to "true"; any other value, including the
			// default "false", keeps the expert tab out.
			allowExpert = TransparentProxy.AvClientUserConfigSingl.GetProperty("ApplicationSettings\\ExpertWhere", "false").ToString().ToLower() == "true";
			
			if (this.DesignMode || allowExpert )
			{
				inicializujBtnExportImport();
				tabFilter.Controls.Add(tpgExpert);
			}
			// When Enviroment.JsemNaProseku returns true, the detail tab gets a context menu that
			// fills its criteria controls with random values.
			if (Enviroment.JsemNaProseku()) 
			{
				testovaciMod();
			} 
		}

		#region Historie
		/// <summary>
		/// The history tab and its condition editor are created only when HistWhere is "true";
		/// otherwise eP_Sol_Hist stays null, which setMode and OdstranSiObjekty check before
		/// touching the history controls.
		/// </summary>
		public void InitTpgHistorie()
		{
			if (TransparentProxy.AvClientUserConfigSingl.GetProperty("ApplicationSettings\\HistWhere", "false").ToString().ToLower() == "true")
			{
				inicializujBtnExportImport();
				this.gpHistorie = new CYVETO.WinControls.Basic.AvGroupBox();
				this.eP_Sol_Hist = new EP_Solution();
				this.tpgHistorie = new TabPage();
				// Layout is suspended while children are added and resumed without forcing a
				// layout pass before the tab joins tabFilter.
				this.tpgHistorie.SuspendLayout();
				// 
				// tpgHistorie
				// 
				this.tpgHistorie.Controls.Add(this.gpHistorie);
				this.tpgHistorie.Controls.Add(this.eP_Sol_Hist);
				this.tpgHistorie.Location = new System.Drawing.Point(4, 22);
				this.tpgHistorie.Name = "tpgHistorie";
				this.tpgHistorie.Size = new System.Drawing.Size(736, 196);
				this.tpgHistorie.TabIndex = 4;
				this.tpgHistorie.Text = "Výběr dle historie";
				// 
				// btnUpravPodminkuHist
				// 
				this.btnUpravPodminkuHist = new CYVETO.WinControls.Basic.AvButton();
				this.btnUpravPodminkuHist.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				this.btnUpravPodminkuHist.Location = new System.Drawing.Point(8, 48);
				this.btnUpravPodminkuHist.Name = "btnUpravPodminkuHist";
				this.btnUpravPodminkuHist.TabIndex = 3;
				this.btnUpravPodminkuHist.Text = "Upravit...";
				this.btnUpravPodminkuHist.Click += new System.EventHandler(this.btnUpravPodminkuHist_Click);
				// 
				// btnPridejPodminkuHist
				// 
				this.btnPridejPodminkuHist = new CYVETO.WinControls.Basic.AvButton();
				this.btnPridejPodminkuHist.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				this.btnPridejPodminkuHist.Location = new System.Drawing.Point(8, 20);
				this.btnPridejPodminkuHist.Name = "btnPridejPodminkuHist";
				this.btnPridejPodminkuHist.TabIndex = 1;
				this.btnPridejPodminkuHist.Text = "Přidat...";
				this.btnPridejPodminkuHist.Click += new System.EventHandler(this.btnPridejPodminkuHist_Click);
				// 
				// btnOdeberPodminkyHist
				// 
				this.btnOdeberPodminkyHist = new CYVETO.WinControls.Basic.AvButton();
				this.btnOdeberPodminkyHist.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				this.btnOdeberPodminkyHist.Location = new System.Drawing.Point(8, 76);
				this.btnOdeberPodminkyHist.Name = "btnOdeberPodminkyHist";
				this.btnOdeberPodminkyHist.TabIndex = 2;
				this.btnOdeberPodminkyHist.Text = "Odebrat";
				this.btnOdeberPodminkyHist.Click += new System.EventHandler(this.btnOdeberPodminkyHist_Click);
				// 
				// gpHistorie
				// 
				this.gpHistorie.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
				this.gpHistorie.SuspendLayout();
				this.gpHistorie.Controls.Add(this.btnUpravPodminkuHist);
				this.gpHistorie.Controls.Add(this.btnPridejPodminkuHist);
				this.gpHistorie.Controls.Add(this.btnOdeberPodminkyHist);
				this.gpHistorie.Location = new System.Drawing.Point(640, 8);
				this.gpHistorie.Name = "gpHistorie";
				this.gpHistorie.Size = new System.Drawing.Size(88, 184);
				this.gpHistorie.TabIndex = 3;
				this.gpHistorie.TabStop = false;
				this.gpHistorie.Text = "Podmínky";
				// 
				// eP_Sol_Hist
				// 
				this.eP_Sol_Hist.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				this.eP_Sol_Hist.Appearance = EPSLook.SystemClasic;
				this.eP_Sol_Hist.Location = new System.Drawing.Point(4, 4);
				this.eP_Sol_Hist.Name = "eP_Sol_Hist";
				this.eP_Sol_Hist.Size = new System.Drawing.Size(628, 188);
				this.eP_Sol_Hist.TabIndex = 0;
				this.eP_Sol_Hist.ExpressionChanged += new EventHandler(this.eP_Sol_Hist_ExpressionChanged);
				this.eP_Sol_Hist.ConditionEditRequest += new EP_Solution.ConditionEditRequestHandler(this.eP_Sol_Hist_ConditionEditRequest);
				this.eP_Sol_Hist.AfterDropLastCondEvent += new EventHandler(this.eP_Sol_Hist_AfterDropLastCondEvent);

				this.gpHistorie.ResumeLayout(false);
				this.tpgHistorie.ResumeLayout(false);
				this.tabFilter.Controls.Add(this.tpgHistorie);
			}
		}

		/// <summary>
		/// Once the last history condition is dropped, HistMode returns to 0, and setMode
		/// re-enables the history tab.
		/// </summary>
		private void eP_Sol_Hist_AfterDropLastCondEvent(object sender, EventArgs e)
		{
			this.HistMode = 0;
		}

		private void eP_Sol_Hist_ExpressionChanged(object sender, EventArgs e)
		{
			this.sestavFilterSimplDetailHist();
		}

		/// <summary>
		/// Needs primaryTableName; without it an OnlyInformationException is thrown before any
		/// dialog opens. Each row of frm.Kriteria gets an index, a column name and a public name
		/// from columnNamesHist and publicNamesHist, so publicNamesHist must be at least as long as
		/// columnNamesHist.
		/// </summary>
		private void btnPridejPodminkuHist_Click(object sender, EventArgs e)
		{
			if (primaryTableName == null || primaryTableName == "")
				throw new OnlyInformationException("Není specifikován název tabulky pro vyhledávání dle historie.");

			frmExpertPodminka frm = new frmExpertPodminka();
			frm.ObjectForHistTable = primaryTableName;
			for (int i = 0; i < columnNamesHist.Length; i++)
			{
				frm.Kriteria.Rows.Add(new object[]{i, columnNamesHist[i], publicNamesHist[i]});
			}
			frm.Pform = this;
			frm.RefreshCiselnik();
			frm.ShowAsDialog();
			// A null or empty Ret means the dialog gave no condition, and nothing changes.
			if (frm.Ret != "" && frm.Ret != null)
			{
				// The expertMode field is set directly so that no setMode runs yet; the HistMode
				// setter then calls setMode with expertMode 1 and histMode 2, which enables detail
				// and history and disables simple and expert.
				this.expertMode = 1;
				this.HistMode = 2;
				this.eP_Sol_Hist.InsertNextCondition(frm.Ret, frm.RetDb, frm.RetCol, "");
				this.textChanged(null, null);
			}
		}

		/// <summary>
		/// Opens one edit dialog after another, one for each selected history condition.
		/// </summary>
		private void btnUpravPodminkuHist_Click(object sender, EventArgs e)
		{
			DataRow[] podminky = this.eP_Sol_Hist.VratOznacenePodminky();
			if (podminky != null)
			{
				foreach (DataRow dr in podminky)
				{
					this.eP_Sol_Hist_ConditionEditRequest(null, dr);
				}
			}
		}

		private void btnOdeberPodminkyHist_Click(object sender, EventArgs e)
		{
			this.eP_Sol_Hist.PerformDropOperation();
		}

		/// <summary>
		/// Same table precondition as adding; the existing condition is loaded with Nacti before
		/// the dialog opens.
		/// </summary>
		private void eP_Sol_Hist_ConditionEditRequest(object sender, DataRow dr)
		{
			if (primaryTableName == null || primaryTableName == "")
				throw new OnlyInformationException("Není specifikován název tabulky pro vyhledávání dle historie.");

			frmExpertPodminka frm = new frmExpertPodminka();
			frm.ObjectForHistTable = primaryTableName;
			for (int i = 0; i < columnNamesHist.Length; i++)
			{
				frm.Kriteria.Rows.Add(new object[]{i, columnNamesHist[i], publicNamesHist[i]});
			}
			frm.RefreshCiselnik();
			frm.Pform = this;
			frm.Nacti(dr);
			frm.ShowAsDialog();
			if (frm.Ret != "" && frm.Ret != null)
			{
				// Convert.ToByte throws OverflowException for an index above 255. HistMode and
				// expertMode are left as they are, unlike when a condition is added.
				this.eP_Sol_Hist.EditCondition(frm.Ret, frm.RetDb, frm.RetCol, "", Convert.ToByte(dr["index"]));
				this.eP_Sol_Hist_ExpressionChanged(null, null);
			}
		}
		#endregion Historie

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Uvolnění objektů
		/// <summary>
		/// Each release step has its own try, so a failure is reported through
		/// UserErrorsDeveloperOnly and the remaining steps still run; base.OdstranSiObjekty runs
		/// after the outer catch. Removing a new delegate instance works because delegates compare
		/// equal by target and method.
		/// </summary>
		public override void OdstranSiObjekty()
		{
			try
			{
				if(eP_Sol_Exp!=null)
					{
					try
						{
						this.eP_Sol_Exp.ExpressionChanged  -= new EventHandler(this.eP_Sol_Exp_ExpressionChanged);
						this.eP_Sol_Exp.ConditionEditRequest-=new EP_Solution.ConditionEditRequestHandler(this.eP_Sol_Exp_ConditionEditRequest);
						this.eP_Sol_Exp.AfterDropLastCondEvent -= new EventHandler(eP_Sol_Exp_AfterDropLastCondEvent);
						try{KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl((Control)(this.eP_Sol_Exp));}catch(Exception e){CYVETOErrors.UserErrorsDeveloperOnly(e);}
						eP_Sol_Exp=null;
						}
					catch(Exception e)
						{
						CYVETOErrors.UserErrorsDeveloperOnly(e);
						}

					}

				if(eP_Sol_Hist!=null)
					{
					try
						{
						this.eP_Sol_Hist.ExpressionChanged  -= new EventHandler(this.eP_Sol_Hist_ExpressionChanged);
						this.eP_Sol_Hist.ConditionEditRequest-=new EP_Solution.ConditionEditRequestHandler(this.eP_Sol_Hist_ConditionEditRequest);
						this.eP_Sol_Hist.AfterDropLastCondEvent -= new EventHandler(this.eP_Sol_Hist_AfterDropLastCondEvent);
						try{KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl((Control)(this.eP_Sol_Hist));}catch(Exception e){CYVETOErrors.UserErrorsDeveloperOnly(e);}
						eP_Sol_Hist=null;
						}
					catch(Exception e)
						{
						CYVETOErrors.UserErrorsDeveloperOnly(e);
						}
					}



				// Recursively clears the controls of every tab page still in tabFilter.
				try
					{for(int i = 0; i < this.tabFilter.TabPages.Count; i++)
						{try{KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl((Control)(this.tabFilter.TabPages[i]));}catch(Exception e){CYVETOErrors.UserErrorsDeveloperOnly(e);}}}
				catch(Exception e)
					{
					CYVETOErrors.UserErrorsDeveloperOnly(e);
					}


				// The grid's context menu is disposed and its two event handlers are detached. Its
				// own cleanup runs only if OdstranSiObjektyVolano shows it has not run already.
				if(grid!=null)
				{
					if(grid.ContextMenuStrip!=null)
					{
						grid.ContextMenuStrip.Dispose();
						grid.ContextMenuStrip=null;
					}
					grid.SelectionChanged-=new Custom.SelectionHandler(grid_SelectionChanged);
					grid.ColumnValueChanged-=new Custom.ColumnChangedEventHandler(grid_ColumnValueChanged);
					if(!grid.OdstranSiObjektyVolano) grid.OdstranSiObjekty();
					grid=null;
				}
				predanaDefinice=null;
				seznamSCudly=null;
                seznamKriterii = null;
				eP_Sol_Exp=null;
			}
			catch(Exception e)
			{CYVETOErrors.UserErrorsDeveloperOnly(e);}

			base.OdstranSiObjekty();
		}

		/// <summary>
		/// Loads the grid's current row into the filter controls, passing false to
		/// nastavFilterPodleDR.
		/// </summary>
		private void grid_SelectionChanged(object sender, CYVETO.WinControls.Custom.SelectionChangedArgs args)
		{
			this.nastavFilterPodleDR(grid.CurrentDataRow,false);
		}

		
		#endregion Uvolnění objektů

		/// <summary>
		/// Replaces the detail tab's context menu with a single item that fills it with random
		/// values.
		/// </summary>
		private void testovaciMod()
		{
			Basic.AvMenuItem[] mnis = new Basic.AvMenuItem[1];
			mnis[0]= new Basic.AvMenuItem("Předvyplň náhodnou hodnotou",new EventHandler(predvyplnNahodnouHodnotou));
			this.tpgDetail.ContextMenuStrip=new Basic.AvContextMenu(mnis);
		}

		/// <summary>
		/// Visits only direct children of the detail tab that implement IWhereAbleControl, and
		/// their direct ICheckable children. AvTextBoxButton is skipped by exact type name, so its
		/// subclasses still get a random value. The finally restores provadejtextCh even if a
		/// control throws, then triggers one textChanged.
		/// </summary>
		private void predvyplnNahodnouHodnotou(object sender, EventArgs e)
		{
			try
			{
				this.provadejtextCh = false;
				foreach(Control c in tpgDetail.Controls)
				{
					if(c is CYVETO.WinControls.Interfaces.IWhereAbleControl)
					{
                        foreach (Control con in c.Controls)
                        {
                            if ((con is CYVETO.WinControls.Interfaces.ICheckable) && !(con.GetType().ToString() == typeof(Basic.AvTextBoxButton).ToString()))
                            {
                                ((CYVETO.WinControls.Interfaces.ICheckable)con).NastavSiNahodnouHodnotu();
                            }
                        }
					}
				}

			}
			finally
			{
				this.provadejtextCh = true;
				this.textChanged(null, null);
			}
		}


		int vypniPrekreslovaniZavolano=0;
		
		#region HistMode i ExpertMode
		/// <summary>
		/// Assigning the current value does nothing, so it cannot be used to force a refresh of
		/// control enablement.
		/// </summary>
		public int HistMode
		{
			get{return this.histMode;}
			set
			{
				if(value!=this.histMode)
				{
					this.histMode=value;
					this.setMode();
				}
			}
		}

		public int ExpertMode
		{
			get{return this.expertMode;}
			set
			{
				if(value!=this.expertMode)
				{
					this.expertMode=value;
					this.setMode();
				}
			}
		}

		/// <summary>
		/// The rules apply in order, and later ones override earlier ones: expertMode 2 enables
		/// expert only; histMode 2 enables detail and history; both in 0..1 enable detail and
		/// simple; then a 0 in either mode forces its own tab on. Example: expertMode 2, histMode 0
		/// gives expert and history enabled and detail and simple disabled. Both 2 gives detail and
		/// history, because the history rule wins. expertMode 3 with histMode 0 leaves only history
		/// enabled.
		/// </summary>
		void setMode()
		{
			bool detail=false;
			bool simple=false;
			bool expert=false;
			bool historie=false;
			
			if (this.expertMode==2)
			{
				detail=false;
				simple=false;
				expert = true;
				historie = false;
			}
			if (this.histMode==2)
			{
				detail=true;
				simple=false;
				expert = false;
				historie = true;
			}

			if ((this.expertMode==0 || this.expertMode==1) && (this.histMode==0 || this.histMode==1))
			{
				detail=true;
				simple=true;
				expert = false;
				historie = false;
			}

			if (this.expertMode==0)
				expert=true;
			if (this.histMode==0)
				historie=true;

			// On the detail and simple tabs, only IWhereAbleControl children are toggled; on the
			// expert and history tabs, every child is toggled.
			foreach(Control c in this.tpgDetail.Controls)
			{
				if(c is CYVETO.WinControls.Interfaces.IWhereAbleControl)
				{
					c.Enabled=detail;
				}
			}
			
			foreach(Control c in this.tpgSimple.Controls)
			{
				if(c is CYVETO.WinControls.Interfaces.IWhereAbleControl)
				{
					c.Enabled=simple;
				}
			}

			foreach(Control c in this.tpgExpert.Controls)
			{
				c.Enabled=expert;
			}

			// Guarded by eP_Sol_Hist because the history controls exist only after InitTpgHistorie
			// ran with the setting on, and OdstranSiObjekty nulls it again.
			if(this.eP_Sol_Hist!=null)
				foreach(Control c in this.tpgHistorie.Controls)
				{
					c.Enabled=historie;
				}
			Utils.Utils.AvApplicationDoEvents();
		}
		#endregion HistMode i ExpertMode



		#region grid


		/// <summary>
		/// Nastaví metadatové informace pro Grid s hledacími kritérii
		/// Toto lze přetížit v odvozených objektech a stačí pokaždé tuto
		/// metodu naplnit jinými daty.
		/// </summary>
		/// <param name="grid"></param>
		protected virtual void NastavMetaDataInfo(Custom.AvRWGrid2 grid)
		{
			grid.AddMetaDataInfo("name", "Název výběru", true, null);
			grid.AddMetaDataInfo("criteriaCZ", "Kriteria", true, null);
			grid.AddMetaDataInfo("logicOperatorCZ", "Logický operátor", true, null);
			grid.AddMetaDataInfo("implicit", "Implicitní");
			grid.AddMetaDataInfo("count", "Zjišťovat počet");

		}

		/// <summary>
		/// Tato metoda vytvoří a naplní grid pro zadávání kritérií
		/// a ucpůsobí formu na zadávání kritérií v tabulce
		/// </summary>
		private void gridProperties()
		{
			// The grid is created in code and added to the criteria tab. Multi-select backs the
			// "select all" context item.
			grid = new CYVETO.WinControls.Custom.AvRWGrid2();
			this.tpgKriteria.Controls.Add(grid);
			grid.Size=new System.Drawing.Size(648, 185);
			grid.Location= new System.Drawing.Point(8, 8);
			grid.IsMultiSelect=true;
			grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// Rows whose logicOperatorCZ value equals "-" are drawn light gray.
			grid.ColorStyles = new Custom.ZaltevexGridStyle[]{new CYVETO.WinControls.Custom.ZaltevexGridStyle(CYVETO.WinControls.Custom.ColorConditionsEnum.CnCEqual_ColumnValue, "-",  null, "logicOperatorCZ", CYVETO.WinControls.Custom.ZaltevexGridStyle.GridColors.LightGray)};

			NastavMetaDataInfo(grid);

			
			
			Basic.AvMenuItem[] mnis = new CYVETO.WinControls.Basic.AvMenuItem[2];
			mnis[0] = new CYVETO.WinControls.Basic.AvMenuItem("Označit vše", new EventHandler(this.oznacitVse));
			mnis[0].Icon =IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + @"\Images\univerzalni\zabalit_vse.ico", 16);
			mnis[1]= new CYVETO.WinControls.Basic.AvMenuItem("Zrušit označení", new EventHandler(this.zrusitOznaceni));
			mnis[1].Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + @"\Images\univerzalni\Stornovat.ico", 16);
            grid.ContextMenuStrip = new CYVETO.WinControls.Basic.AvContextMenu(mnis);
			// These two handlers are the ones OdstranSiObjekty detaches.
			grid.SelectionChanged += new Custom.SelectionHandler(grid_SelectionChanged);
			grid.ColumnValueChanged += new Custom.ColumnChangedEventHandler(grid_ColumnValueChanged);
			
			// The same key is used to read the grid layout and to save it on closing.
			grid.IdForXML="FilterGrid";
		}

		private void oznacitVse(object sender, EventArgs e)
		{
			this.grid.SelectAll();
		}

		private void zrusitOznaceni(object sender, EventArgs e)
		{
			this.grid.ClearSelection();
		}

		/// <summary>
		/// The layout is stored per definition under predanaDefinice.UID plus "_filtrGrid", so
		/// predanaDefinice must be set first. Any exception, including a null definition, is
		/// reported through UserErrors, and pannaROFXG stays true.
		/// </summary>
		private void readOptionFromXMLGrid()
		{
			try
			{
				if(pannaROFXG && grid!=null)
				{
					grid.SqlObjectName=predanaDefinice.UID+"_filtrGrid";
					grid.ReadOptionFromXML(grid.IdForXML);
					pannaROFXG = false;
				}
			}
			catch(Exception e)
			{
				CYVETOErrors.UserErrors(e);
			}
			
		}

		/// <summary>
		/// Errors are reported, not rethrown, and e.Cancel is never set, so a failed save does not
		/// stop the form from closing.
		/// </summary>
		private void frmFilterProGrid_ClosingForm(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if(grid!=null)
					grid.SaveOptionToXML(grid.IdForXML);
			}
			catch(Exception ee)
			{
				CYVETOErrors.UserErrors(ee);
			}		
		}
		#endregion grid


		public override void OdstranSeZPameti()
		{			
			base.OdstranSeZPameti ()
;
		}


		bool nahoditWorkingOkno=false;
		int maxLeftForWControl;
		int maxHeightForWControl;
		bool NoCount=false;

		public string FilterExpression;

		bool editclick=false;
		private string lastTabSelected;

		#region TimeForNaplneni Histories

		string nazevProcProNaplneniTmpHist ="cHistoryShow";
		/// <summary>
		/// Each form instance gets its own GUID string.
		/// </summary>
		string idProTempHist= System.Guid.NewGuid().ToString();
		
		#endregion

		/// <summary>
		/// The getter reads only ItemUloz, while the setter sets both items, so the two stay in
		/// step only when they are changed through this property.
		/// </summary>
		private bool ItemUlozEnabled
		{
			get{return btnUloz.ItemUloz.Enabled;}
			set
			{
				btnUloz.ItemUloz.Enabled = value;
				btnUloz.ItemUlozAPridej.Enabled = value;
			}
		}

		#region Seznamy s cudly
		/// <summary>
		/// Returns every list, filled or not, from the tab chosen for the current selection.
		/// </summary>
		public CiselnikyWhere.AvSeznamSCudlyWhere[] GetAvSeznamySCudlyWhere()
		{
			return getAvSeznamySCudlyWhere(false, null);
		}

		/// <summary>
		/// With curTpg null, the selected tab is used. The criteria and history tabs map to the
		/// detail tab, after it is rebuilt from the simple filter, or to the simple tab while
		/// pannaDetailFiltr is true. Only direct children are scanned. A first pass counts into a
		/// Hashtable, so the returned order follows its key enumeration, not control order.
		/// </summary>
		private CiselnikyWhere.AvSeznamSCudlyWhere[] getAvSeznamySCudlyWhere(bool onlyFilled, TabPage curTpg)
		{
			Hashtable nalezene = new Hashtable();
			if (curTpg == null)
			{
				curTpg = this.tabFilter.SelectedTab;
				if (curTpg == this.tpgKriteria || curTpg == this.tpgHistorie)
				{
					if (!pannaDetailFiltr)
					{
						sestavDetailFiltr(vratSimple(null, true));
						curTpg = this.tpgDetail;
					}
					else
					{
						curTpg = this.tpgSimple;
					}
				}
			}

			int pocet = 0;
			foreach (Control c in curTpg.Controls)
			{
				if (c is CiselnikyWhere.AvSeznamSCudlyWhere)
				{
					if (onlyFilled)
					{
						CiselnikyWhere.AvSeznamSCudlyWhere seznam = (CiselnikyWhere.AvSeznamSCudlyWhere)c;
						// With onlyFilled, a list counts only when its Syntax is non-null and
						// non-empty.
						if (seznam.Syntax != null && seznam.Syntax.Length > 0)
						{
							nalezene.Add(c, null);
							pocet++;
						}
					}
					else
					{
						nalezene.Add(c, null);
						pocet++;
					}
				}
			}

			CiselnikyWhere.AvSeznamSCudlyWhere[] ret = new CiselnikyWhere.AvSeznamSCudlyWhere[pocet];
			pocet = 0;
			foreach (object key in nalezene.Keys)
			{
				ret[pocet] = (CiselnikyWhere.AvSeznamSCudlyWhere)key;
				pocet++;
			}
			return ret;
		}

		private TabPage getTabPageForPodSeznamCriteria(DataRow dr)
		{
			if (dr == null)
				dr = grid.CurrentDataRow;
			if (dr == null)
				throw new Exception("Ze seznamu ktiterii nebyl vybran zadny zaznam!");

			string nazvy = dr["nazvyPodseznamu"].ToString();
			nazvy = nazvy.Replace("/**/", "|");
			string[] aNazvy = nazvy.Split(new char[]{'|'});
			CiselnikyWhere.AvSeznamSCudlyWhere[] seznamy = getAvSeznamySCudlyWhere(false, this.tpgSimple);
			foreach (string nazev in aNazvy)
			{
				bool nalezen = false;
				foreach (CiselnikyWhere.AvSeznamSCudlyWhere seznam in seznamy)
				{
					if (seznam.UID == nazev)
					{
						nalezen = true;
						break;
					}
				}
				if (!nalezen)
					return this.tpgDetail;
			}
			return this.tpgSimple;
		}

		private CiselnikyWhere.AvSeznamSCudlyWhere[] getAvSeznamySCudlyWhereCriteria(bool cloneControls, DataRow dr, string[] aPodseznamNazvy, string[] aPodseznamSyntax)
		{
			string[] aNazvy = null;
			string[] aVyrazy = null;
			TabPage tpg = null;
			if (aPodseznamNazvy == null)
			{
				if (dr == null)
					dr = grid.CurrentDataRow;
				if (dr == null)
					return null;
				try
				{
					string nazvy = dr["nazvyPodseznamu"].ToString();
					string vyrazy = dr["vyrazyPodseznamu"].ToString();
					if (nazvy == null || nazvy.Length < 1)
						return null;
					nazvy = nazvy.Replace("/**/", "|");
					vyrazy = vyrazy.Replace("/**/", "|");
					aNazvy = nazvy.Split(new char[]{'|'});
					aVyrazy = vyrazy.Split(new char[]{'|'});
					tpg = getTabPageForPodSeznamCriteria(dr);
				}
				catch (RowNotInTableException)
				{
					return null;
				}
			}
			else
			{
				aNazvy = aPodseznamNazvy;
				aVyrazy = aPodseznamSyntax;
				tpg = this.tpgDetail;
			}

			CiselnikyWhere.AvSeznamSCudlyWhere[] seznamy = getAvSeznamySCudlyWhere(false, tpg);
			CiselnikyWhere.AvSeznamSCudlyWhere[] ret = new CiselnikyWhere.AvSeznamSCudlyWhere[aNazvy.Length];
			for (int i = 0; i < aNazvy.Length; i++)
			{
				foreach (CiselnikyWhere.AvSeznamSCudlyWhere seznam in seznamy)
				{
					if (seznam.UID == aNazvy[i])
					{
						// Without cloning, the live controls on the tab have their Syntax
						// overwritten; a clone leaves them untouched.
						if (cloneControls)
							ret[i] = (CiselnikyWhere.AvSeznamSCudlyWhere)seznam.Clone();
						else
							ret[i] = seznam;
						// aVyrazy needs at least as many entries as aNazvy, or this index throws.
						ret[i].Syntax = aVyrazy[i];
					}
				}
			}
			return ret;
		}
		#endregion Seznamy s cudly

		#region Sestaveni vyrazu
		/// <summary>
		/// Only the history tab is remapped here, to detail or simple as above; the criteria tab is
		/// passed on unchanged. Before building, the save items are hidden when the definition was
		/// not read from SQL Server, and the menu is redrawn.
		/// </summary>
		private string sestavVyraz()
		{
			string vyraz = null;
			TabPage tpg = this.tabFilter.SelectedTab;
			if (tpg == this.tpgHistorie)
			{
				if (!pannaDetailFiltr)
				{
					sestavDetailFiltr(vratSimple(null, true));
					tpg = this.tpgDetail;
				}
				else
				{
					tpg = this.tpgSimple;
				}
			}

			if (open || !predanaDefinice.ReadFromSQLServer)
			{
				if (!predanaDefinice.ReadFromSQLServer)
				{
					btnUloz.ItemUloz.Visible = false;
					btnUloz.ItemUlozAPridej.Visible = false;
				}
				open = false;
			}
			btnUloz.RefreshMenu();

			string logicOperator = getLogicOperator();
			// addp is a local copy of the reference, so a new Hashtable assigned by ref inside
			// SetavWhere is not stored back into predanaDefinice.
			Hashtable addp = predanaDefinice.AdditionalParms;
			// The out argument refreshes the addParamVyraz field on every build.
			vyraz = SetavWhere(tpg, ref addp, logicOperator, out addParamVyraz);
			return vyraz;
		}

		/// <summary>
		/// Uses a fresh parameter table and " and ", with both flags false and no filled values;
		/// the extra parameter expression is discarded.
		/// </summary>
		public static string SetavWhere(Control tpg)
		{
			Hashtable addp = new Hashtable();
			return SetavWhere(tpg, ref addp, " and ", false, false);
		}

		/// <summary>
		/// The only overload that passes true as setavWhere's last argument and hands addParamVyraz
		/// back to the caller.
		/// </summary>
		public static string SetavWhere(Control tpg, ref Hashtable addp, string logicOperator, out string addParamVyraz)
		{
			return setavWhere(tpg, ref addp, logicOperator, false, false, null, out addParamVyraz, true);
		}

		public static string SetavWhere(Control tpg, ref Hashtable addp, string logicOperator, bool pospichej, bool cesky)
		{
			return SetavWhere(tpg, ref addp, logicOperator, pospichej, cesky, null);
		}

		/// <summary>
		/// The extra parameter expression produced here is discarded.
		/// </summary>
		public static string SetavWhere(Control tpg, ref Hashtable addp, string logicOperator, bool pospichej, bool cesky, VyplneneHodnoty hodnoty)
		{
			string addParamVyraz = null;
			return setavWhere(tpg, ref addp, logicOperator, pospichej, cesky, hodnoty, out addParamVyraz, false);
		}
		#endregion Sestaveni vyrazu
	} //frmFiterProGrid

} // namespace CYVETO.WinControls.Filter
