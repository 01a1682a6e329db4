/*
 * Shows a list loaded by a stored procedure or by a supplied DataProSeznam, optionally restricted
 * to a parent record, inside an OK/cancel form that can serve as a detail tab. The constructors
 * store the procedure, the column mapping and the parent-link settings through Init. Nacti creates
 * the load object on its first call and applies the parent key, either as a named procedure
 * parameter or as the grid's load key. It requeries the first time and only refreshes afterwards.
 * The grid layout is read from and saved to XML under a key built from the application identifier
 * and guidForXML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Okno (nebo zalozka detailu) se seznamem nactenym procedurou: pri Nacti(uid, dr) se seznam
	/// omezi na nadrizeny zaznam (sloupec UID_fieldName predany jako parametr addParamsName, jinak
	/// jako klic nacitani).
	/// </summary>
	public partial class frmGridSeznam : frmOkZrus, IDetailForm, IOptionToXML
	{
		#region Promenne
		/// <summary>
		/// Load object; when it is null, Nacti creates it from sProcedureName on the first call and
		/// reuses it on later calls.
		/// </summary>
		private DataProSeznam seznam;
		/// <summary>
		/// Column of the parent row whose value restricts the list. A non-null paramName sends that
		/// value as a procedure parameter; a null paramName sets it as the grid's load key instead.
		/// </summary>
		private string UID_fieldName;
		private string paramName;
		private string sProcedureName;
		private string[] sDataSetNames;
		private string[] sGridNames;
		/// <summary>
		/// Rows of (name, value); Nacti skips any row whose name is null.
		/// </summary>
		private string[,] additionalParams;
		private string[] longDateTimeColumns;
		#endregion

		#region Vlastnosti
		/// <summary>
		/// Dalsi parametry procedury (nazev, hodnota) pridane pri nacteni k nadrizenemu zaznamu.
		/// </summary>
		public string[,] AdditionalParams
		{
			get { return additionalParams; }
			set { additionalParams = value; }
		}

		/// <summary>
		/// Seznam v okne.
		/// </summary>
		public AvSeznamSCudly Grid
		{
			get { return grid; }
		}

		/// <summary>
		/// Sloupce s datem a casem (uplatni je SetLongDateTimeColumns).
		/// </summary>
		public string[] LongDateTimeColumns
		{
			get { return longDateTimeColumns; }
			set { longDateTimeColumns = value; }
		}
		#endregion

		#region Konstruktory
		public frmGridSeznam() : base()
		{
			InitializeComponent();
		}

		public frmGridSeznam(string ProcedureName, string[] DataSetNames, string[] GridNames)
			: this(ProcedureName, DataSetNames, GridNames, false, null, null, null)
		{
		}

		public frmGridSeznam(string ProcedureName, string[] DataSetNames, string[] GridNames, bool GroupingEnabled)
			: this(ProcedureName, DataSetNames, GridNames, GroupingEnabled, null, null, null)
		{
		}

		public frmGridSeznam(string ProcedureName, string[] DataSetNames, string[] GridNames, bool GroupingEnabled, string UID_fieldName, string addParamsName)
			: this(ProcedureName, DataSetNames, GridNames, GroupingEnabled, UID_fieldName, addParamsName, null)
		{
		}

		/// <summary>
		/// When guidForXML is null the procedure name is used, so saved layouts are keyed per
		/// procedure.
		/// </summary>
		public frmGridSeznam(string ProcedureName, string[] DataSetNames, string[] GridNames, bool GroupingEnabled, string UID_fieldName, string addParamsName, string guidForXML)
		{
			InitializeComponent();
			Init(ProcedureName, DataSetNames, GridNames, GroupingEnabled, UID_fieldName, addParamsName, guidForXML == null ? ProcedureName : guidForXML);
		}

		/// <summary>
		/// Seznam nacita zadany objekt; sloupce jsou z mapovani (nazev v datasetu -> popisek).
		/// </summary>
		public frmGridSeznam(string ProcedureName, DataProSeznam seznam, Dictionary<string, string> columnMap, bool GroupingEnabled, string UID_fieldName, string addParamsName)
			: this(ProcedureName, seznam, new List<string>(columnMap.Keys).ToArray(), new List<string>(columnMap.Values).ToArray(), GroupingEnabled, UID_fieldName, addParamsName)
		{
		}

		/// <summary>
		/// Seznam nacita zadany objekt.
		/// </summary>
		public frmGridSeznam(string ProcedureName, DataProSeznam seznam, string[] DataSetNames, string[] GridNames, bool GroupingEnabled, string UID_fieldName, string addParamsName)
		{
			InitializeComponent();
			this.seznam = seznam;
			Init(ProcedureName, DataSetNames, GridNames, GroupingEnabled, UID_fieldName, addParamsName, ProcedureName);
		}

		/// <summary>
		/// Seznam podle seznamu agendy: jeji procedura a mapovani sloupcu pro detail.
		/// </summary>
		public frmGridSeznam(AgendaGridBase agendaGrid, bool GroupingEnabled, string UID_fieldName, string addParamsName)
			: this(agendaGrid.ProceduraProNacteni, null, agendaGrid.GetColumnMappingForDetail() ?? new Dictionary<string, string>(), GroupingEnabled, UID_fieldName, addParamsName)
		{
		}
		#endregion

		#region Metody
		protected void Init(string ProcedureName, string[] DataSetNames, string[] GridNames, bool GroupingEnabled, string UID_fieldName, string addParamsName, string guidForXML)
		{
			this.sProcedureName = ProcedureName;
			this.sDataSetNames = DataSetNames;
			this.sGridNames = GridNames;

			grid.ColumnMapping(this.sDataSetNames, this.sGridNames);
			grid.GroupingEnabled = GroupingEnabled;
			grid.FilterTabPageVisible = false;
			this.UID_fieldName = UID_fieldName;
			this.paramName = addParamsName;

			// The application identifier prefix makes the layout key differ between applications,
			// even when they use the same procedure.
			grid.GuidForXML = CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier + guidForXML;
		}

		/// <summary>
		/// Uplatni LongDateTimeColumns na seznam.
		/// </summary>
		public void SetLongDateTimeColumns()
		{
			grid.LongDateTimeColumns = longDateTimeColumns;
		}

		protected virtual void of_postRequery()
		{
		}

		protected virtual void of_postReadDataset()
		{
		}

		/// <summary>
		/// Nacte seznam k nadrizenemu zaznamu uid/dr.
		/// </summary>
		public void Nacti(string uid, DataRow dr)
		{
			// The wait window is closed in finally, so it disappears even when loading fails.
			string cekaciOkno = CekaciOkno.NahodOkno("Načítají se data...");
			try
			{
				if (seznam == null)
				{
					seznam = new DataProSeznam(this.sProcedureName, Session.Current.ID);
				}

				if ((UID_fieldName != null) && !UID_fieldName.Equals(""))
				{
					if (paramName != null)
					{
						Hashtable ht = new Hashtable();
						if (additionalParams != null)
						{
							for (int i = 0; i < additionalParams.GetLength(0); i++)
							{
								if (additionalParams[i, 0] != null)
								{
									// Hashtable.Add throws on a duplicate name, for example when
									// additionalParams already contains paramName; that exception
									// ends the load and is reported by the catch below.
									ht.Add(additionalParams[i, 0], additionalParams[i, 1]);
								}
							}
						}
						// Example: for additionalParams {{"a","1"},{null,"x"}} and paramName "p",
						// the table becomes {a=1, p=dr[UID_fieldName] as text}.
						ht.Add(paramName, dr[UID_fieldName].ToString());
						seznam.AdditionalParms = ht;
					}
					else
					{
						grid.LoadKeyValue = dr[UID_fieldName].ToString();
					}
				}
				else if ((uid != null) && !uid.Equals(""))
				{
					grid.LoadKeyValue = uid;
				}

				// The first load attaches the load object, runs the query and restores the saved
				// layout before of_postRequery runs. Later calls only refresh the data with the
				// current parameters.
				if (grid.ObjektProLoad == null)
				{
					grid.ObjektProLoad = seznam;
					grid.Requery();
					grid.ReadOptionFromXML();
					this.of_postRequery();
				}
				else
				{
					grid.RefreshDataset();
				}
				// Runs after every load that did not throw, whether it was the first load or a
				// repeated one.
				of_postReadDataset();
			}
			catch (Exception ex)
			{
				// Errors are reported to the user rather than rethrown, so callers get no
				// exception when a load fails.
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
			finally
			{
				CekaciOkno.ShodOkno(cekaciOkno);
			}
		}
		#endregion

		#region IOptionToXML
		public void ReadOptionFromXML()
		{
			try
			{
				if (grid != null)
					grid.ReadOptionFromXML();
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
		}

		public void SaveOptionToXML()
		{
			try
			{
				if (grid != null)
				{
					// The load object is assigned to the grid again before its layout is saved.
					grid.ObjektProLoad = seznam;
					grid.SaveOptionToXML();
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
		}
		#endregion
	}
}
