using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Formular s historii zaznamu pro zalozku detailu: Nacti(uid, dr) nacte historii zaznamu uid
	/// objektem SQLObjectName (napr. cHistoryShow) pro tabulku ObjectTable.
	/// </summary>
	public partial class frmHistorieDoDetailu : frmOkZrus, IDetailForm
	{
		#region Promenne
		private string sqlObjectName = "";
		private string objectTable;
		private DataProHistorii data;
		#endregion

		public frmHistorieDoDetailu()
		{
			InitializeComponent();
		}

		#region Vlastnosti
		/// <summary>
		/// SQL objekt, kterym se historie nacita.
		/// </summary>
		public string SQLObjectName
		{
			get { return sqlObjectName; }
			set { sqlObjectName = value; }
		}

		/// <summary>
		/// Tabulka, jejiz historie se zobrazuje (parametr tableName).
		/// </summary>
		public string ObjectTable
		{
			get { return objectTable; }
			set { objectTable = value; }
		}

		/// <summary>
		/// Seznam s historii (sloupce si nastavuje volajici).
		/// </summary>
		public ISeznamSCudlySeVsemaVlastnostma GridHistorie
		{
			get { return gridHistorie; }
		}
		#endregion

		/// <summary>
		/// Nacte historii zaznamu uid.
		/// </summary>
		public void Nacti(string uid, DataRow dr)
		{
			string cekaciOkno = CekaciOkno.NahodOkno("Načítá se historie...");
			try
			{
				if (data == null)
				{
					data = new DataProHistorii(sqlObjectName, Session.Current.ID);
					if (objectTable != null && objectTable != "")
						data.PridejAdditionalParms("tableName", objectTable);
				}
				data.IDProHistorii = uid;
				if (gridHistorie.ObjektProLoad == null)
				{
					gridHistorie.ObjektProLoad = data;
					gridHistorie.Requery();
				}
				else
				{
					gridHistorie.RefreshDataset();
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
			finally
			{
				CekaciOkno.ShodOkno(cekaciOkno);
			}
		}
	}
}
