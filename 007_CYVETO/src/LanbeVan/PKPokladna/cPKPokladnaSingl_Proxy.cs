/*
 * Gives static access to the register balance and period closing. It dispatches through
 * CallProcedure.Invoke when AvTrace.OnlyOneProxy is set and otherwise calls a new cPKPokladnaSingl
 * directly.
 */
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.PKPokladna
{
	/// <summary>
	/// Gateway to cPKPokladnaSingl.
	/// </summary>
	public class cPKPokladnaSingl_Proxy
	{
		public static DataTable GetPoklInfo(cPKPokladna pokladna)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// The invoked result comes back as object and is cast to DataTable.
				return (DataTable)(CallProcedure.Invoke(typeof(cPKPokladnaSingl), "GetPoklInfo", new object[] { pokladna }));
			}
			else
			{
				cPKPokladnaSingl singl = new cPKPokladnaSingl();
				return singl.GetPoklInfo(pokladna);
			}
		}

		public static void UdelejUzaverku(cPKPokladna pokladna)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(cPKPokladnaSingl), "UdelejUzaverku", new object[] { pokladna });
			}
			else
			{
				cPKPokladnaSingl singl = new cPKPokladnaSingl();
				singl.UdelejUzaverku(pokladna);
			}
		}
	}
}
