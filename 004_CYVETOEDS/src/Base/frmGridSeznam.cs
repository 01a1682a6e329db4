/*
 * A dialog hosting a list grid that InitializeComponent obtains from a factory and puts into the
 * upper panel. Init records the procedure name and column mapping and sets the grid's settings
 * key. Nacti loads data through a lazily created IsDataProSeznam: the first load attaches it and
 * queries, and later loads refresh. The two-argument overload first limits rows by a value from a
 * parent row. Errors go to CYVETOErrors.UserErrors, and the waiting window is closed in finally.
 */
using System;

using CYVETO.WinControls.Interfaces;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Summary description for frmGridSeznam.
	///  GuidForXML
	/// </summary>
	public class frmGridSeznam : CYVETO.WinControls.BasicForms.frmOkZrus, CYVETO.WinControls.Interfaces.IDetailForm, CYVETO.CYVETOFramework.IOptionToXML
	{

		#region Fields

		/// <summary>
		/// Created on the first Nacti call and reused afterwards, so its AdditionalParms persist
		/// between loads.
		/// </summary>
		private IsDataProSeznam seznam;
		public CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostmaWin grid;
		/// <summary>
		/// Column of the row passed to Nacti(uid, dr) whose value limits the loaded records. When
		/// null or empty, the uid argument is used instead.
		/// </summary>
		private string UID_fieldName;
		private string paramName;
		private string sProcedureName;
		private string[] sDataSetNames;
		private string[] sGridNames;
		/// <summary>
		/// One name/value pair per row: column 0 holds the name and column 1 the value. Rows with a
		/// null name are skipped.
		/// </summary>
		private string[,] additionalParams;
		private MenuItemType itemType;

		#endregion

		#region Property

		public string[,] AdditionalParams
		{
			get
			{
				return additionalParams;
			}
			set
			{
				additionalParams = value;
			}
		}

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

		#endregion

		#region Constructor

		/// <summary>
		/// Does not call Init, so the procedure name and column mapping stay unset until a derived
		/// form calls Init before Nacti.
		/// </summary>
		public frmGridSeznam() : base()
		{
			InitializeComponent();
		}

		public frmGridSeznam(string ProcedureName, string[] DataSetNames, string[] GridNames) : this(ProcedureName, DataSetNames, GridNames, false, null, null, null)
		{
		}

		public frmGridSeznam(string ProcedureName, string[] DataSetNames, string[] GridNames, bool GroupingEnabled) : this(ProcedureName, DataSetNames, GridNames, GroupingEnabled, null, null, null)
		{
		}

		public frmGridSeznam(string ProcedureName, string[] DataSetNames, string[] GridNames, bool GroupingEnabled, string UID_fieldName, string addParamsName) : this(ProcedureName, DataSetNames, GridNames, GroupingEnabled, UID_fieldName, addParamsName, null)
		{
		}

		public frmGridSeznam(string ProcedureName, string[] DataSetNames, string[] GridNames, bool GroupingEnabled, string UID_fieldName, string addParamsName, string guidForXML)
		{
			// InitializeComponent must run first because it creates the grid that Init configures.
			InitializeComponent();
			Init(ProcedureName, DataSetNames, GridNames, GroupingEnabled, UID_fieldName, addParamsName);
		}

		#endregion

		#region Méthodes

		protected void Init(string ProcedureName, string[] DataSetNames, string[] GridNames, bool GroupingEnabled, string UID_fieldName, string addParamsName)
		{
			this.Init(ProcedureName, DataSetNames, GridNames, GroupingEnabled, UID_fieldName, addParamsName, ProcedureName);
		}

		/// <summary>
		/// Метод инициализации
		/// </summary>
		/// <param name="ProcedureName"></param>
		/// <param name="DataSetNames"></param>
		/// <param name="GridNames"></param>
		/// <param name="GroupingEnabled"></param>
		/// <param name="UID_fieldName"></param>
		/// <param name="addParamsName"></param>
		/// <param name="guidForXML">Identifikátor pro ukládání nastavení</param>
		protected void Init(string ProcedureName, string[] DataSetNames, string[] GridNames, bool GroupingEnabled, string UID_fieldName, string addParamsName, string guidForXML)
		{
			this.sProcedureName = ProcedureName;
			this.sDataSetNames = DataSetNames;
			this.sGridNames = GridNames;

			grid.ColumnMapping(this.sDataSetNames, this.sGridNames); //napojení nasich zobrazovanych na grid
			grid.GroupingEnabled = GroupingEnabled;
			grid.FilterTabPageVisible = false;
			//Загружаются только записи, удовлетворяющие полю с именем UID_fieldName для записи с ключом uid
			this.UID_fieldName = UID_fieldName;
			this.paramName = addParamsName;

			// Prefixed with the application identifier, so the same key gives separate stored
			// settings per application.
			grid.GuidForXML = CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier + guidForXML;
		}

		protected virtual void of_postRequery()
		{ }

		protected virtual void of_postReadDataset()
		{ }

		public void Nacti()
		{
			string cekaciOkno = WinControls.Custom.CekaciOkno.NahodOkno("Načítají se data...");
			try
			{
				if (seznam == null)
				{
					seznam = new IsDataProSeznam(this.sProcedureName, CYVETOFramework.Session.Current.ID);
				}
				// Removes parameters left by an earlier Nacti(uid, dr) call, so this overload
				// loads without the parent restriction.
				if (seznam.AdditionalParms != null)
				{
					seznam.AdditionalParms.Clear();
				}
				// The first load attaches the source, queries and calls of_postRequery. Later
				// loads only refresh, and of_postReadDataset follows in both cases.
				if (grid.ObjektProLoad == null)
				{
					grid.ObjektProLoad = seznam;
					grid.Requery();
					this.of_postRequery();
				}
				else
				{
					grid.RefreshDataset();
				}
				of_postReadDataset();
			}
			catch (Exception ex)
			{
				CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
			}
			finally
			{
				WinControls.Custom.CekaciOkno.ShodOkno(cekaciOkno);
			}
		}

		public void Nacti(string uid, System.Data.DataRow dr)
		{
			string cekaciOkno = WinControls.Custom.CekaciOkno.NahodOkno("Načítají se data...");
			try
			{
				if (seznam == null)
				{
					seznam = new IsDataProSeznam(this.sProcedureName, CYVETOFramework.Session.Current.ID);
				}

				// With UID_fieldName and paramName set, the parent row's value is sent as a named
				// parameter. With UID_fieldName only, it becomes the grid's load key. Without
				// UID_fieldName, a non-empty uid becomes the load key, and an empty one leaves the
				// previous key in place.
				if ((UID_fieldName != null) && !UID_fieldName.Equals(""))
				{//pokud máme naplněný název položky s id nadřízeného stromu
					if (paramName != null)
					{//změněno ze (paramName != "") protože při novém Init  se někdy posílá null
						System.Collections.Hashtable ht = new System.Collections.Hashtable();
						if (additionalParams != null)
						{
							// Length of an n×2 array is 2n, so a 3×2 array gives i from 0 to 2.
							// Hashtable.Add throws on a duplicate name, including paramName
							// matching an extra name, and the catch reports it.
							for (int i = 0; i <= (additionalParams.Length / 2) - 1; i++)
							{
								if (additionalParams[i, 0] != null)
								{
									ht.Add(additionalParams[i, 0], additionalParams[i, 1]);
								}
							}
						}
						ht.Add(paramName, dr[UID_fieldName].ToString());
						seznam.AdditionalParms = ht;
					}
					else
					{
						grid.LoadKeyValue = (dr[UID_fieldName]).ToString();
					}
				}
				else
				{
					if ((uid != null) && !uid.Equals(""))
					{//pokud máme naplněný identifikátor záznamu
						grid.LoadKeyValue = uid;
					}
				}

				if (grid.ObjektProLoad == null)
				{
					grid.ObjektProLoad = seznam;

					grid.Requery();
					// Saved grid settings are restored only on the first load, after the query.
					grid.ReadOptionFromXML();

					this.of_postRequery();
				}
				else
				{
					grid.RefreshDataset();
				}
				of_postReadDataset();
			}
			catch (Exception ex)
			{
				CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
			}
			finally
			{
				WinControls.Custom.CekaciOkno.ShodOkno(cekaciOkno);
			}
		}

		#endregion

		#region IOptionToXML Members

		public void ReadOptionFromXML()
		{
			try
			{
				if (grid != null)
				{
					grid.ReadOptionFromXML();
				}
			}
			catch (Exception ex)
			{
				// Writes the exception text with line breaks replaced by "|" to the trace, then
				// reports it through the common handler.
				CYVETO.Sys.AvTrace.WriteToTrace("ETACU:" + ex.ToString().Replace(System.Environment.NewLine, "|") + "-" + ex.Message.Replace(System.Environment.NewLine, "|"), "frmHistorieDoDetailu.cs", CYVETO.Sys.AvTrace.TraceType.ErrorMessageBox, "13da6a04-051d-48f3-a5b4-aa4fd3377d5e");
				CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
			}

		}

		public void SaveOptionToXML()
		{
			try
			{
				if (grid != null)
				{
					// Attaches the current data source before saving; before any Nacti call this
					// is null.
					grid.ObjektProLoad = seznam;

					grid.SaveOptionToXML();
				}
			}
			catch (Exception ex)
			{
				CYVETO.Sys.AvTrace.WriteToTrace("ETACU:" + ex.ToString().Replace(System.Environment.NewLine, "|") + "-" + ex.Message.Replace(System.Environment.NewLine, "|"), "frmHistorieDoDetailu.cs", CYVETO.Sys.AvTrace.TraceType.ErrorMessageBox, "d72e4633-a98e-4943-adcb-fa0c4d05ef5e");
				CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
			}

		}

		#endregion

		#region Release resource

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Код, созданный конструктором Windows Forms

		/// <summary> 
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			grid = (CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostmaWin)CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.VratSeznamSCudly();
			((System.Windows.Forms.Control)this.HorniPanel).SuspendLayout();
			//
			// btnOK
			//
			((System.Windows.Forms.Control)this.btnOK).Location = new System.Drawing.Point(266, 9);
			((System.Windows.Forms.Control)this.btnOK).Name = "btnOK";
			//
			// btnZrus
			//
			((System.Windows.Forms.Control)this.btnZrus).Location = new System.Drawing.Point(346, 9);
			((System.Windows.Forms.Control)this.btnZrus).Name = "btnZrus";
			//
			// DolniPanel
			//
			((System.Windows.Forms.Control)base.DolniPanel).Name = "DolniPanel";
			((System.Windows.Forms.Control)base.DolniPanel).Size = new System.Drawing.Size(688, 40);
			((System.Windows.Forms.Control)base.HorniPanel).Controls.Add((System.Windows.Forms.Control)grid);
			((System.Windows.Forms.Control)base.HorniPanel).Name = "HorniPanel";
			((System.Windows.Forms.Control)base.HorniPanel).Size = new System.Drawing.Size(688, 272);
			//
			// grid
			//
			this.grid.CheckBoxColumns = null;
			this.grid.ColorStyles = null;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.FilterEnabled = true;
			this.grid.FilterExpression = null;
			this.grid.GroupingEnabled = true;
			this.grid.GroupPanelShow = true;
			this.grid.GuidProText = null;
			this.grid.HlavickaIdParamertName = null;
			this.grid.IDIdentifier = "id";
			this.grid.IdParentSQLColumnName = null;
			this.grid.IdSqlColumnMaping = null;
			this.grid.InvisibleColumns = null;
			this.grid.IsMultiSelect = false;
			this.grid.ItemForDoubleClick = null;
			this.grid.LoadKeyValue = null;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.LongDateTimeColumns = null;
			this.grid.Name = "grid";
			this.grid.ObjektProSynchronizaci = null;
			this.grid.PolozkyProGridReport = null;
			this.grid.Size = new System.Drawing.Size(688, 272);
			this.grid.SortEnabled = true;
			this.grid.TabIndex = 0;
			this.grid.UID = null;
			//
			// frmGridSeznam
			//
			this.Name = "frmGridSeznam";
			this.Size = new System.Drawing.Size(688, 312);
			((System.Windows.Forms.Control)base.HorniPanel).ResumeLayout(false);
			this.AutoScroll = true;
			((System.Windows.Forms.ScrollableControl)base.DolniPanel).AutoScroll = true;
			((System.Windows.Forms.ScrollableControl)base.HorniPanel).AutoScroll = true;

		}
		#endregion
	}
}
