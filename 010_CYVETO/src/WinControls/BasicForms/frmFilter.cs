/*
 * Serves as a report filter form on an OK/Cancel base: filter controls in HorniPanel are turned
 * into an SQL where clause, a Czech criteria text and extra report parameters. SetProcedureParams
 * drives this by calling frmFilterProGrid.SetavWhere twice, appending the definition's fixed
 * where, translating the Czech text through FilterSluzby and then letting ZmenRPTPath swap the
 * report file and paper orientation. frmFilter_AfterValueChange builds a quick where into a
 * VyplneneHodnoty and pushes it to every source control so they can react to entered values.
 * Loading from a report definition is deferred through NactiSeZDefiniceSestavyRequest, acted on at
 * Load and on later size changes. Saved filter options live in the user config as a pipe-separated
 * name=value string.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using static CYVETO.CYVETOFramework.ReportUtility;
using CYVETO.WinControls.Basic;
using CYVETO.Sestavy;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework.Interfaces;
using System.Data;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Filter;

namespace CYVETO.WinControls.BasicForms
{
	public partial class frmFilter : CYVETO.WinControls.BasicForms.frmOkZrus, CYVETO.WinControls.Prizpusobeni.IfrmReportsSeVsemaVlastnostma
	{
		#region promenne pro AvFilterControl
		/// <summary>
		/// Dispose releases this container only when it has been assigned.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public AvGroupBox prgPaperOrientation;
		protected AvRadioButton avrbPortrail;
		protected AvRadioButton avrbLandscape;
		/// <summary>
		/// Optional; SetProcedureParams writes the Czech criteria text here only when it is not
		/// null.
		/// </summary>
		private AvTextBox txtProFiltr;
		/// <summary>
		/// When null, SetProcedureParams does nothing at all and ZmenRPTPath never skips on
		/// UserModified.
		/// </summary>
		private CYVETO.Sestavy.DefiniceSestavy definiceSestavy;

		/// <summary>
		/// While true, Load and every later size change call NactiSeZDefiniceSestavy with
		/// definiceBackUp; nothing here resets it.
		/// </summary>
		public bool NactiSeZDefiniceSestavyRequest = false;
		/// <summary>
		/// Set by the first size change that happens after Load.
		/// </summary>
		public bool AfterLayout = false;

		public DefiniceSestavy definiceBackUp;

		/// <summary>
		/// When true, a non-hurried SetProcedureParams deletes the session's temp table rows before
		/// building the where.
		/// </summary>
		private bool pouzivaSeNekdeTempTabulka;
		/// <summary>
		/// Set in Load; size changes before it are ignored.
		/// </summary>
		private bool afterLoad;
		#endregion

		/// <summary>
		/// InitializeComponent must run first so the designer controls exist before the form
		/// handlers are attached.
		/// </summary>
		public frmFilter()
		{
			InitializeComponent();

			this.Load += new System.EventHandler(this.frmFilter_Load);
			SizeChanged += new EventHandler(frmFilter_SizeChanged);
		}

		/// <summary>
		/// Odpojuje všechny události kontrolů, které jsou obsažené ve formuláři (slouží pro správné uvolnění paměti)
		/// </summary>
		public override void OdstranSiObjekty()
		{
			// A freshly created delegate removes the one added in the constructor because removal
			// matches on target and method, not instance.
			this.Load -= new System.EventHandler(this.frmFilter_Load);
			SizeChanged -= new EventHandler(frmFilter_SizeChanged);
			base.OdstranSiObjekty();
			// Depth starts at 1 for the form itself, which bounds the recursion in odpojUdalosti.
			odpojUdalosti(this, 1);
			KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(this);
		}

		/// <summary>
		/// Walks children recursively and returns once depth exceeds 4, so with a start of 1 the
		/// containers at depths 1 to 4 are scanned; where-able controls are unhooked and not
		/// descended into, and other controls are searched further.
		/// </summary>
		private void odpojUdalosti(Control _ctrl, int _vnoreni)
		{
			if (_vnoreni > 4 || _ctrl == null || _ctrl.Controls == null)
				return;

			foreach (Control ctrl in _ctrl.Controls)
			{
				if (ctrl is IWhereAbleControl)
					((IWhereAbleControl)ctrl).AfterValueChange -= new EventHandler(frmFilter_AfterValueChange);
				else
					odpojUdalosti(ctrl, _vnoreni + 1);
			}
		}

		/// <summary>
		/// Returns false at the first report column whose database name is not a key of htab; an
		/// empty column list yields true, and SloupeckySestavy must not be null for the foreach.
		/// </summary>
		private bool jsouTamVsichni(DefiniceSestavy definice, Hashtable htab)
		{
			foreach (SloupecekProSestavu sloupec in definice.SloupeckySestavy)
			{
				if (!htab.ContainsKey(sloupec.JmenoVDatabazi))
					return false;
			}
			return true;
		}

		/// <summary>
		/// The box takes the control's old location and size, and the control moves to (10,15)
		/// inside it, shrunk by 20 and 25, so a 300x100 control becomes 280x75 within a 300x100
		/// box; all-side anchoring makes it follow the box's size.
		/// </summary>
		private Control obalGroupBoxem(Control ctrl, string caption)
		{
			AvGroupBoxProReport gb = new AvGroupBoxProReport();
			ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			gb.Text = caption;
			gb.Location = ctrl.Location;
			gb.Size = ctrl.Size;
			ctrl.Location = new Point(10, 15);
			ctrl.Width -= 20;
			ctrl.Height -= 25;
			gb.Controls.Add(ctrl);
			return gb;
		}

		/// <summary>
		/// Measures the widest item text with an auto-size label, then picks a column count from
		/// the room left in the form width minus 80.
		/// </summary>
		private void optimalizujDoViceSloupcu_ProcessControlGroup(Hashtable skupina, Control ctrl)
		{
			if (skupina.Count > 0)
			{
				int maxSirka = 0;
				foreach (Control c in skupina.Values)
				{
					Label lbl = new Label();
					lbl.AutoSize = true;
					lbl.TextAlign = ContentAlignment.MiddleCenter;
					lbl.Text = c.Text;
					if (lbl.PreferredWidth > maxSirka)
						maxSirka = lbl.PreferredWidth;
				}

				int pocetSloupcu = 1;
				// Example with width 500 (420 free) and 4 items: widest 120 gives 360 < 420, so 3
				// columns; widest 150 gives 2 columns because 300 < 420; widest 220 gives 1
				// column.
				if (skupina.Count >= 3 && maxSirka * 3 < this.Width - 80)
					pocetSloupcu = 3;
				else if (skupina.Count >= 2 && maxSirka * 2 < this.Width - 80)
					pocetSloupcu = 2;
				// Overrides the choice above, forcing a single column for groups of one or when
				// two columns would not fit.
				if (skupina.Count < 2 || maxSirka * 2 > this.Width - 80)
					pocetSloupcu = 1;

				int viditelnych = 0;
				int top = 5;
				int left = 5;
				// Items per column, e.g. 5 items in 2 columns gives 3 rows.
				int radku = (int)Math.Ceiling((double)skupina.Count / (double)pocetSloupcu);
				maxSirka = 0;

				// Looks items up by the integer keys 0..Count-1 that optimalizujDoViceSloupcu
				// assigns in order.
				for (int i = 0; i < skupina.Count; i++)
				{
					Control polozka = (Control)skupina[i];
					if (polozka != null)
					{
						polozka.Visible = true;
						// Control.Visible reads false while a parent is hidden, so items are
						// positioned and counted only when the container chain is shown.
						if (polozka.Visible)
						{
							viditelnych++;
							polozka.Location = new Point(left, top);
							Label lbl = new Label();
							lbl.AutoSize = true;
							lbl.TextAlign = ContentAlignment.MiddleCenter;
							lbl.Text = polozka.Text;
							// Each item is sized to its text width plus 20 pixels.
							polozka.Width = 20 + lbl.PreferredWidth;
							if (lbl.PreferredWidth > maxSirka)
								maxSirka = lbl.PreferredWidth;

							// After every radku visible items a new column starts, shifted right
							// by that column's widest text plus 25, with top reset to 5; with 3
							// rows the fourth item opens column two.
							if (viditelnych % radku == 0)
							{
								left += maxSirka + 25;
								top = 5;
								maxSirka = 0;
							}
							else
							{
								top += polozka.Height + 4;
							}
						}

						// Grows the container to 10 pixels below the lowest item; it is never
						// shrunk here.
						if (ctrl.Height < polozka.Bottom + 10)
							ctrl.Height = polozka.Bottom + 10;
					}
				}
			}
		}

		/// <summary>
		/// Splits the children into runs of consecutive controls whose ToString prefix before the
		/// first comma, the type name for WinForms controls, is the same, and lays out each run.
		/// Height is reset to 1 so the runs can grow it again. The "FIRST" sentinel makes the first
		/// control start a new run, so the first call processes an empty group and does nothing.
		/// </summary>
		protected Control optimalizujDoViceSloupcu(Control ctrl)
		{
			Hashtable skupina = new Hashtable();
			string predchozi = "FIRST";
			ctrl.Height = 1;
			ctrl.Width = this.Width - 40;
			int index = 0;
			foreach (Control polozka in ctrl.Controls)
			{
				string typ = polozka.ToString().Split(',')[0];
				if (typ != predchozi.Split(',')[0])
				{
					optimalizujDoViceSloupcu_ProcessControlGroup(skupina, ctrl);
					skupina.Clear();
					index = 0;
				}
				predchozi = polozka.ToString();
				skupina.Add(index++, polozka);
			}
			optimalizujDoViceSloupcu_ProcessControlGroup(skupina, ctrl);
			return ctrl;
		}

		#region promenne pro AvFilterControl

		#region IVazbyDoEditoru
		private string sFieldNameCZ;

		[DefaultValue(null)]
		public string SFieldNameCZ
		{
			get { return sFieldNameCZ; }
			set { sFieldNameCZ = value; }
		}

		private string sFieldNameSql;

		[DefaultValue(null)]
		public string SFieldNameSql
		{
			get { return sFieldNameSql; }
			set { sFieldNameSql = value; }
		}

		private DataTable dataSourceProSestavu;

		[DefaultValue(null)]
		public DataTable DataSourceProSestavu
		{
			get { return dataSourceProSestavu; }
			set { dataSourceProSestavu = value; }
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The orientation box is placed at x = -200, left of the panel's visible area, and
		/// portrait starts checked, matching paperOrientation's default.
		/// </summary>
		private void InitializeComponent()
		{
			this.prgPaperOrientation = new CYVETO.WinControls.Basic.AvGroupBox();
			this.avrbLandscape = new CYVETO.WinControls.Basic.AvRadioButton();
			this.avrbPortrail = new CYVETO.WinControls.Basic.AvRadioButton();
			this.HorniPanel.SuspendLayout();
			this.prgPaperOrientation.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(228, 9);
			this.btnOK.Name = "btnOK";
			// 
			// btnZrus
			// 
			this.btnZrus.Location = new System.Drawing.Point(308, 9);
			this.btnZrus.Name = "btnZrus";
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 244);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(612, 40);
			// 
			// HorniPanel
			// 
			this.HorniPanel.AutoScroll = true;
			this.HorniPanel.Controls.Add(this.prgPaperOrientation);
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(612, 244);
			// 
			// prgPaperOrientation
			// 
			this.prgPaperOrientation.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.prgPaperOrientation.Controls.Add(this.avrbLandscape);
			this.prgPaperOrientation.Controls.Add(this.avrbPortrail);
			this.prgPaperOrientation.Location = new System.Drawing.Point(-200, 140);
			this.prgPaperOrientation.Name = "prgPaperOrientation";
			this.prgPaperOrientation.Size = new System.Drawing.Size(128, 72);
			this.prgPaperOrientation.TabIndex = 1;
			this.prgPaperOrientation.TabStop = false;
			this.prgPaperOrientation.Text = "Orientace sestavy";
			// 
			// avrbLandscape
			// 
			this.avrbLandscape.Location = new System.Drawing.Point(16, 44);
			this.avrbLandscape.Name = "avrbLandscape";
			this.avrbLandscape.Size = new System.Drawing.Size(72, 16);
			this.avrbLandscape.TabIndex = 1;
			this.avrbLandscape.Text = "Na šířku";
			this.avrbLandscape.CheckedChanged += new System.EventHandler(this.avrbLandscape_CheckedChanged);
			// 
			// avrbPortrail
			// 
			this.avrbPortrail.Checked = true;
			this.avrbPortrail.Location = new System.Drawing.Point(16, 24);
			this.avrbPortrail.Name = "avrbPortrail";
			this.avrbPortrail.Size = new System.Drawing.Size(72, 16);
			this.avrbPortrail.TabIndex = 0;
			this.avrbPortrail.TabStop = true;
			this.avrbPortrail.Text = "Na výšku";
			this.avrbPortrail.CheckedChanged += new System.EventHandler(this.avrbPortrail_CheckedChanged);
			// 
			// frmFilter
			// 
			this.Name = "frmFilter";
			this.Size = new System.Drawing.Size(612, 284);
			this.HorniPanel.ResumeLayout(false);
			this.prgPaperOrientation.ResumeLayout(false);
		}

		/// <summary>
		/// Where pro filtr (v podobě pro SQL)
		/// </summary>
		private string where = null;
		/// <summary>
		/// Where v české podobě pro zobrazení uživateli
		/// </summary>
		private string ceskyWhere = null;
		private string id = null; 

		public string Where
		{
			get { return where; }
			set { where = value; }
		}

		public string ID
		{
			get { return id; }
			set { id = value; }
		}

		public virtual void GetSavedFilterValues(string[,] sFilter) { }

		public virtual bool ZobrazitMoznosti() { return false; }

		public virtual void NactiDoForm(string[,] sHodnoty)
		{
		}

		public string[,] SetDataSetting
		{
			get { return setDataSetting; }
			set { setDataSetting = value; }
		}
		/// <summary>
		/// Portrait by default, like the initially checked radio button; changed by the radio
		/// handlers and by ZmenRPTPath.
		/// </summary>
		private ReportPaperOrientations paperOrientation = ReportPaperOrientations.Portrait;
		public bool IsMultiDataReport
		{
			get { return isMultiDataReport; }
			set { isMultiDataReport = value; }
		}
		public string RptPath
		{
			get { return rptPath; }
			set { rptPath = value; }
		}
		public string JmenaSloupcu
		{
			get { return jmenaSloupcu; }
			set { jmenaSloupcu = value; }
		}

		/// <summary>
		/// Replaced as a whole by SetProcedureParams with the parameter table filled by the SQL
		/// where pass.
		/// </summary>
		System.Collections.Hashtable additionalParms = new System.Collections.Hashtable();
		/// <summary>
		/// Doplnujici parametry, ktere byly v filtru vyplneny. U vicenasobneho vyberu je nactena prvni polozka
		/// </summary>
		public System.Collections.Hashtable AdditionalParms
		{
			get { return additionalParms; }
			set { additionalParms = value; }
		}

		private string[,] setDataSetting;
		private bool isMultiDataReport;
		private string rptPath;
		private string jmenaSloupcu;
		public ReportPaperOrientations PaperOrientation
		{
			get { return paperOrientation; }
			set { paperOrientation = value; }
		}
		private void avrbPortrail_CheckedChanged(object sender, System.EventArgs e)
		{
			paperOrientation = ReportPaperOrientations.Portrait;
		}

		private void avrbLandscape_CheckedChanged(object sender, System.EventArgs e)
		{
			paperOrientation = ReportPaperOrientations.Landscape;
		}

		private bool zobrazitSortNaSestave;
		private bool zobrazitFiltrNaSestave;
		public bool ZobrazitSortNaSestave
		{
			get { return zobrazitSortNaSestave; }
			set { zobrazitSortNaSestave = value; }
		}

		/// <summary>
		/// Pokud true, tak se na sestave zobrazi filtr
		/// </summary>
		public bool ZobrazitFiltrNaSestave
		{
			get { return zobrazitFiltrNaSestave; }
			set { zobrazitFiltrNaSestave = value; }
		}

		public string[,] ReadOptionFromXML(string uid)
		{
			string path = "AvSestavySettings\\" + uid;

            string value = AvClientUserConfigSingl.GetProperty(path + "\\Filter", null);

			if (value != null)
			{
				string[] record = value.Split('|');
				string[,] values = new string[2, record.Length];

				for (int i = 0; i < record.Length; i++)
				{
					if ((record[i] != null) && (record[i].Length > 0))
						if (record[i].IndexOf("=") > 0)
						{
							string sName = record[i].Substring(0, record[i].IndexOf("="));
							string sValue = record[i].Substring(record[i].IndexOf("=") + 1);
							values[0, i] = sName;
							values[1, i] = sValue;
						}
				}

				return values;
			}

			return null;
		}

		/// <summary>
		/// Writes under the same key that ReadOptionFromXML reads, so sHodnota must use the
		/// pipe-separated name=value form to round-trip.
		/// </summary>
		public void SaveOptionToXML(string uid, string sHodnota)
		{
			string path = "AvSestavySettings\\" + uid;

            AvClientUserConfigSingl.SetProperty(path + "\\Filter", sHodnota, true, false);
		}

		string[] checkBoxColumns;
		public string[] CheckBoxColumns
		{
			get { return checkBoxColumns; }
			set { checkBoxColumns = value; }
		}

		public virtual string SetSaveFilterValues() { return null; }

		public virtual bool CriteriaValidated()
		{
			return true;
		}

		#region Private

		/// <summary>
		/// For report group boxes it inspects their first child, which is the control wrapped by
		/// obalGroupBoxem. Source controls receive the filled values and process them, and
		/// where-able controls are searched recursively.
		/// </summary>
		private void vyvolejUdalostZpracujZmenuPriZadani(Control tpg, VyplneneHodnoty hodnoty)
		{
			for (int i = 0; i < tpg.Controls.Count; i++)
			{
				Control ctrl = tpg.Controls[i];
				if (tpg.Controls[i] is AvGroupBoxProReport)
				{
					AvGroupBox gb1 = (AvGroupBox)tpg.Controls[i];
					if (gb1.Controls.Count > 0)
					{
						ctrl = gb1.Controls[0];
					}
				}

				if (ctrl is ISourceProFiltry)
				{
					((ISourceProFiltry)ctrl).ObjektVyplneneHodnoty = hodnoty;
					((ISourceProFiltry)ctrl).ZpracujZmenuPriZadani();
				}

				if (ctrl is IWhereAbleControl)
					vyvolejUdalostZpracujZmenuPriZadani(ctrl, hodnoty);
			}
		}

		private void frmFilter_AfterValueChange(object sender, EventArgs e)
		{
			// Builds a hurried where into fresh values, then hands them to every source control in
			// HorniPanel.
			VyplneneHodnoty hodnoty = new VyplneneHodnoty();
			SetProcedureParams(true, hodnoty);
			vyvolejUdalostZpracujZmenuPriZadani(HorniPanel, hodnoty);
		}
		#endregion

		#endregion

		public virtual void SetProcedureParams()
		{
			SetProcedureParams(false, null);
		}

		/// <summary>
		/// pospichej skips the temp table cleanup and is passed on to SetavWhere. The SQL pass
		/// fills parametry and hodnoty; the Czech pass uses its own table, which is then dropped.
		/// </summary>
		public virtual void SetProcedureParams(bool pospichej, VyplneneHodnoty hodnoty)
		{
			if (definiceSestavy != null)
			{
				if (!pospichej && pouzivaSeNekdeTempTabulka)
				{
					cTempTabulka tempTabulka = new cTempTabulka(Session.Current.ID);
					tempTabulka = (cTempTabulka)tempTabulka.ClientLoad(Guid.NewGuid().ToString());
					tempTabulka.ClientDelete(Session.Current.ID.ToString());
				}

				Hashtable parametry = new Hashtable();
				Hashtable ceskeParametry = new Hashtable();
				Where = frmFilterProGrid.SetavWhere(HorniPanel, ref parametry, " and ", pospichej, false, hodnoty);
				ceskyWhere = frmFilterProGrid.SetavWhere(HorniPanel, ref ceskeParametry, " and ", pospichej, true);

				// " and " is inserted only when the where is not empty, so "" becomes " x=1" and
				// "a=1" becomes "a=1 and  x=1".
				if (definiceSestavy.PevnyWhere != null)
				{
					if (Where.Length > 0)
						Where = Where + " and ";
					Where = Where + " " + definiceSestavy.PevnyWhere;
				}

				additionalParms = parametry;

				if (definiceSestavy.SloupeckySestavy != null)
				{
					// Each row pairs a database column name with its user name so VratCSSynataxi
					// can translate the Czech where.
					string[,] nazvySloupcu = new string[definiceSestavy.SloupeckySestavy.Length, 2];
					int radek = 0;
					foreach (SloupecekProSestavu sloupec in definiceSestavy.SloupeckySestavy)
					{
						nazvySloupcu[radek, 0] = sloupec.JmenoVDatabazi;
						nazvySloupcu[radek, 1] = sloupec.UzivatelskeJmeno;
						radek++;
					}

					ZobrazitFiltrNaSestave = true;
					filtrKriteriaCzech = FilterSluzby.VratCSSynataxi(ceskyWhere ?? "", nazvySloupcu);
					// Strips a leading Czech conjunction so the displayed text begins with the
					// first condition.
					if (FiltrKriteriaCzech.StartsWith(" a zároveň "))
						FiltrKriteriaCzech = FiltrKriteriaCzech.Substring(" a zároveň ".Length);
					if (txtProFiltr != null)
						txtProFiltr.Text = filtrKriteriaCzech;

					// Hashtable.Add throws if SetavWhere already produced a cSestavySeznam_id key.
					if (definiceSestavy.PosilatParametr)
						additionalParms.Add("cSestavySeznam_id", definiceSestavy.ID);
				}

				ZmenRPTPath();
			}
		}

		/// <summary>
		/// Does nothing for user-modified definitions. For each top-level ZmenaPathRPT control in
		/// HorniPanel it keeps rptPath up to its last backslash and appends the control's file
		/// name, so "C:\r\a.rpt" with "b.rpt" becomes "C:\r\b.rpt"; with no backslash only the new
		/// name remains. When several such controls exist, the last one wins.
		/// </summary>
		public void ZmenRPTPath()
		{
			if (definiceSestavy != null && definiceSestavy.UserModified)
				return;

			foreach (Control ctrl in HorniPanel.Controls)
			{
				ZmenaPathRPT zmenaPath = ctrl as ZmenaPathRPT;
				if (zmenaPath != null)
				{
					rptPath = rptPath.Substring(0, rptPath.LastIndexOf("\\") + 1) + zmenaPath.VratCestuRPT();
					jmenoRPTFajlu = rptPath;
					paperOrientation = zmenaPath.VratOrientaciPapiru(paperOrientation);
				}
			}
		}

		public virtual void SestavFiltr()
		{
		}

		#region promenne pro SestavFiltr_1
		#region Properties

		#region promenne pro sestaveni filtru
		private string filtrKriteria;
		public string FiltrKriteria
		{
			get { return filtrKriteria; }
			set { filtrKriteria = value; }
		}

		/// <summary>
		/// Filled by SetProcedureParams from the Czech where.
		/// </summary>
		private string filtrKriteriaCzech;
		public string FiltrKriteriaCzech
		{
			get { return filtrKriteriaCzech; }
			set { filtrKriteriaCzech = value; }
		}

		private string titulek;
		public string Titulek
		{
			get { return titulek; }
			set { titulek = value; }
		}

		private string jmenoSestavy;
		public string JmenoSestavy
		{
			get { return jmenoSestavy; }
			set { jmenoSestavy = value; }
		}

		private string idProc;
		public string ProceduraSestavy
		{
			get { return idProc; }
			set { idProc = value; }
		}

		private string vypracoval;
		public string Vypracoval
		{
			get { return vypracoval; }
			set { vypracoval = value; }
		}

		private string schvalil;
		public string Schvalil
		{
			get { return schvalil; }
			set { schvalil = value; }
		}

		private string sestavil;
		public string Sestavil
		{
			get { return sestavil; }
			set { sestavil = value; }
		}

		/// <summary>
		/// [[Val1, Value1],
		///  [Val2, Value2]]
		/// </summary>
		private string[,] polozky;
		[DefaultValue(null)]
		public string[,] Polozky
		{
			get { return polozky; }
			set { polozky = value; }
		}

		private bool showItemCount;
		[DefaultValue(false)]
		public bool ShowItemCount
		{
			get { return showItemCount; }
			set { showItemCount = value; }
		}

		private bool sporivejTisk = false;
		[DefaultValue(false)]
		public bool SporivejTisk
		{
			get { return sporivejTisk; }
			set { sporivejTisk = value; }
		}

		/// <summary>
		/// ZmenRPTPath sets this to the same full path as rptPath.
		/// </summary>
		string jmenoRPTFajlu;
		public string JmenoRPTFajlu
		{	
			get { return jmenoRPTFajlu; }
			set { jmenoRPTFajlu = value; }
		}

		protected System.Collections.Hashtable formulaFields = new System.Collections.Hashtable();
		/// <summary>
		/// Nastavuje se, pokud se má předat textový řetězec jako formula pole do crystal reportu 
		/// </summary>
		public System.Collections.Hashtable FormulaFields
		{
			get { return formulaFields; }
			set { formulaFields = value; }
		}

		private string cSestavaSeznam_id;
		public string CSestavaSeznam_id
		{
			get { return this.cSestavaSeznam_id; }
			set { this.cSestavaSeznam_id = value; }
		}
		#endregion
		#endregion
		#endregion

		#region Events
		#region Default
		public virtual void SaveFilter() { }
		#endregion
		#region Events on CristalReport

		private System.EventHandler afterPrint;
		public System.EventHandler AfterPrint
		{
			get { return afterPrint; }
			set { afterPrint = value; }
		}

		private System.ComponentModel.CancelEventHandler beforePrint;
		public System.ComponentModel.CancelEventHandler BeforePrint
		{
			get { return beforePrint; }
			set { beforePrint = value; }
		}
		#endregion
		#endregion

		/// <summary>
		/// Performs a definition load that was requested before the form loaded.
		/// </summary>
		private void frmFilter_Load(object sender, EventArgs e)
		{
			afterLoad = true;
			if (NactiSeZDefiniceSestavyRequest)
				NactiSeZDefiniceSestavy(definiceBackUp);
		}

		/// <summary>
		/// After Load, every resize sets AfterLayout and repeats the definition load for as long as
		/// the request flag stays true.
		/// </summary>
		private void frmFilter_SizeChanged(object sender, EventArgs e)
		{
			if (afterLoad)
			{
				AfterLayout = true;
				if (NactiSeZDefiniceSestavyRequest)
					NactiSeZDefiniceSestavy(definiceBackUp);
			}
		}
	}
}
