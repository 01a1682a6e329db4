using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.Prizpusobeni;
using System;
using CYVETO.WinControls.Custom;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using CYVETO.XAMLControls.Agendy;
using CYVETO.XAMLControls.Interfaces;
using CYVETO.WinControls.BasicForms;
using CYVETO.XAMLControls.BasicForms;

namespace CYVETO.XAMLControls.BasicForms
{
	/// <summary>
	/// Summary description for FrmDoklad.
	/// </summary>
	public abstract class frmDokladG<TH, TR> : CYVETOFormUlozAPridej<SmallBaseObject>, CYVETO.XAMLControls.Interfaces.IfrmDoklad, IDetailForm
		where TH : AvFormBasedOnUserControl , IusrHlavickaDokladu
		where TR : AvFormBasedOnUserControl, IusrDetailRadku
	{
		private AvPanel panelRadky;
		private AvSplitter splitterHlavaRadky;
		private AvFramesSeznamDetail avFramesSeznamDetail;
		private AvSeznamMenu seznamMenu;
		private global::CYVETO.WinControls.BasicForms.DetailFrmDoklad detailProFRMDoklad;
		private AvLabel lblSumy;
		private AvPanel panelHlavickaMain;
		private AvPanel panelHlavicka;
		private AvPanel panelSumy;
		private ISeznamSCudlySeVsemaVlastnostma seznamSCudly;
		private TH hlavaControl;
		private TR radekControl;

		public abstract DataTable VratTabulkuProRadky(string id);

		private void InitializeComponent()
		{
			this.panelHlavickaMain = new AvPanel();
			this.panelSumy = new AvPanel();
			this.lblSumy = new AvLabel();
			this.panelHlavicka = new AvPanel();
			this.panelRadky = new AvPanel();
			this.avFramesSeznamDetail = new AvFramesSeznamDetail();
			this.splitterHlavaRadky = new AvSplitter();
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.panelHlavickaMain.SuspendLayout();
			this.panelSumy.SuspendLayout();
			this.panelRadky.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnUloz
			// 
			this.btnUloz.Location = new System.Drawing.Point(224, 9);
			this.btnUloz.Visible = true;
			// 
			// btnZrus
			// 
			this.btnZrus.Location = new System.Drawing.Point(397, 9);
			this.btnZrus.Visible = true;
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 464);
			this.DolniPanel.Size = new System.Drawing.Size(696, 40);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.splitterHlavaRadky,
				this.panelRadky,
				this.panelHlavickaMain});
			this.HorniPanel.Size = new System.Drawing.Size(696, 464);
			// 
			// panelHlavickaMain
			// 
			this.panelHlavickaMain.AutoScroll = true;
			this.panelHlavickaMain.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.panelHlavicka,
				this.panelSumy});
			this.panelHlavickaMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHlavickaMain.Name = "panelHlavickaMain";
			this.panelHlavickaMain.Size = new System.Drawing.Size(696, 96);
			this.panelHlavickaMain.TabIndex = 0;
			// 
			// panelSumy
			// 
			this.panelSumy.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblSumy});
			this.panelSumy.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSumy.Location = new System.Drawing.Point(0, 72);
			this.panelSumy.Name = "panelSumy";
			this.panelSumy.Size = new System.Drawing.Size(696, 24);
			this.panelSumy.TabIndex = 2;
			// 
			// lblSumy
			// 
			this.lblSumy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblSumy.Location = new System.Drawing.Point(8, 8);
			this.lblSumy.Name = "lblSumy";
			this.lblSumy.Size = new System.Drawing.Size(30, 13);
			this.lblSumy.TabIndex = 0;
			this.lblSumy.Text = "____";
			// 
			// panelHlavicka
			// 
			this.panelHlavicka.AutoScroll = true;
			this.panelHlavicka.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelHlavicka.Name = "panelHlavicka";
			this.panelHlavicka.Size = new System.Drawing.Size(696, 72);
			this.panelHlavicka.TabIndex = 1;
			// 
			// panelRadky
			// 
			this.panelRadky.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.avFramesSeznamDetail});
			this.panelRadky.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRadky.Location = new System.Drawing.Point(0, 96);
			this.panelRadky.Name = "panelRadky";
			this.panelRadky.Size = new System.Drawing.Size(696, 368);
			this.panelRadky.TabIndex = 1;
			// 
			// avFramesSeznamDetail
			// 
			this.avFramesSeznamDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.avFramesSeznamDetail.Name = "avFramesSeznamDetail1";
			this.avFramesSeznamDetail.Size = new System.Drawing.Size(696, 800);
			this.avFramesSeznamDetail.TabIndex = 0;
			// 
			// splitterHlavaRadky
			// 
			this.splitterHlavaRadky.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.splitterHlavaRadky.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterHlavaRadky.Location = new System.Drawing.Point(0, 96);
			this.splitterHlavaRadky.Name = "splitterHlavaRadky";
			this.splitterHlavaRadky.Size = new System.Drawing.Size(696, 3);
			this.splitterHlavaRadky.TabIndex = 2;
			this.splitterHlavaRadky.TabStop = false;
			// 
			// frmDoklad2
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.HorniPanel,
				this.DolniPanel});
			this.Name = "frmDoklad2";
			this.Size = new System.Drawing.Size(696, 800);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.panelHlavickaMain.ResumeLayout(false);
			this.panelSumy.ResumeLayout(false);
			this.panelRadky.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region konstruktor pro tovarni navrh
		public frmDokladG(PraAgenda agenda)
			: base(agenda)
		{
			InitializeComponent();
			DegradujSeORadky();
		}


		/// ps. je povinne tuto metodu volat pouze z aplikace Windows, nikoliv z aplikace xamlove
		public void DegradujSeORadky()
		{
			this.panelRadky.Visible = false;
			this.panelSumy.Visible = false;
			this.panelHlavickaMain.Dock = DockStyle.Fill;

			splitterHlavaRadky.Visible = false;
			this.WindowState = FormWindowState.Normal;
		}

		public void ZobrazCelyFormular()
		{
			this.panelRadky.Visible = true;
			this.panelSumy.Visible = true;

			this.Height = (int)Math.Round(this.Height * 1.3);
			hlavaControl.HorniPanel.Height = this.Height - 50;


			hlavaControl.Size = new Size(hlavaControl.Width, hlavaControl.HorniPanel.Height);
			panelHlavickaMain.Size = new Size(panelHlavickaMain.Width, hlavaControl.HorniPanel.Height + panelSumy.Height);

			int vyska = Math.Max(this.HorniPanel.Height - hlavaControl.HorniPanel.Height - panelSumy.Height, 50);
			this.panelRadky.Size = new Size(panelRadky.Width, vyska);

			this.panelHlavicka.Controls.Add(hlavaControl);
			splitterHlavaRadky.Visible = true;

			this.panelHlavickaMain.Dock = DockStyle.Top;
			this.WindowState = FormWindowState.Maximized;
		}


		#endregion

		public override void SetReadOnly(bool readOnly)
		{
			jsemVDetailuAgendy = true;
			base.SetReadOnly(readOnly);
		}

		#region do agend u vsechdoladu ocetlu + nastavim to
		private bool jsemVDetailuAgendy = false;

		bool znovuVytvoritSloupce = false;
		public bool ZnovuVytvoritSloupce
		{
			get { return znovuVytvoritSloupce; }
			set { znovuVytvoritSloupce = value; }
		}

		#endregion

		public virtual void UpravMenuItems(AvSeznamMenu menu)
		{

		}

		protected virtual ZaltevexGridStyle[] vratColorStyles()
		{
			return null;
		}

		protected virtual DataTable vratTabulkuProColorStyles()
		{
			return null;
		}

		protected override bool XamlForm
		{
			get
			{
				return false;
			}
		}

		#region Header , RadekControl (edit forms) modal public properties

		/// <summary>
		/// Modal Frm Hlava control
		/// </summary>
		public TH HlavaControl
		{
			get { return hlavaControl; }
			set { hlavaControl = value; }
		}

		/// <summary>
		/// modal Frm radek control
		/// </summary>
		public TR RadekControl
		{
			get { return radekControl; }
			set { radekControl = value; }
		}

		public virtual TH GetHlavaControl()
		{
			return default(TH);

		}

		public virtual TR GetRadekControl(bool _doDetailu)
		{
			return default(TR);
		}
		#endregion




		/// <summary>
		/// Call createnew busiess method on Modern frm Hlava control
		/// </summary>
		protected override void createNewBusObject()
		{
			if (HlavaControl != null)
			{
				HlavaControl.CreateNewBusObjectPublic();
			}
		}

		/// <summary>
		/// Use for modern forms..DataToForm
		/// </summary>
		protected override void DataDoFormu()
		{
			HlavaControl.DataDoFormuPublic();
		}

		/// <summary>
		/// Use for modern forms..AfterDataToForm
		/// </summary>
		/// <param name="jak"></param>
		protected override void AfterDataDoFormu(DataDoFormuPoUlozitAPridatEnum jak)
		{
			HlavaControl.AfterDataDoFormuPublic(jak);
		}

		/// <summary>
		/// Use for modern forms.. DataFromForm
		/// </summary>
		protected override void DataZFormu()
		{
			HlavaControl.DataZFormuPublic();
		}

		/// <summary>
		/// Use for modern forms..after data from Form
		/// </summary>
		protected override void AfterDataZFormu()
		{
			HlavaControl.AfterDataZFormuPublic();
		}

		#region IDetailForm metody

		public virtual IDetailForm GetControlProHlavickuDetailu()
		{
			if (!this.ReadOnly)
			{
				this.SetReadOnly();
			}
			return (IDetailForm)GetHlavaControl();
		}

		public virtual IDetailForm GetControlProRadkyDetailu()
		{
			if (!this.ReadOnly)
			{
				this.SetReadOnly();
			}
			this.SestavFormular();

			frmGridSeznamRadkyDokladu vratForm = new frmGridSeznamRadkyDokladu(seznamSCudly, this);

			return vratForm;
		}

		public virtual void OnMenuSelect(string uid)
		{
			//z detailu prijdou i tyto uidy, DETAIL,GRID,FILTER
			if (uid == "DETAIL")
			{
				this.btnDetail_Click(null, null);
				return;
			}

			if (!this.muzuPrejitNaHlavicku())
			{
				return;
			}

			switch (uid)
			{
				case "PRIDAT":
					this.btnPridatRadek_Click(null, null);
					break;

				case "OPRAVIT":
					this.btnOpravRadek_Click(null, null);
					break;

				case "SMAZAT":
					this.btnZrusRadek_Click(null, null);
					break;
			}

		}


		private string getIDProXMLSave()
		{
			string vrat = this.GetType().ToString().Replace(".", "_");
			return (vrat);
		}

		/// <summary>
		/// Returns the table with the rows for the detail
		/// </summary>
		/// <param name="uid"></param>
		/// <param name="dr"></param>
		/// <returns></returns>

		public virtual DataTable NactiRadkyProDetail(string uid, DataRow dr)
		{
			System.Data.DataTable dt = this.VratTabulkuProRadky(uid);
			return (dt);
		}

		protected virtual AvDetailTabProAgendu GetDetail()
		{
			AvDetailTabProAgendu vrat = new AvDetailTabProAgendu(radekControl);
			return (vrat);
		}
		#endregion

		#region Sloupce
		private bool sloupceUzBylyVytvoreny = false;


		private void vytvorSloupce()
		{
			if (znovuVytvoritSloupce || !sloupceUzBylyVytvoreny)
			{
				if (this.RadkyTable != null && seznamSCudly.GetColumnMapping() != null)
				{
					seznamSCudly.UpravSloupce();
					sloupceUzBylyVytvoreny = true;
				}
			}
		}


		public DataTable RadkyTable
		{
			get
			{
				return radkyTable;
			}
			set
			{
				radkyTable = value;
			}
		}

		private DataTable radkyTable;

		public bool ProbihaPridavani
		{
			set { probihaPridavani = value; }
		}

		private bool probihaPridavani = false;


		#endregion


		#region sestaveni radku

		bool columnsCreated = false;


		public virtual void RefreshTableSRadky()
		{
			if (!jsemVDetailuAgendy && lblSumy != null)
			{
				this.lblSumy.Text = GetStatusBarText();
				if (seznamSCudly != null && radkyTable != null)
				{
					if ((probihaPridavani && radkyTable.Rows.Count > 0))
					{
						//selectni posledni
						seznamSCudly.SelectRows(new int[] { radkyTable.Rows.Count - 1 });
						seznamSCudly.ShowSelectedRow();
					}
					else
					{
						//pokud je aktualne vybrany radek -1, pak select
						if (seznamSCudly.CurrentRowNumber == -1 && radkyTable.Rows.Count > 0)
						{
							seznamSCudly.CurrentRowNumber = 0;
						}
					}
				}



			}
		}

		public virtual void ObnovSeznamRefreshDetail()
		{

			if (seznamSCudly.CurrentDataRow == null && radkyTable.Rows.Count > 0)
			{
				seznamSCudly.CurrentRowNumber = 0;
			}

			if (seznamSCudly.CurrentDataRow != null && detailProFRMDoklad != null)
			{
				if (seznamSCudly.CurrentDataRow["id"] != null)
				{
					detailProFRMDoklad.Synchronize(seznamSCudly.CurrentDataRow["id"].ToString(), seznamSCudly.CurrentDataRow);
				}
				else
				{
					detailProFRMDoklad.Synchronize("", seznamSCudly.CurrentDataRow);
				}
			}
		}

		public virtual string GetStatusBarText()
		{
			return "";
		}

		protected virtual Dictionary<string, string> GetColumnMapping()
		{
			return null;
		}

		protected Dictionary<string, string> ColumnMapping;

		private bool probehloSestaveniFormulare;

		private void SestavFormular()
		{
			if (!probehloSestaveniFormulare)
			{
				probehloSestaveniFormulare = true;
				if (this.hlavaControl == null)
				{
					this.hlavaControl = this.GetHlavaControl();
				}
				hlavaControl.DokladForm = this;
				this.panelHlavicka.Controls.Add(hlavaControl);
				this.panelHlavicka.Dock = DockStyle.Fill;



				# region Sloupce
				this.seznamSCudly = HlavniTrida.Instance.VratSeznamSCudly();
                seznamSCudly.FilterEnabled = false;
				seznamSCudly.GroupingEnabled = false;
				seznamSCudly.GroupPanelShow = false;
                seznamSCudly.FilterTabPageVisible = false;
                
				ColumnMapping = GetColumnMapping();

				if (ColumnMapping != null && ColumnMapping.Count > 0)
				{
					string[] keys = new string[ColumnMapping.Count];
					string[] values = new string[ColumnMapping.Count];
					ColumnMapping.Keys.CopyTo(keys, 0);
					ColumnMapping.Values.CopyTo(values, 0);

					seznamSCudly.ColumnMapping(keys, values);
				}

				#endregion

				AfterInitGridRadkyDokladu();
			}
		}

		public virtual void AfterInitGridRadkyDokladu()
		{
		}

		/// <summary>
		/// Pokud je potomek nastaven jako Default xamlgrid, pak je zde <see cref="vytvorSloupce"/>
		/// </summary>
		protected virtual void sestavRadek()
		{

			#region sestaveni
			if ((this.radekControl == null) && !jsemVDetailuAgendy)
			{
				this.radekControl = GetRadekControl(true);
				radekControl.DokladForm = this;
				radekControl.Size = new Size(radekControl.Width, radekControl.HorniPanel.Height);
				radekControl.SetReadOnly();
				this.ZobrazCelyFormular();

				#region nastaveni gridu a po doladeni vytvoreni detailu
				if (base.NotDesignMode)
				{
					this.seznamMenu = new MenuProDoklady();
					this.UpravMenuItems(seznamMenu);
				}

				#region sestav vzhled a detail

				string id_detailu = this.getIDProXMLSave();

				this.detailProFRMDoklad = new global::CYVETO.WinControls.BasicForms.DetailFrmDoklad();

				this.detailProFRMDoklad.IsHidden = false;
				this.detailProFRMDoklad.FrmRadekG = this.radekControl;
				seznamSCudly.ObjektProSynchronizaci = detailProFRMDoklad;

				this.avFramesSeznamDetail.UID = id_detailu;
				this.avFramesSeznamDetail.AddToSeznam((Control)seznamSCudly, id_detailu);
				this.avFramesSeznamDetail.AddToGridMenu(seznamMenu, id_detailu);
				this.avFramesSeznamDetail.AddToDetail(detailProFRMDoklad, id_detailu);
				this.avFramesSeznamDetail.Visible = true;

				#endregion

				#region  color styles
				DataTable dt = this.vratTabulkuProColorStyles();
				if (dt != null)
				{
					seznamSCudly.ColorStyles = this.vratColorStyles();
					RadkyTable = dt;
					RefreshTableSRadky();
				}

				#endregion

				#region Historie
				if (!string.IsNullOrEmpty(this.tableNameForHistoriRadek))
				{
					frmHistorieDoDetailu hist = new frmHistorieDoDetailu();
					hist.SQLObjectName = "cHistoryShow";
					hist.ObjectTable = this.tableNameForHistoriRadek;
					this.AddFormAsTabPage(hist, "Historie řádku");
				}
				#endregion

				# endregion
				seznamMenu.OnClick += new CYVETO.CYVETOFramework.AvSeznamMenu.ClickDelegate(OnMenuSelect);
				this.vytvorSloupce();
			}
			#endregion
		}


		#endregion


		#region/*BaseForm.CheckControl

		/// <summary>
		/// Use for modern control checkcontrol..be sure you override WarningMessage
		/// </summary>
		/// <returns>Returns true if control passed checking</returns>
		public override bool CheckControl()
		{
			return HlavaControl.CheckControl();
		}

		/// <summary>
		/// This method is  different from BaseForm, it uses HlavaControl.SaveAll.. if you have radeks, don't forget to override SaveAll and
		/// take radkytable from HlavaControl and pass it to SaveAll
		/// </summary>
		/// <param name="jak"></param>
		/// <returns></returns>
		protected override bool ulozObjektARefreshGridVTryCatch(DataDoFormuPoUlozitAPridatEnum jak)
		{
			#region ulozObjektARefreshGridVTryCatch

			bool vratSuccess = false;

			try
			{

				HlavaControl.AfterDataZFormuPublic();

				NH_ulozObjektBezRefreshATryCatch result = this.ulozObjektBezRefreshATryCatch(jak);
				vratSuccess = result.Success;
				this.refreshSeznamObject(result == null ? null : result.SavedObject_ID);
			}
			catch (Exception ex)
			{

				CYVETO.Prizpusobeni.CYVETOAplication.CYVETOErrors.UserErrors(ex);
			}
			return vratSuccess;

			#endregion
		}

		/// <summary>
		/// This method is  different from BaseForm, it uses HlavaControl.SaveAll.. if you have radeks, don't forget to override SaveAll and
		/// take radkytable from HlavaControl and pass it to SaveAll
		/// </summary>
		/// <param name="jak"></param>
		/// <returns></returns>
		protected override NH_ulozObjektBezRefreshATryCatch ulozObjektBezRefreshATryCatch(DataDoFormuPoUlozitAPridatEnum jak)
		{
			#region  ulozObjektBezRefreshATryCatch

			bool success = true;
			return new NH_ulozObjektBezRefreshATryCatch(success, ((cHlavickaDokladuSmall)HlavaControl.GetSmallBaseProtozeBug()).SaveAll(RadkyTable));

			#endregion
		}
		#endregion

		/// <summary>
		/// Do Tab page can be added only controls that are derived from AvFormBasedOnUserControl
		/// </summary>
		/// <param name="form"></param>
		/// <param name="tabText"></param>
		public void AddFormAsTabPage(AvFormBasedOnUserControl form, string tabText)
		{
			detailProFRMDoklad.AddFormAsTabPage(form, tabText);
		}


		protected virtual string tableNameForHistoriRadek
		{
			get
			{
				string vrat = null;

				return vrat;
			}
		}

		public override void NactiDoTextBoxuNewBusiness(object sender, CancelEventArgs e)
		{
			Nacti(null, null);
		}

		public event CancelEventHandler PredOpustenim;

		public event EventHandler PoOpusteni;

		public event SynchronizeDelegate PoSmazaniRadkuEvent;

		public event CancelEventHandler PredSmazaniRadkuEvent;

		private bool uzProbehPrechodNaHlavicku;

		private void btnPridatRadek_Click(object sender, EventArgs e)
		{
			try
			{
				probihaPridavani = true;
				IusrDetailRadku detailRadku = GetRadekControl(false);
				detailRadku.DokladForm = this;
				((IDetailForm)detailRadku).Nacti(null, null);
				showFormAndRefresh(detailRadku);
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
			finally
			{
				probihaPridavani = false;
			}
		}

		private void btnOpravRadek_Click(object sender, EventArgs e)
		{
			try
			{
				DataRow[] vybraneRadky = seznamSCudly.GetSelectedRowsSpojeneSGridem();
				if (RadkyTable.Rows.Count > 0 && seznamSCudly.CurrentDataRow != null && vybraneRadky != null && vybraneRadky.Length > 0)
				{
					if (vybraneRadky.Length > 1)
					{
						AvMessageBox.Show("Vyberte pouze jeden řádek.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						string id = null;
						DataRow radek = seznamSCudly.CurrentDataRow;
						if (RadkyTable.Columns["id"] != null)
						{
							id = radek["id"].ToString();
						}
						IusrDetailRadku detailRadku = GetRadekControl(false);
						detailRadku.DokladForm = this;
						((IDetailForm)detailRadku).Nacti(id, radek);
						showFormAndRefresh(detailRadku);
					}
				}
				else
				{
					AvMessageBox.Show("Není vybrán řádek.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
		}

		private void showFormAndRefresh(IusrDetailRadku detailRadku)
		{
			if (detailRadku.Nacteno && ((IDetailForm)detailRadku).ShowAsDialog() == DialogResult.OK)
			{
				RefreshTableSRadky();
				ObnovSeznamRefreshDetail();
			}
		}

		private void btnZrusRadek_Click(object sender, EventArgs e)
		{
			DataRow[] vybraneRadky = seznamSCudly.GetSelectedRowsSpojeneSGridem();
			if (RadkyTable.Rows.Count > 0 && vybraneRadky != null && vybraneRadky.Length > 0)
			{
				string text = "Opravdu si přejete smazat vybraný řádek?";
				if (vybraneRadky.Length > 1)
				{
					text = "Opravdu si přejete smazat vybrané řádky?";
				}
				if (AvMessageBox.Show(text, "Dotaz", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					try
					{
						bool smazat = true;
						foreach (DataRow radek in vybraneRadky)
						{
							DataTable kopie = radek.Table.Clone();
							kopie.ImportRow(radek);
							DataRow smazanyRadek = kopie.Rows[0];
							text = radek["id"].ToString();
							if (PredSmazaniRadkuEvent != null)
							{
								CancelEventArgs args = new CancelEventArgs();
								PredSmazaniRadkuEvent(radek, args);
								smazat = !args.Cancel;
							}
							if (smazat)
							{
								radkyTable.Rows.Remove(radek);
								seznamSCudly.CurrentRowNumber = seznamSCudly.CurrentRowNumber;
								if (PoSmazaniRadkuEvent != null)
								{
									PoSmazaniRadkuEvent(text, smazanyRadek);
								}
							}
						}
						RefreshTableSRadky();
					}
					catch (Exception ex)
					{
						CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
					}
				}
			}
		}

		private void setSpliter()
		{
			splitterHlavaRadky = new AvSplitter();
		}

		private void btnDetail_Click(object sender, EventArgs e)
		{
			avFramesSeznamDetail.DetailShow(avFramesSeznamDetail.DetailIsHidden);
		}

		private bool muzuPrejitNaHlavicku()
		{
			bool muzu = true;
			if (PredOpustenim != null && !uzProbehPrechodNaHlavicku)
			{
				CancelEventArgs args = new CancelEventArgs(false);
				PredOpustenim(this, args);
				muzu = !args.Cancel;
				uzProbehPrechodNaHlavicku = muzu;
				if (muzu && PoOpusteni != null)
				{
					PoOpusteni(this, null);
				}
			}
			return muzu;
		}

		#region cudly


		public ZaltevexGridStyle[] ColorStyles
		{
			get { return seznamSCudly.ColorStyles; }
			set { seznamSCudly.ColorStyles = value; }
		}

		public String[] InvisibleColumns
		{
			get { return seznamSCudly.InvisibleColumns; }
			set { seznamSCudly.InvisibleColumns = value; }
		}

		private void vytovrSloupce()
		{
			if (this.znovuVytvoritSloupce || !this.sloupceUzBylyVytvoreny)
			{
				if (this.RadkyTable != null && seznamSCudly.GetColumnMapping() != null)
				{
					seznamSCudly.UpravSloupce();
					this.sloupceUzBylyVytvoreny = true;
				}
			}
		}


		private void ReadOptionFromXML()
		{
			this.avFramesSeznamDetail.UID = getIDProXMLSave();
			this.avFramesSeznamDetail.ReadOptionFromXML();

			this.avFramesSeznamDetail.JeSchovanyNadpis = true;

			if (!znovuVytvoritSloupce)
			{
				seznamSCudly.ReadOptionFromXML(getIDProXMLSave());
			}

			if (this.jsemVDetailuAgendy)
			{
				this.avFramesSeznamDetail.DetailShow(false);
			}

			#region  vyskovani Hlavicky
			string uid = getIDProXMLSave();
			string path = "AvFrmDoklad\\" + uid;
			int vyskaHlavicky = Convert.ToInt32(AvClientUserConfigSingl.GetProperty(path + "\\VyskaHlavickyDokladu", "-1"));
			if (vyskaHlavicky > 0)
			{
				this.panelHlavickaMain.Size = new Size(this.panelHlavickaMain.Width, vyskaHlavicky);
			}
			#endregion

		}

		private void SaveOptionToXML()
		{
			//neukladat, protoze nechci mit ulozenou sirku kvuli tomu, ze je to samostatny okno...u celeho formulare
            if (!this.ReadOnly)
            {
                this.avFramesSeznamDetail.SaveOptionToXML();

                if (!this.znovuVytvoritSloupce)
                {
                    seznamSCudly.SaveOptionToXML(getIDProXMLSave());
                }


                string tUid = this.Name;

                string uid = getIDProXMLSave();
                string path = "AvFrmDoklad\\" + uid;

                string vyskaHlavicky = splitterHlavaRadky.Top.ToString();

                AvClientUserConfigSingl.SetProperty(path + "\\VyskaHlavickyDokladu", vyskaHlavicky);
            }
		}
		#endregion

	}

	#region AvSeznamMenu

	class MenuProDoklady : AvSeznamMenu
	{
		public MenuProDoklady()
			: base(null)
		{
			Caption = "Doklady";
			Item pridat = new Item("PRIDAT", "Přidat", "Přidá záznam.");
			pridat.Group = Item.ItemLocation.GridDown;

			Item oprav = new Item("OPRAVIT", "Opravit", "Opraví záznam.");
			oprav.Group = Item.ItemLocation.GridDown;

			Item smaz = new Item("SMAZAT", "Smazat", "Smaže záznam.");
			smaz.Group = Item.ItemLocation.GridUp;

			Item detail = new Item("DETAIL", "Detail", "Ukáže/skryje detail.");
			detail.Group = Item.ItemLocation.GridDown;

			this.SetItems(new Item[] { pridat, oprav, smaz, detail });
		}
	}

	#endregion
}
