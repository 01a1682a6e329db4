/*
 * Form base for action agendas that forwards both constructors to frmIsprofinUPBase without adding
 * behaviour.
 */
using CYVETO.WinControls;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Base

{
	/// <summary>
	/// Summary description for frmIsprofinAkceUPBase.
	/// </summary>
	public class frmIsprofinAkceUPBase : frmIsprofinUPBase
	{
		public frmIsprofinAkceUPBase() : base()
		{}

		public frmIsprofinAkceUPBase(AgendaIsprofinBase Agenda) : base(Agenda)
		{}
    }
}
