using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.Sestavy;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Report;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník RSPKodyOdvetvoveTrideni
	/// <br>Database Table <b>RSPKodyOdvetvoveTrideni</b></br>
	/// </summary>
	[MDAName("CYVETOCiselniky:CiselnikRSPKodyOdvetvoveTrideni")]
	public class CiselnikRSPKodyOdvetvoveTrideni: CiselnikRSPKodyOdvetvoveTrideniGen 
	{
		#region === Constructors =========================================

		/// <summary>
		/// Default Constructor
		/// </summary>
		public CiselnikRSPKodyOdvetvoveTrideni() : base()
		{
		}

        #endregion === Constructors ======================================
	} // code behind List

} // code behind NameSpace
