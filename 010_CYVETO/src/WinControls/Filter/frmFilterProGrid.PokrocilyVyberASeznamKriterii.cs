/*
 * Handles the filter form's count switch, field clearing, load steps and expert-condition editing,
 * and defines cSeznamKriterii, which keeps a list's saved filters as eleven parallel lists of
 * strings in the per-user configuration. Each saved filter is one index across those lists.
 * NaplnSeznam reads pipe-delimited strings such as "|A|B|" from keys under
 * "AvSeznamServerSideFilterSettings\<uid>\"; UlozFilter, PridejKriterium and SmazFilter change the
 * lists, and SaveAllToXML writes them back. The static helpers each load a fresh instance to find
 * the first default filter and turn it into a WHERE clause or data-source parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using CYVETO.WinControls.Wizards;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.BasicForms;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.ZaltevexSkladoweProgramy;
using eP_Solution.WinControls.KomExtender;

namespace CYVETO.WinControls.Filter
{
	public partial class frmFilterProGrid : CYVETO.WinControls.BasicForms.frmUlozAPridej
	{

		/// <summary>
		/// Stores the current row's "count" cell as the IsCounts entry of the filter named in that
		/// row, then saves every filter. The cell is parsed from its text, so it must read True or
		/// False; FindIndex throws if the row's name is not among the loaded filters.
		/// </summary>
		private void cmdCount_Click(object sender, System.EventArgs e)
		{
			DataRow row = grid.CurrentDataRow;
			if (row == null)
			{
				AvMessageBox.Show("Nebyl označen žádný výběr!", this.NadpisNadForm, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Boolean isCount = System.Convert.ToBoolean(row["count"].ToString());
			
			int index = this.seznamKriterii.FindIndex(row["name"].ToString());
			
			// IsCounts holds strings, so the bool goes back as "True" or "False", the same form
			// NaplnSeznam reads and SaveAllToXML writes.
			this.seznamKriterii.IsCounts[index] = System.Convert.ToString(isCount);
			
			row["count"] = isCount;
			// Writes every filter for this definition's UID, not only the changed flag.
			this.seznamKriterii.SaveAllToXML(this.predanaDefinice.UID);
		}
		/// <summary>
		/// On either tab, an edit of the name enables the save item, and the menu of btnUloz is
		/// refreshed so it shows that state.
		/// </summary>
		private void txtNazev_TextChanged(object sender, System.EventArgs e)
		{
			if (tabFilter.SelectedTab == tpgSimple)
			{
				ItemUlozEnabled = true;
			}
			else
			{
				ItemUlozEnabled = true;
			}
			btnUloz.RefreshMenu();
		}
		/// <summary>
		/// Resets each IWhereAbleControl that sits directly on the simple and detail tab pages,
		/// then empties the expert editor and, when one exists, the history editor. Only direct
		/// children of each tab page are visited; controls nested inside a panel or group box are
		/// not reached by these loops.
		/// </summary>
		private void vymazHodnoty()
		{
			foreach (Control control in this.tpgSimple.Controls)
			{
				if (control != null && control is Interfaces.IWhereAbleControl)
				{
					((Interfaces.IWhereAbleControl)control).Smaz();
				}
			}
			foreach (Control control in this.tpgDetail.Controls)
			{
				if (control != null && control is Interfaces.IWhereAbleControl)
				{
					((Interfaces.IWhereAbleControl)control).Smaz();
				}
			}

			this.eP_Sol_Exp.Clean();
			// The history editor may be null, while the expert editor is cleaned without a check.
			if (this.eP_Sol_Hist != null)
			{
				this.eP_Sol_Hist.Clean();
			}
		}
		private void selectFirsItem()
		{
		}
		private void frmFilterProGrid_Load(object sender, System.EventArgs e)
		{

			// loadRun is set before the load steps and cleared after them, so code that checks it
			// during these calls sees true.
			loadRun = true;

			if (this.tabFilter.SelectedTab == this.tpgKriteria)
			{
				this.selectFirsItem();
			}
			Thisform.ShowInTaskbar = true;
			Thisform.Select();

			// textChanged is invoked directly here with null sender and arguments.
			this.textChanged(null, null);

			this.ReadLookups(false);


			loadRun = false;
		}
		/// <summary>
		/// Opens the condition dialog with one row per criterion, keeping the index i so the
		/// dialog's choice maps back into the predanaDefinice arrays. Criteria whose type is
		/// AvSeznamSCudlyWhere are left out. On a non-empty result the condition is appended,
		/// histMode becomes 1 and ExpertMode 2, and both the WHERE clause and its display text are
		/// rebuilt.
		/// </summary>
		private void btnPridejPodminkuExp_Click(object sender, System.EventArgs e)
		{
			CYVETO.WinControls.Filter.frmExpertPodminka expWMini = new CYVETO.WinControls.Filter.frmExpertPodminka();
			for (int i = 0; i < predanaDefinice.Names.Length; i++)
			{
				if (this.predanaDefinice.Types[i] != "CYVETO.WinControls.CiselnikyWhere.AvSeznamSCudlyWhere")
				{
					expWMini.Kriteria.Rows.Add(i, predanaDefinice.ColumnNames[i], predanaDefinice.Names[i]);
				}
			}
			expWMini.Pform = this;
			expWMini.RefreshCiselnik();
			expWMini.ShowAsDialog();
			// A null or empty Ret leaves the filter unchanged.
			if (expWMini.Ret != "" && expWMini.Ret != null)
			{
				this.histMode = 1;
				this.ExpertMode = 2;
				eP_Sol_Exp.InsertNextCondition(expWMini.Ret, expWMini.RetDb, expWMini.RetCol, "");
				// filterDB must be rebuilt before txtFilter, because the display text is derived
				// from it together with the column names, display names and types of
				// predanaDefinice.
				this.filterDB = eP_Sol_Exp.VratWhere(false);
				txtFilter.Text = FilterSluzby.VratCSSynataxi(filterDB, predanaDefinice.ColumnNames, predanaDefinice.Names, predanaDefinice.Types, getAvSeznamySCudlyWhere(false, null), getLogicOperator());
				textChanged(null, null);
			}
		}
		/// <summary>
		/// Leaves the removal entirely to the expert editor; this handler itself does not rebuild
		/// filterDB or txtFilter.
		/// </summary>
		private void btnOdeberPodminkyExp_Click(object sender, System.EventArgs e)
		{
			eP_Sol_Exp.PerformDropOperation();

		}
		/// <summary>
		/// Three parallel seven-entry arrays for the history columns: index i gives the database
		/// column, its caption and its type name, so an entry added to one array needs a matching
		/// entry at the same position in the other two.
		/// </summary>
		private static string[] columnNamesHist =  {"poradoveCisloZmeny", "property", "staraHodnota", "novaHodnota", "cas", "interniCas", "login"};
		private static string[] publicNamesHist =      {"Pořadové číslo změny", "Vlastnost", "Původní hodnota", "Nová hodnota", "Účetní datum", "Systémové datum", "Uživatel"};
		private static string[] columnTypesHist =      {"System.String", "CYVETO.WinControls.CiselnikyWhere.CiselnikHistoriePropertyWhere", "System.String", "System.String", "System.DateTime", "System.DateTime", "CYVETO.LanbeVan.Wizards.CiselnikUzivatelWhere"};


		public CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma SeznamSCudly
		{
			get { return this.seznamSCudly; }
			set { this.seznamSCudly = value; }
		}

		/// <summary>
		/// Keeps filterDB and txtFilter in step with the expert editor whenever its expression
		/// changes, using the same two-step rebuild as the add and edit handlers.
		/// </summary>
		private void eP_Sol_Exp_ExpressionChanged(object sender, System.EventArgs e)
		{
			filterDB = eP_Sol_Exp.VratWhere(false);
			txtFilter.Text = FilterSluzby.VratCSSynataxi(filterDB, predanaDefinice.ColumnNames, predanaDefinice.Names, predanaDefinice.Types, getAvSeznamySCudlyWhere(false, null), getLogicOperator());
		}
		/// <summary>
		/// Opens the edit dialog once per selected condition, one after another; a null result from
		/// VratOznacenePodminky means nothing happens.
		/// </summary>
		private void btnUpravPodminkuExp_Click(object sender, System.EventArgs e)
		{

			DataRow[] drs = this.eP_Sol_Exp.VratOznacenePodminky();
			if (drs != null)
			{
				foreach (DataRow dr in drs)
				{
					this.eP_Sol_Exp_ConditionEditRequest(null, dr);
				}
			}
		}
		/// <summary>
		/// Unlike the add handler, every criterion is offered, including AvSeznamSCudlyWhere ones,
		/// and the dialog is prefilled from the condition row through Nacti before it is shown.
		/// </summary>
		private void eP_Sol_Exp_ConditionEditRequest(object sender, System.Data.DataRow dr)
		{
			CYVETO.WinControls.Filter.frmExpertPodminka expWMini = new CYVETO.WinControls.Filter.frmExpertPodminka();
			for (int i = 0; i < this.predanaDefinice.Names.Length; i++)
			{
				expWMini.Kriteria.Rows.Add(i, this.predanaDefinice.ColumnNames[i], this.predanaDefinice.Names[i]);
			}
			expWMini.RefreshCiselnik();
			expWMini.Pform = this;
			expWMini.Nacti(dr);
			expWMini.ShowAsDialog();
			if (expWMini.Ret != "" && expWMini.Ret != null)
			{
				// The condition's position comes from its "index" column; Convert.ToByte throws if
				// that value is not numeric or lies outside 0 to 255.
				this.eP_Sol_Exp.EditCondition(expWMini.Ret, expWMini.RetDb, expWMini.RetCol, "", Convert.ToByte(dr["index"]));
				this.filterDB = eP_Sol_Exp.VratWhere(false);
				this.txtFilter.Text = FilterSluzby.VratCSSynataxi(this.filterDB, this.predanaDefinice.ColumnNames, this.predanaDefinice.Names, this.predanaDefinice.Types, getAvSeznamySCudlyWhere(false, null), getLogicOperator());
			}
		}
		private void eP_Sol_Exp_AfterDropLastCondEvent(object sender, System.EventArgs e)
		{
			// ExpertMode goes back to 0 once the expert editor reports its last condition dropped.
			ExpertMode = 0;
		}

		/// <summary>
		/// Public, static and not read-only, so one value is shared by every form instance and any
		/// code may reassign it.
		/// </summary>
		public static string OddelovacHistWheru = "@#$historie$#@";

		/// <summary>
		/// One Font pair shared by all instances; because they are static, disposing either one
		/// would affect every other user of it.
		/// </summary>
		public static Font bold = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
		public static Font nonbold = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);

	}
	/// <summary>
	/// Label that stores two extra top positions, TopProSimple starting at -1 and TopProDetail at
	/// 0; the class only stores them.
	/// </summary>
	class AvLabelProFilter : AvLabel
	{
		private int topProSimple = -1;
		private int topProDetail;
		public AvLabelProFilter()
			: base()
		{

		}
		public int TopProSimple
		{
			get { return this.topProSimple; }
			set { this.topProSimple = value; }
		}
		public int TopProDetail
		{
			get { return this.topProDetail; }
			set { this.topProDetail = value; }
		}
	}
	/// <summary>
	/// Button counterpart of AvLabelProFilter, with the same two stored top positions and the same
	/// starting values.
	/// </summary>
	class AvButtonProFilter : AvButton
	{
		private int topProSimple = -1;
		private int topProDetail;
		public AvButtonProFilter()
			: base()
		{

		}
		public int TopProSimple
		{
			get { return this.topProSimple; }
			set { this.topProSimple = value; }
		}
		public int TopProDetail
		{
			get { return this.topProDetail; }
			set { this.topProDetail = value; }
		}
	}

	/// <summary>
	/// Holds every saved filter for one UID as parallel ArrayLists of strings: entry i of each list
	/// belongs to the filter named nazvy[i]. Any code that adds or removes must touch all eleven
	/// lists at the same index, or reading by position would mix data of different filters.
	/// </summary>
	public class cSeznamKriterii
	{
		private System.Collections.ArrayList nazvy = new System.Collections.ArrayList();
		private System.Collections.ArrayList vyrazy = new System.Collections.ArrayList(); //jednoduchy vypocet

		/// <summary>
		/// The code of this class only ever fills these two lists with empty strings, one per
		/// filter, so they stay as long as the others.
		/// </summary>
		private System.Collections.ArrayList joinVyrazyPodseznamu = new System.Collections.ArrayList();
		private System.Collections.ArrayList wherePodseznamu = new System.Collections.ArrayList();

		private System.Collections.ArrayList celeCSVyrazy = new System.Collections.ArrayList(); // po rozbalení expertního filetru

		private System.Collections.ArrayList nazvyPodseznamu = new System.Collections.ArrayList();
		private System.Collections.ArrayList vyrazyPodseznamu = new System.Collections.ArrayList();
		private System.Collections.ArrayList sqlVyrazyPodseznamu = new System.Collections.ArrayList();

		/// <summary>
		/// isDefaults and isCounts hold "True" or "False" as strings; the default lookups compare
		/// them with "true" ignoring case.
		/// </summary>
		private System.Collections.ArrayList isDefaults = new System.Collections.ArrayList();
		private System.Collections.ArrayList logicOperators = new System.Collections.ArrayList();
		private System.Collections.ArrayList isCounts = new System.Collections.ArrayList();



		public cSeznamKriterii()
		{

		}
		/// <summary>
		/// Loads at once and drops the bool from NaplnSeznam, so a UID with nothing stored simply
		/// gives empty lists.
		/// </summary>
		public cSeznamKriterii(string uid)
		{
			this.NaplnSeznam(uid);

		}
		/// <summary>
		/// These getters hand out the live lists, so changes through them, such as cmdCount_Click
		/// writing IsCounts, alter this object directly and must keep the lists aligned.
		/// </summary>
		public System.Collections.ArrayList Nazvy
		{
			get { return this.nazvy; }
		}
		public System.Collections.ArrayList Vyrazy
		{
			get { return this.vyrazy; }
		}
		public System.Collections.ArrayList JoinVyrazyPodseznamu
		{
			get { return this.joinVyrazyPodseznamu; }
		}
		public System.Collections.ArrayList WherePodseznamu
		{
			get { return this.wherePodseznamu; }
		}
		public System.Collections.ArrayList CeleCSVyrazy
		{
			get { return this.celeCSVyrazy; }
		}
		public System.Collections.ArrayList NazvyPodseznamu
		{
			get { return this.nazvyPodseznamu; }
		}
		public System.Collections.ArrayList VyrazyPodseznamu
		{
			get { return this.vyrazyPodseznamu; }
		}
		public System.Collections.ArrayList SqlVyrazyPodseznamu
		{
			get { return this.sqlVyrazyPodseznamu; }
		}
		public System.Collections.ArrayList IsDefaults
		{
			get { return this.isDefaults; }
		}
		public System.Collections.ArrayList LogicOperators
		{
			get { return this.logicOperators; }
		}
		public System.Collections.ArrayList IsCounts { get { return isCounts; } }
		/// <summary>
		/// Nacte ze souboru seznam vsech kriterii
		/// </summary>
		public bool NaplnSeznam(string uid)
		{
			// data is reused for every key, and each fallback sizes its default list by
			// data.Length, that is by the last list that was split; that is the name list unless a
			// later key was parsed first.
			string[] data;

			// All keys of one filter set sit under this prefix; UID "X" gives, for example,
			// "AvSeznamServerSideFilterSettings\X\Nazev".
			string userConfigPrefix = "AvSeznamServerSideFilterSettings\\" + uid + "\\";
			// All eleven lists are emptied first, so a reload never appends to earlier content and
			// a false return leaves them empty.
			this.nazvy.Clear(); this.celeCSVyrazy.Clear(); this.nazvyPodseznamu.Clear(); this.vyrazyPodseznamu.Clear(); this.sqlVyrazyPodseznamu.Clear();
			this.vyrazy.Clear(); this.logicOperators.Clear(); this.isCounts.Clear(); this.isDefaults.Clear(); this.joinVyrazyPodseznamu.Clear(); this.wherePodseznamu.Clear();
			//nazvy
			string nazvyString = AvClientUserConfigSingl.GetProperty(userConfigPrefix + "Nazev", "houby");
			// "houby" is the default passed to GetProperty, so getting it back means the key holds
			// no value; "|" is what SaveAllToXML writes for zero filters. In those cases, or for
			// an empty string, loading stops with false.
			if (nazvyString != "houby" && nazvyString.Length > 0 && nazvyString != null && nazvyString != "|")
			{
				// Strips the leading and trailing pipe: "|A|B|" becomes "A|B" and splits into two
				// names.
				string substring = nazvyString.Substring(1, nazvyString.Length - 2);//vezme se firstChar z retezce             
				data = substring.Split(new char[] { '|' });
				foreach (string nazev in data)
				{
					this.nazvy.Add(nazev);
					// Looks for a second "|name|" after the first one; this fires for each entry
					// whose name occurs more than once, so two filters named A give two messages,
					// and both are still loaded.
					if (nazvyString.IndexOf("|" + nazev + "|", nazvyString.IndexOf("|" + nazev + "|") + 1) > -1)
					{
						AvMessageBox.Show("Filtr se stejným jménem!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
			else
			{
				return false;
			}
			string celeCSVyrazyString = AvClientUserConfigSingl.GetProperty(userConfigPrefix + "CeleCSVyrazy", "houby");
			if (celeCSVyrazyString != "houby" && celeCSVyrazyString.Length > 0 && celeCSVyrazyString != null && celeCSVyrazyString != "|")
			{
				data = celeCSVyrazyString.Substring(1, celeCSVyrazyString.Length - 2).Split(new char[] { '|' });//vezme se firstChar z retezce            
				foreach (string item in data)
				{
					this.celeCSVyrazy.Add(item);
				}
			}
			else
			{
				// With no stored value, one empty entry per filter keeps this list as long as the
				// names.
				for (int i = 0; i < data.Length; i++)
				{
					this.celeCSVyrazy.Add("");
				}
			}
			string joinDataPodseznamu = AvClientUserConfigSingl.GetProperty(userConfigPrefix + "joinVyrazyPodseznamu", "houby");

			for (int i = 0; i < data.Length; i++)
			{
				this.joinVyrazyPodseznamu.Add("");
			}
			string wherePodseznamu = AvClientUserConfigSingl.GetProperty(userConfigPrefix + "wherePodseznamu", "houby");
			for (int i = 0; i < data.Length; i++)
			{
				this.wherePodseznamu.Add("");
			}
			//isCounts
			string isCountsString = AvClientUserConfigSingl.GetProperty(userConfigPrefix + "IsCount", "houby");
			if (isCountsString != "houby" && isCountsString.Length > 0 && isCountsString != null && isCountsString != "|")
			{
				data = isCountsString.Substring(1, isCountsString.Length - 2).Split(new char[] { '|' });//vezme se firstChar z retezce            
				foreach (string item in data)
				{
					this.isCounts.Add(item);
				}
			}
			else
			{
				// A missing IsCount key gives every filter "True".
				for (int i = 0; i < data.Length; i++)
				{
					this.isCounts.Add("True");
				}
			}
			//logicOperator
			string logicOperatorString = AvClientUserConfigSingl.GetProperty(userConfigPrefix + "LogicOperator", "houby");
			if (logicOperatorString != "houby" && logicOperatorString.Length > 0 && logicOperatorString != null && logicOperatorString != "|")
			{
				data = logicOperatorString.Substring(1, logicOperatorString.Length - 2).Split(new char[] { '|' });//vezme se firstChar z retezce            
				foreach (string item in data)
				{
					this.logicOperators.Add(item);
				}
			}
			else
			{
				for (int i = 0; i < data.Length; i++)
				{
					// The default operator is " and " with surrounding spaces, the same value
					// GetImplicitKompletniWhere falls back to.
					this.logicOperators.Add(" and ");
				}
			}

			string vyrazyString = AvClientUserConfigSingl.GetProperty(userConfigPrefix + "Vyraz", "houby");
			if (vyrazyString != "houby" && vyrazyString.Length > 0 && vyrazyString != null)
			{
				data = vyrazyString.Substring(1, vyrazyString.Length - 2).Split(new char[] { '|' });//vezme se firstChar z retezce            
				foreach (string item in data)
				{
					this.vyrazy.Add(item);
				}
			}
			else
			{
				for (int i = 0; i < data.Length; i++)
				{
					this.vyrazy.Add("");
				}
			}

			//sqlVyrazyPodseznamu
			string sqlVyrazyPodseznamuString = AvClientUserConfigSingl.GetProperty(userConfigPrefix + "SqlVyrazPodseznam", "houby");
			if (sqlVyrazyPodseznamuString != "houby" && sqlVyrazyPodseznamuString != null && sqlVyrazyPodseznamuString.Length > 0 && sqlVyrazyPodseznamuString != "|")
			{
				data = sqlVyrazyPodseznamuString.Substring(1, sqlVyrazyPodseznamuString.Length - 2).Split(new char[] { '|' });//vezme se firstChar z retezce            
				foreach (string item in data)
				{
					this.sqlVyrazyPodseznamu.Add(item);
				}
			}
			else
			{
				for (int i = 0; i < data.Length; i++)
				{
					this.sqlVyrazyPodseznamu.Add("");
				}
			}
			//vyrazyPodseznamu
			string vyrazyPodseznamuString = AvClientUserConfigSingl.GetProperty(userConfigPrefix + "VyrazPodseznam", "houby");
			if (vyrazyPodseznamuString != "houby" && vyrazyPodseznamuString != null && vyrazyPodseznamuString.Length > 0 && vyrazyPodseznamuString != "|")
			{
				data = vyrazyPodseznamuString.Substring(1, vyrazyPodseznamuString.Length - 2).Split(new char[] { '|' });//vezme se firstChar z retezce            
				foreach (string item in data)
				{
					this.vyrazyPodseznamu.Add(item);
				}
			}
			else
			{
				for (int i = 0; i < data.Length; i++)
				{
					this.vyrazyPodseznamu.Add("");
				}
			}
			//nazvyPodseznamu
			string nazvyPodseznamuString = AvClientUserConfigSingl.GetProperty(userConfigPrefix + "NazevPodseznam", "houby");
			if (nazvyPodseznamuString != "houby" && nazvyPodseznamuString != null && nazvyPodseznamuString.Length > 0 && nazvyPodseznamuString != "|")
			{
				data = nazvyPodseznamuString.Substring(1, nazvyPodseznamuString.Length - 2).Split(new char[] { '|' });//vezme se firstChar z retezce            
				foreach (string item in data)
				{
					this.nazvyPodseznamu.Add(item);
				}
			}
			else
			{
				for (int i = 0; i < data.Length; i++)
				{
					this.nazvyPodseznamu.Add("");
				}
			}
			//isDefaults
			string isDefaultsString = AvClientUserConfigSingl.GetProperty(userConfigPrefix + "IsDefault", "houby");
			if (isDefaultsString != "houby" && isDefaultsString.Length > 0 && isDefaultsString != null)
			{
				data = isDefaultsString.Substring(1, isDefaultsString.Length - 2).Split(new char[] { '|' });//vezme se firstChar z retezce            
				foreach (string item in data)
				{
					this.isDefaults.Add(item);
					// The test looks at the whole stored string, not at the current item, so with
					// two or more "|True|" entries the warning appears once per loaded filter; the
					// lookups later use the first default.
					if (isDefaultsString.IndexOf("|True|", isDefaultsString.IndexOf("|True|") + 1) > -1)
					{
						AvMessageBox.Show("Více implicitních filtrů!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
			else
			{
				for (int i = 0; i < data.Length; i++)
				{
					// With no stored value, no filter is the default.
					this.isDefaults.Add("False");
				}
			}

			// true only means the name key held entries; any other key may have fallen back to its
			// defaults.
			return true;
		}

		private string getSqlPodseznamVyraz(AvSeznamSCudlyWhere[] seznamy)
		{
			String vypocetVyraz = "";
			if (seznamy == null || seznamy.Length < 1) return vypocetVyraz;
			foreach (AvSeznamSCudlyWhere s in seznamy)
			{
				vypocetVyraz += s.GetSqlSyntax() + "/**/";
			}
			vypocetVyraz = vypocetVyraz.Substring(0, vypocetVyraz.Length - 4);
			return vypocetVyraz;
		}
		/// <summary>
		/// Same joining as getSqlPodseznamVyraz, over the Syntax property instead of
		/// GetSqlSyntax().
		/// </summary>
		private string getPodseznamVyraz(AvSeznamSCudlyWhere[] seznamy)
		{
			String vypocetVyraz = "";
			if (seznamy == null || seznamy.Length < 1) return vypocetVyraz;
			foreach (AvSeznamSCudlyWhere s in seznamy)
			{
				vypocetVyraz += s.Syntax + "/**/";
			}
			vypocetVyraz = vypocetVyraz.Substring(0, vypocetVyraz.Length - 4);
			return vypocetVyraz;
		}
		/// <summary>
		/// Same joining over each sub-list's UID, in the same order as getSqlPodseznamVyraz;
		/// PridejParametryPodSeznamu pairs the two strings by position.
		/// </summary>
		private string getPodseznamNazev(AvSeznamSCudlyWhere[] seznamy)
		{
			String vypocetVyraz = "";
			if (seznamy == null || seznamy.Length < 1) return vypocetVyraz;
			string uid = "";
			foreach (AvSeznamSCudlyWhere s in seznamy)
			{
				uid = s.UID;
				vypocetVyraz += uid + "/**/";
			}
			vypocetVyraz = vypocetVyraz.Substring(0, vypocetVyraz.Length - 4);
			return vypocetVyraz;
		}

		/// <summary>
		/// Adds or replaces the filter called nazev, builds the three sub-list strings from
		/// seznamy, and saves all filters for uid at once. Every existing entry with this name is
		/// overwritten, since the loop does not stop at the first match; a null vyraz is stored as
		/// "". Returns true in all cases.
		/// </summary>
		public bool UlozFilter(string nazev, string vyraz, string celyCSVyraz, string isDefault, string uid, string logicOperator, string isCount, CYVETO.WinControls.CiselnikyWhere.AvSeznamSCudlyWhere[] seznamy)
		{
			if (vyraz == null)
			{
				vyraz = "";
			}
			string sqlVyrazPodseznamu = getSqlPodseznamVyraz(seznamy);
			string vyrazPodseznamu = getPodseznamVyraz(seznamy);
			string nazevPodseznamu = getPodseznamNazev(seznamy);
			bool pridano = false;
			for (int i = 0; i < this.nazvy.Count; i++)
			{
				if (this.nazvy[i].ToString() == nazev)
				{
					this.nazvy[i] = nazev;
					this.vyrazy[i] = vyraz;
					this.celeCSVyrazy[i] = celyCSVyraz;
					this.joinVyrazyPodseznamu[i] = "";
					this.wherePodseznamu[i] = "";
					this.sqlVyrazyPodseznamu[i] = sqlVyrazPodseznamu;
					this.vyrazyPodseznamu[i] = vyrazPodseznamu;
					this.nazvyPodseznamu[i] = nazevPodseznamu;
					this.isDefaults[i] = isDefault;
					this.logicOperators[i] = logicOperator;
					this.isCounts[i] = isCount;
					pridano = true;
				}
			}
			if (!pridano)
			{
				this.nazvy.Add(nazev);
				this.vyrazy.Add(vyraz);
				this.celeCSVyrazy.Add(celyCSVyraz);
				this.joinVyrazyPodseznamu.Add("");
				this.wherePodseznamu.Add("");
				this.sqlVyrazyPodseznamu.Add(sqlVyrazPodseznamu);
				this.vyrazyPodseznamu.Add(vyrazPodseznamu);
				this.nazvyPodseznamu.Add(nazevPodseznamu);
				this.isDefaults.Add(isDefault);
				this.logicOperators.Add(logicOperator);
				this.isCounts.Add(isCount);
			}
			this.SaveAllToXML(uid);//ulozeni vsech nazvu a vyrazu do seznamu v config filu
			return true;
		}
		/// <summary>
		/// Throwing overload: an unknown name raises an exception instead of returning -1.
		/// </summary>
		public int FindIndex(string name)
		{
			return this.FindIndex(name, true);
		}
		/// <summary>
		/// Returns the first position whose name equals name exactly, with case counting; with
		/// vyhoditChybuKdyzNic false, a miss returns -1.
		/// </summary>
		public int FindIndex(string name, bool vyhoditChybuKdyzNic)
		{
			int index = -1;
			for (int i = 0; i < this.Nazvy.Count; i++)
			{
				if (this.Nazvy[i].ToString() == name)
				{
					index = i;
					break;
				}
			}
			if (vyhoditChybuKdyzNic && index == -1)
			{
				throw new Exception("Nazev " + name + " v seznamu filtru nenalezen.");
			}
			return index;
		}
		/// <summary>
		/// smaze filtr
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool SmazFilter(string name, string uid)
		{
			// FindIndex throws for an unknown name, so nothing is removed then. Otherwise the same
			// index is removed from all eleven lists, moving later filters down by one, and the
			// result is saved at once.
			int index = this.FindIndex(name);
			this.Nazvy.RemoveAt(index);
			this.Vyrazy.RemoveAt(index);
			this.celeCSVyrazy.RemoveAt(index); ;
			this.joinVyrazyPodseznamu.RemoveAt(index);
			this.wherePodseznamu.RemoveAt(index);
			this.SqlVyrazyPodseznamu.RemoveAt(index); ;
			this.VyrazyPodseznamu.RemoveAt(index);
			this.NazvyPodseznamu.RemoveAt(index);

			this.IsDefaults.RemoveAt(index);
			this.LogicOperators.RemoveAt(index);
			this.IsCounts.RemoveAt(index);


			this.SaveAllToXML(uid);//ulozeni vsech nazvu a vyrazu do seznamu v config filu
			return true;
		}

		/// <summary>
		/// Same add-or-replace as UlozFilter, but takes the three sub-list strings ready-made and
		/// does not save; a caller that wants the change kept must call SaveAllToXML afterwards.
		/// </summary>
		public void PridejKriterium(string nazev, string vyraz, string celyCSVyraz, string sqlVyrazPodseznamu, string vyrazPodseznamu, string nazevPodseznamu, string isDefault, string logicOperator, string isCount)
		{
			if (vyraz == null)
			{
				vyraz = "";
			}
			bool pridano = false;
			for (int i = 0; i < this.nazvy.Count; i++)
			{
				if ((string)this.nazvy[i] == nazev)
				{
					this.nazvy[i] = nazev;
					this.vyrazy[i] = vyraz;
					this.celeCSVyrazy[i] = celyCSVyraz;
					this.joinVyrazyPodseznamu[i] = "";
					this.wherePodseznamu[i] = "";
					this.sqlVyrazyPodseznamu[i] = sqlVyrazPodseznamu;
					this.vyrazyPodseznamu[i] = vyrazPodseznamu;
					this.nazvyPodseznamu[i] = nazevPodseznamu;
					this.isDefaults[i] = isDefault;
					this.logicOperators[i] = logicOperator;
					this.isCounts[i] = isCount;
					pridano = true;
				}
			}
			if (!pridano)
			{
				this.nazvy.Add(nazev);
				this.vyrazy.Add(vyraz);
				this.celeCSVyrazy.Add(celyCSVyraz);
				this.joinVyrazyPodseznamu.Add("");
				this.wherePodseznamu.Add("");
				this.sqlVyrazyPodseznamu.Add(sqlVyrazPodseznamu);
				this.vyrazyPodseznamu.Add(vyrazPodseznamu);
				this.nazvyPodseznamu.Add(nazevPodseznamu);
				this.isDefaults.Add(isDefault);
				this.logicOperators.Add(logicOperator);
				this.isCounts.Add(isCount);
			}
		}

		/// <summary>
		/// vsechny kriteria se ulozi do UserConfig.xml
		/// </summary>
		public void SaveAllToXML(string uid)
		{
			// Builds each list as "|a|b|" by putting a pipe before every entry and one at the end;
			// with no filters each string is just "|", which NaplnSeznam reads as empty. An entry
			// that itself contains '|' would come back as several entries.
			string userConfigPrefix = "AvSeznamServerSideFilterSettings\\" + uid + "\\";
			string nazvyString = "";
			string vyrazyString = "";
			string celeCSVyrazyString = "";
			string joinVyrazyPodseznamuString = "";
			string wherePodseznamuString = "";
			string sqlVyrazyPodseznamuString = "";
			string vyrazyPodseznamuString = "";
			string nazvyPodseznamuString = "";
			string isDefaultsString = "";
			string logicOperatorsString = "";
			string isCountsString = "";


			for (int i = 0; i < this.nazvy.Count; i++)
			{
				nazvyString += "|" + this.nazvy[i];
				vyrazyString += "|" + this.vyrazy[i];
				celeCSVyrazyString += "|" + this.celeCSVyrazy[i];
				joinVyrazyPodseznamuString += "|" + this.joinVyrazyPodseznamu[i];
				wherePodseznamuString += "|" + this.wherePodseznamu[i];
				sqlVyrazyPodseznamuString += "|" + this.sqlVyrazyPodseznamu[i];
				vyrazyPodseznamuString += "|" + this.vyrazyPodseznamu[i];
				nazvyPodseznamuString += "|" + this.nazvyPodseznamu[i];
				isDefaultsString += "|" + this.isDefaults[i];
				logicOperatorsString += "|" + this.logicOperators[i];
				isCountsString += "|" + this.isCounts[i];
			}
			nazvyString += "|";
			vyrazyString += "|";
			celeCSVyrazyString += "|";
			joinVyrazyPodseznamuString += "|";
			wherePodseznamuString += "|";
			sqlVyrazyPodseznamuString += "|";
			vyrazyPodseznamuString += "|";
			nazvyPodseznamuString += "|";
			isDefaultsString += "|";
			logicOperatorsString += "|";
			isCountsString += "|";

			// Nine keys are collected and written together in one SetProperty call.
			PoleProSetProperty poleProSetProp = new PoleProSetProperty();
			poleProSetProp.PridejDoPoleProSetProperty(userConfigPrefix + "Nazev", nazvyString);
			poleProSetProp.PridejDoPoleProSetProperty(userConfigPrefix + "Vyraz", vyrazyString);
			poleProSetProp.PridejDoPoleProSetProperty(userConfigPrefix + "CeleCSVyrazy", celeCSVyrazyString);
			poleProSetProp.PridejDoPoleProSetProperty(userConfigPrefix + "SqlVyrazPodseznam", sqlVyrazyPodseznamuString);
			poleProSetProp.PridejDoPoleProSetProperty(userConfigPrefix + "VyrazPodseznam", vyrazyPodseznamuString);
			poleProSetProp.PridejDoPoleProSetProperty(userConfigPrefix + "NazevPodseznam", nazvyPodseznamuString);
			poleProSetProp.PridejDoPoleProSetProperty(userConfigPrefix + "IsDefault", isDefaultsString);
			poleProSetProp.PridejDoPoleProSetProperty(userConfigPrefix + "LogicOperator", logicOperatorsString);
			poleProSetProp.PridejDoPoleProSetProperty(userConfigPrefix + "IsCount", isCountsString);

			Object[] vm = poleProSetProp.VratPoleProSetProperty();
			poleProSetProp = null;
			// VratPoleProSetProperty returns an object array whose first two elements are string
			// arrays; both go, with true, into a single SetProperty call.
			AvClientUserConfigSingl.SetProperty((String[])((Object[])vm)[0], (String[])((Object[])vm)[1], true);
		}

		/// <summary>
		/// Reads the default filter's sub-list SQL and UIDs and gives them to the data source as a
		/// Hashtable of extra parameters. If either string is empty, or no filter is the default,
		/// the data source is left untouched. Each helper call loads the configuration again
		/// through a new instance.
		/// </summary>
		public static void PridejParametryPodSeznamu(CYVETO.CYVETOFramework.IDataSource pra, string uid)
		{
			string sqlVyrazyPodseznamu = GetImplicitSqlVyrazyPodseznamu(uid);
			if (sqlVyrazyPodseznamu == null || sqlVyrazyPodseznamu.Length < 1)
			{
				return;
			}
			string nazevPodseznamu = getImplicitNazevPodseznamu(uid);
			if (nazevPodseznamu == null || nazevPodseznamu.Length < 1)
			{
				return;
			}
			sqlVyrazyPodseznamu = sqlVyrazyPodseznamu.Replace("/**/", "|").Replace("'", "''").Replace("''''", "''");
			nazevPodseznamu = nazevPodseznamu.Replace("/**/", "|");
			string[] sqlSyntaxy = sqlVyrazyPodseznamu.Split(new char[] { '|' });
			string[] nazvy = nazevPodseznamu.Split(new char[] { '|' });
			// SQL strings and UIDs are paired by position, so different counts are an error.
			if (sqlSyntaxy.Length != nazvy.Length)
			{
				throw new Exception("Chyba nacteni implicitnich podseznamu delka sqlVyrazyPodseznamu a nazvyPodseznamu musi byt shodna!");
			}
			string podseznamKey = "";
			Hashtable assPodseznamu = new Hashtable();
			for (int i = 0; i < sqlSyntaxy.Length; i++)
			{
				// UID "U" gives the key "dsp_U_select$where"; a repeated UID keeps only its last
				// SQL string.
				podseznamKey = "dsp_" + nazvy[i] + "_select$where";
				if (assPodseznamu.ContainsKey(podseznamKey))
				{
					assPodseznamu.Remove(podseznamKey);
				}
				assPodseznamu.Add(podseznamKey, sqlSyntaxy[i]);
			}
			pra.AdditionalParms = assPodseznamu;
		}
		/// <summary>
		/// Returns the sub-list UIDs of the first filter whose IsDefault reads "true" in any case,
		/// or "" when none does.
		/// </summary>
		private static string getImplicitNazevPodseznamu(string uid)
		{
			cSeznamKriterii seznamKriterii = new cSeznamKriterii(uid);
			for (int i = 0; i < seznamKriterii.isDefaults.Count; i++)
			{
				if (seznamKriterii.isDefaults[i].ToString().ToLower() == "true")
				{
					return seznamKriterii.nazvyPodseznamu[i].ToString();
				}
			}
			return "";
		}
		/// <summary>
		/// Same search as getImplicitNazevPodseznamu, returning that filter's joined sub-list SQL
		/// instead.
		/// </summary>
		public static string GetImplicitSqlVyrazyPodseznamu(string uid)
		{
			cSeznamKriterii seznamKriterii = new cSeznamKriterii(uid);
			for (int i = 0; i < seznamKriterii.isDefaults.Count; i++)
			{
				if (seznamKriterii.isDefaults[i].ToString().ToLower() == "true")
				{
					return seznamKriterii.sqlVyrazyPodseznamu[i].ToString();
				}
			}
			return "";
		}
		/// <summary>
		/// naplni vsechna data pro naplneni datagridu implicitniho filtru
		/// </summary>
		/// <param name="implWhere"></param>
		/// <param name="implName"></param>
		/// <param name="implCSSyntax"></param>
		/// <param name="implNazvyPodseznamu"></param>
		/// <param name="implVyrazyPodseznamu"></param>
		/// <param name="implLogicOperator"></param>
		/// <returns></returns>
		public static bool GetImplicitKompletniWhere(string uid, ref string implWhere, ref string implName, ref bool implIsCount, ref string implCSSyntax, ref string[] implNazvyPodseznamu,
			ref string[] implVyrazyPodseznamu, ref string implLogicOperator)
		{
			// Fills the ref arguments from the first default filter and returns true, or fills
			// fallback values and returns false.
			bool findImplicit = false;
			cSeznamKriterii seznamKriterii = new cSeznamKriterii(uid);
			for (int i = 0; i < seznamKriterii.isDefaults.Count; i++)
			{
				if (seznamKriterii.isDefaults[i].ToString().ToLower() == "true")
				{
					string vypocet = seznamKriterii.vyrazy[i].ToString();
					// A stored expression that starts with "EXPWHERE" and is longer than that
					// prefix is saved expert-editor state: it is loaded into a new EP_Solution and
					// turned into a WHERE clause. Any other value is used as the WHERE clause as
					// it stands.
					if (vypocet.Length > "EXPWHERE".Length && vypocet.ToString().Substring(0, "EXPWHERE".Length) == "EXPWHERE")
					{
						EP_Solution ep = new EP_Solution();
						ep.LoadFromString(vypocet);
						implWhere = ep.VratWhere(false);
					}
					else
					{
						implWhere = vypocet;
					}
					implName = seznamKriterii.nazvy[i].ToString();
					implIsCount = seznamKriterii.isCounts[i].ToString().ToLower() == "true" ? true : false;
					implCSSyntax = seznamKriterii.CeleCSVyrazy[i].ToString();
					// The joined sub-list strings are split back into arrays; an empty stored
					// value yields a one-element array holding "".
					implNazvyPodseznamu = seznamKriterii.nazvyPodseznamu[i].ToString().Replace("/**/", "|").Split(new char[] { '|' });
					implVyrazyPodseznamu = seznamKriterii.vyrazyPodseznamu[i].ToString().Replace("/**/", "|").Split(new char[] { '|' });
					implLogicOperator = seznamKriterii.logicOperators[i].ToString();
					findImplicit = true;
					break;
				}
			}
			if (!findImplicit)
			{
				// With no default filter, " 1 = 1 " matches every row, counting is on, the
				// operator is " and ", and the text and array results are null.
				implWhere = " 1 = 1 ";
				implName = "";
				implIsCount = true;
				implCSSyntax = null;
				implNazvyPodseznamu = null;
				implVyrazyPodseznamu = null;
				implLogicOperator = " and ";
			}
			return findImplicit;
		}
	}
}
