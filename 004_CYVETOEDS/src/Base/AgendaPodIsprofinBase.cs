/*
 * Child agenda bound to one parent object, whose list receives idObjektu as an additional
 * "idObjektu" parameter.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;


namespace CYVETO.EDS.Base
{
	public class AgendaPodIsprofinBase : AgendaIsprofinBase
	{

		public string idObjektu = "";

		/// <summary>
		/// InitAgenda runs only after idObjektu is set, because of_SetAdditionalParms reads it; the
		/// agenda id is IDAgendy, "_", idObjektu.
		/// </summary>
		public AgendaPodIsprofinBase(CYVETO.CYVETOFramework.PraAgenda nadagenda , string idObjektu, string IDAgendy, string label) : base(nadagenda, IDAgendy + "_" + idObjektu, "P" + IDAgendy)
		{
			this.idObjektu = idObjektu;
			this.mainAgenda = nadagenda;
			this.NadpisNadAgendou = label;
			this.Label = label;
			InitAgenda();
		}
		public AgendaPodIsprofinBase(CYVETO.CYVETOFramework.IDefiniceAgendy agenda) : base(agenda)
		{
			
		}



      
		public override void of_SetAdditionalParms(ref IsDataProSeznam aSeznam)
		{
			// An empty id adds no parameter.
			if(this.idObjektu != "")
			{
				of_addHastableStringParmForPraSeznam(aSeznam, "idObjektu", this.idObjektu);
			}
		}
	}
}
