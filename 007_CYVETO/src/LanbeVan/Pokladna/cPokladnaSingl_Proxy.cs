/*
 * Static entry points for the four register operations of cPokladnaSingl. When
 * AvTrace.OnlyOneProxy is set, each call goes through CallProcedure.Invoke by type and method
 * name, with the arguments packed in declaration order. Otherwise each call creates a new
 * cPokladnaSingl and runs the method directly.
 */
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.Pokladna
{
	/// <summary>
	/// Gateway to cPokladnaSingl.
	/// </summary>
	public class cPokladnaSingl_Proxy
	{
		public static DataTable GetPoklInfo(cPokladna pokladna)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (DataTable)(CallProcedure.Invoke(typeof(cPokladnaSingl), "GetPoklInfo", new object[] { pokladna }));
			}
			else
			{
				cPokladnaSingl singl = new cPokladnaSingl();
				return singl.GetPoklInfo(pokladna);
			}
		}

		public static bool VyprselIntervalProPrenosDoPU(cPokladna pokladna)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (bool)(CallProcedure.Invoke(typeof(cPokladnaSingl), "VyprselIntervalProPrenosDoPU", new object[] { pokladna }));
			}
			else
			{
				cPokladnaSingl singl = new cPokladnaSingl();
				return singl.VyprselIntervalProPrenosDoPU(pokladna);
			}
		}

		public static string UdelejPrenosDoUcta(cPokladna pokladna, bool prepsat, string cStredisko_id, bool jenKontrola, bool jeFin)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// All five arguments keep the order of the singl method's parameters, and the
				// result is cast to string.
				return (string)(CallProcedure.Invoke(typeof(cPokladnaSingl), "UdelejPrenosDoUcta", new object[] { pokladna, prepsat, cStredisko_id, jenKontrola, jeFin }));
			}
			else
			{
				cPokladnaSingl singl = new cPokladnaSingl();
				return singl.UdelejPrenosDoUcta(pokladna, prepsat, cStredisko_id, jenKontrola, jeFin);
			}
		}

		public static void UdelejUzaverku(cPokladna pokladna)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// The Invoke result is ignored because UdelejUzaverku returns nothing.
				CallProcedure.Invoke(typeof(cPokladnaSingl), "UdelejUzaverku", new object[] { pokladna });
			}
			else
			{
				// On this path, the OnlyMessageBoxException that UdelejUzaverku throws for a
				// missing or unfinished period reaches the caller unchanged.
				cPokladnaSingl singl = new cPokladnaSingl();
				singl.UdelejUzaverku(pokladna);
			}
		}
	}
}
