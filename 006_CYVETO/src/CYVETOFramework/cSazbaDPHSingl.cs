using System;
using System.Data;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Třída sloužící k obsluze číselníku sazeb DPH
    /// </summary>
	[ServerSideAttribute(ServerMode.ServerOnly)]
    internal class cSazbaDPHSingl : cBaseForSingl
	{
        /// <summary>
        /// Konstruktor
        /// </summary>
		public cSazbaDPHSingl()
		{
		}
		
        /// <summary>
        /// Vrátí platný záznam číselníku sazeb podle zadané sazby DPH
        /// </summary>
        /// <param name="sazba">Sazba DPH</param>
        /// <param name="sId">Unikátní ID klienta</param>
        /// <returns>ID platné sazby nebo null</returns>
		[MethodSinglAttribute()]
		public string VratIDSazbyZCisla(decimal sazba, DBGuid sId)
		{
			// Reads the whole rate table and returns the first row that is marked valid ("P", any
			// case) and has exactly the given rate, for example 21 matches 21.00. Returns null
			// when no row matches.
			string stringVratitSazbu = null;
			DataTable tt = cBaseDataCommunication.VratTabulkuZSQL(null, "cCiselnikSazbaDph", sId);
			foreach (DataRow rr in tt.Rows)
			{
                // Convert.ToDecimal throws on a DBNull rate, so every row checked needs a filled
                // sazba.
                if (rr["platnost"].ToString().ToUpper() == "P" && Convert.ToDecimal(rr["sazba"]) == sazba)
				{
					stringVratitSazbu = rr["id"].ToString();
					break;
				}
			}
			return stringVratitSazbu;
		}
	}
}
