/*
 * Returns the result of VratVolneCisloInventuryProSklad on cVsInventuraSingl: with
 * AvTrace.OnlyOneProxy set, through CallProcedure.Invoke with the three arguments in order and a
 * cast to string; otherwise from a new local instance.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.WinControls.Forms
{
	/// <summary>
	/// Gateway to cVsInventuraSingl.
	/// </summary>
	public class cVsInventuraSingl_Proxy
	{
		public static string VratVolneCisloInventuryProSklad(string cVsSklad_id, string ucetniRok, DBGuid sId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (string)(CallProcedure.Invoke(typeof(cVsInventuraSingl), "VratVolneCisloInventuryProSklad", new object[] { cVsSklad_id, ucetniRok, sId }));
			}
			else
			{
				cVsInventuraSingl singl = new cVsInventuraSingl();
				return singl.VratVolneCisloInventuryProSklad(cVsSklad_id, ucetniRok, sId);
			}
		}
	}
}
