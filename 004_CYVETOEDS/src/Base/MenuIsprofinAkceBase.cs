/*
 * A menu type that adds nothing to MenuIsprofinBase; its constructor only forwards the agenda and
 * caption.
 */
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Ciselniky;

namespace CYVETO.EDS.Base
{
	public class MenuIsprofinAkceBase: MenuIsprofinBase
	{
		public MenuIsprofinAkceBase(AgendaIsprofinBase ag, string aCaption) : base (ag, aCaption)
		{
		}
	} //end of class MenuIsprofinAkceBase
}
