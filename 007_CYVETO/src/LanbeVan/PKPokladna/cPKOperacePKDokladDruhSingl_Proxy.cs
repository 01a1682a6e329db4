/*
 * Forwards the link-saving call either through CallProcedure.Invoke by method name or to a new
 * in-process cPKOperacePKDokladDruhSingl, as AvTrace.OnlyOneProxy selects. It returns nothing
 * either way.
 */
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.PKPokladna
{
	/// <summary>
	/// Gateway to cPKOperacePKDokladDruhSingl.
	/// </summary>
	public class cPKOperacePKDokladDruhSingl_Proxy
	{
		public static void UlozG2G_2(DataTable inserted, DataTable deleted, DBGuid sId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(cPKOperacePKDokladDruhSingl), "UlozG2G_2", new object[] { inserted, deleted, sId });
			}
			else
			{
				cPKOperacePKDokladDruhSingl singl = new cPKOperacePKDokladDruhSingl();
				singl.UlozG2G_2(inserted, deleted, sId);
			}
		}
	}
}
