/*
 * Forwards NaplnTempTabulku and its six arguments, in parameter order, to cTempTabulkaSingl. The
 * call uses CallProcedure.Invoke when AvTrace.OnlyOneProxy is set, otherwise a new instance; the
 * string array sData becomes one element of the argument array.
 */
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	
	public class cTempTabulkaSingl_Proxy
	{
		 public static void NaplnTempTabulku(DBGuid sId, System.String [] sData, string sField, bool vymazatPredNaplnenim, string znacka, bool vymazatJenZnacku)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(cTempTabulkaSingl), "NaplnTempTabulku", new object[]{sId, sData, sField, vymazatPredNaplnenim, znacka, vymazatJenZnacku}) ;
			}
			else
			{
				cTempTabulkaSingl tmp = new cTempTabulkaSingl();
				tmp.NaplnTempTabulku(sId, sData, sField, vymazatPredNaplnenim, znacka, vymazatJenZnacku);
			}
		}
	}
}
