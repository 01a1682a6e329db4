using System;

namespace CYVETO
{
	/// <summary>
	/// Typy databazi (podle typu korenoveho uzlu), na kterych smi polozka menu bezet; hodnoty se
	/// skladaji jako priznaky.
	/// </summary>
	[Flags]
	public enum DatabaseTypeAccess
	{
		/// <summary>Uradova databaze (typ uzlu "U").</summary>
		Urad = 1,
		/// <summary>Reditelska databaze (typ uzlu "R").</summary>
		Reditelstvi = 2,
		/// <summary>Databaze UFDR (typ uzlu "M").</summary>
		UFDR = 4,
		/// <summary>Databaze UFDR (totez jako UFDR).</summary>
		RENNONIX = UFDR,
		/// <summary>Databaze GRC (typ uzlu "C").</summary>
		GRC = 8,
		UrednaAReditelska = Urad | Reditelstvi,
		UFDROrGRC = UFDR | GRC,
		All = Urad | Reditelstvi | UFDR | GRC
	}
}
