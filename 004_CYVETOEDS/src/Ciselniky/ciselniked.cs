using CYVETO.CYVETOFramework;
using System.Collections;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Report;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikKodyFunkceStatu1U.
	/// </summary>
	public class CiselnikKodyFunkceStatu1U: CiselnikKodyFunkceStatu
	{
		public CiselnikKodyFunkceStatu1U() : base()
		{
			// Replaces any parameter table set by the base constructor, so level 1 is the only
			// additional parameter.
			this.AdditionalParms = new Hashtable();
			this.AdditionalParms.Add("urovenHierarchie",1);//zadané tu aby se projevilo i v Ciselniky.Ciselniky.VratKod
		}   
	}

	public class CiselnikKodyFunkceStatu1U_EDS : CiselnikKodyFunkceStatu1U
	{
		public CiselnikKodyFunkceStatu1U_EDS(): base()
		{
			// Restricts the list to type 'E'. Hierarchy level 1 is inherited.
			this.WHEre = " FS.typ = 'E' ";
		}
	}

	public class CiselnikKodyFunkceStatu1U_SMVS : CiselnikKodyFunkceStatu1U
	{
		public CiselnikKodyFunkceStatu1U_SMVS(): base()
		{
			// Restricts the list to type 'S'. Hierarchy level 1 is inherited.
			this.WHEre = " FS.typ = 'S' ";
		}
	}

	public class CiselnikKodyFunkceStatu0U: CiselnikKodyFunkceStatu
	{
		public CiselnikKodyFunkceStatu0U() : base()
		{
			this.AdditionalParms = new Hashtable();
			this.AdditionalParms.Add("urovenHierarchie",0);//zadané tu aby se projevilo i v Ciselniky.Ciselniky.VratKod
		}   
	}

	public class CiselnikKodyFunkceStatu2U: CiselnikKodyFunkceStatu
	{
		public CiselnikKodyFunkceStatu2U() : base()
		{
			this.AdditionalParms = new Hashtable();
			this.AdditionalParms.Add("urovenHierarchie",2);//zadané tu aby se projevilo i v Ciselniky.Ciselniky.VratKod
		}   
	}
}
