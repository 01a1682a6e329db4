/*
 * A detail form showing a document's rows in a grid placed in its upper panel. The constructor
 * stores the grid and a document object. Nacti asks the document for the rows of a given uid and
 * data row and hands the table to the grid. On the first call the grid is added to the panel and
 * requeried before data is set with true; later calls only set data with false. Load errors are
 * shown through UserErrors with the current session rather than thrown.
 */
using System;
using System.Windows.Forms;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Interfaces;
using CYVETO.XAMLControls.Interfaces;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.XAMLControls.BasicForms
{
	/// <summary>
	/// Summary description for frmGridSeznamRadkyDokladu.
	/// </summary>
	public class frmGridSeznamRadkyDokladu : CYVETO.WinControls.BasicForms.frmUlozAPridej, CYVETO.WinControls.Interfaces.IDetailForm
	{
		#region M_E_M_B_E_R_S
		protected CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma grid;

		protected CYVETO.XAMLControls.Interfaces.IfrmDoklad frmDoklad;
		
		/// <summary>
		/// Pokud probehla prestavba, tak nastavuje true,
		/// aby se zamezilo druhé prestavbě.
		/// Při načítání to musí být false
		/// </summary>
		protected bool probehlaPrestavba = false;

		#endregion M_E_M_B_E_R_S

		#region CONSTRUCTORS

		public frmGridSeznamRadkyDokladu(ISeznamSCudlySeVsemaVlastnostma _grid, CYVETO.XAMLControls.Interfaces.IfrmDoklad _frmDoklad)
		{
			grid = _grid;
			frmDoklad = _frmDoklad;
		}

		#endregion CONSTRUCTORS

		#region PROTECTED METHODS

		protected virtual void prestavba()
		{
			if (!probehlaPrestavba) 
			{
				// The flag is set before the Add, so a repeated call never adds the grid to
				// HorniPanel twice.
				probehlaPrestavba = true;
				HorniPanel.Controls.Add((Control)grid);
			}
		}
		
		#endregion PROTECTED METHODS
		#region PUBLIC METHODS

		public void Nacti(string uid, System.Data.DataRow dr)
		{
			try
			{
				if (!probehlaPrestavba) 
				{
					prestavba();
					((CYVETO.Prizpusobeni.IDataGridProAgendu)grid).Requery();
					grid.SetDataTable(frmDoklad.NactiRadkyProDetail(uid, dr), true);
				}
				else 
				{
					grid.SetDataTable(frmDoklad.NactiRadkyProDetail(uid, dr), false);
				}	
			}
			catch (System.Exception ex)
			{
				CYVETO.Prizpusobeni.CYVETOAplication.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);				
			}
			
		}

		#endregion PUBLIC METHODS
	}
}
