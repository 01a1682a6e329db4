using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;

using CYVETO.Sys;
using CYVETO.EDS.Base;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník kódů funkce státu omezený na třetí úroveň hierarchie.
	/// </summary>
	public class CiselnikKodyFunkceStatu3U : CiselnikKodyFunkceStatu
	{
		public CiselnikKodyFunkceStatu3U()
		{
            // A fresh table replaces any parameters the base constructor set, leaving only
            // hierarchy level 3.
            AdditionalParms = new System.Collections.Hashtable();
            AdditionalParms.Add("urovenHierarchie", 3);
        }
	}

	/// <summary>
	/// Cisleník EDS
	/// </summary>
	public class CiselnikKodyFunkceStatu3U_EDS : CiselnikKodyFunkceStatu3U
	{
		public CiselnikKodyFunkceStatu3U_EDS()
		{
			// The base constructor has already run, so this filter replaces any WHEre it set.
			base.WHEre = " FS.typ = 'E' ";
		}
	}

	/// <summary>
	/// Cisleník SMVS
	/// </summary>
	public class CiselnikKodyFunkceStatu3U_SMVS : CiselnikKodyFunkceStatu3U
	{
		public CiselnikKodyFunkceStatu3U_SMVS()
		{
			base.WHEre = " FS.typ = 'S' ";
		}
	}
}
