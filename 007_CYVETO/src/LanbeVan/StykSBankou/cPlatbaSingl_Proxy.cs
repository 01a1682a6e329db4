/*
 * Routes the state-letter lookup to cPlatbaSingl, either by CallProcedure.Invoke or by a direct
 * call, per AvTrace.OnlyOneProxy. The result is a cPlatbaStav id, or "" when no state has that
 * letter.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.StykSBankou
{
	/// <summary>
	/// Gateway to cPlatbaSingl.
	/// </summary>
	public class cPlatbaSingl_Proxy
	{
		public static string GetCPlatbaStavZPismenka(string pismeno, DBGuid sId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (string)(CallProcedure.Invoke(typeof(cPlatbaSingl), "GetCPlatbaStavZPismenka", new object[] { pismeno, sId }));
			}
			else
			{
				cPlatbaSingl singl = new cPlatbaSingl();
				return singl.GetCPlatbaStavZPismenka(pismeno, sId);
			}
		}
	}
}
