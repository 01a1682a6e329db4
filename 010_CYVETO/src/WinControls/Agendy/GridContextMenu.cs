/*
 * Context menu for a grid that belongs to a PraAgenda, and a way to read the agenda list's current
 * data row. CurrentDataRow reaches that row through the agenda's Seznam, cast to two list
 * interfaces in turn.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.CYVETOFramework;


namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Description of GridContextMenu.
	/// </summary>
	public class GridContextMenu : AvContextMenu
	{
        private CYVETO.CYVETOFramework.PraAgenda agenda;
        public GridContextMenu(CYVETO.CYVETOFramework.PraAgenda ag)
		{
			Agenda = ag;
		}
		public CYVETO.CYVETOFramework.PraAgenda Agenda
		{
			get{ return agenda;}
			set{ agenda = value;}
		}
        public DataRow CurrentDataRow()
            
        {
            DataRow rDest = null;
            // If Agenda or Seznam is null, the NullReferenceException is swallowed and null is
            // returned. A Seznam that doesn't implement the interfaces still throws
            // InvalidCastException.
            try
            {
                rDest = ((ISeznamProMenu)(ISeznamSCudlySeVsemaVlastnostma)Agenda.Seznam).CurrentDataRow;
            }
            catch (NullReferenceException) { }
            return rDest;
        }
	}
}
