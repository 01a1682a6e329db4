/*
 * Static entry points for the request workflow actions. Each one hands the call to
 * CallProcedure.Invoke with the cZadankaSingl type, the method name and the arguments. When
 * AvTrace.OnlyOneProxy is false, it creates a cZadankaSingl and calls the same method directly.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.WinControls.Znackovani;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky
{
	/// <summary>
	/// Gateway to cZadankaSingl.
	/// </summary>
	public class cZadankaSingl_Proxy
	{
		public static void SchvalitZadankuVeWF(cZadanka zadanka, SessionOrgData orgData)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// The name string and the order of the array items must match the cZadankaSingl
				// method, because the compiler does not check them here.
				CallProcedure.Invoke(typeof(cZadankaSingl), "SchvalitZadankuVeWF", new object[] { zadanka, orgData });
			}
			else
			{
				cZadankaSingl singl = new cZadankaSingl();
				singl.SchvalitZadankuVeWF(zadanka, orgData);
			}
		}

		public static void SchvalitZadankuSPredanimNaTHSVeWF(cZadanka zadanka, SessionOrgData orgData)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// Both this action and the IT variant leave the request in workflow state "W";
				// only the note text differs.
				CallProcedure.Invoke(typeof(cZadankaSingl), "SchvalitZadankuSPredanimNaTHSVeWF", new object[] { zadanka, orgData });
			}
			else
			{
				cZadankaSingl singl = new cZadankaSingl();
				singl.SchvalitZadankuSPredanimNaTHSVeWF(zadanka, orgData);
			}
		}

		public static void SchvalitZadankuSPredanimNaITVeWF(cZadanka zadanka, SessionOrgData orgData)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(cZadankaSingl), "SchvalitZadankuSPredanimNaITVeWF", new object[] { zadanka, orgData });
			}
			else
			{
				cZadankaSingl singl = new cZadankaSingl();
				singl.SchvalitZadankuSPredanimNaITVeWF(zadanka, orgData);
			}
		}

		public static void UkoncitZadankuVeWF(cZadanka zadanka, DBGuid cZamestnanec_id, string techUmisteni)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(cZadankaSingl), "UkoncitZadankuVeWF", new object[] { zadanka, cZamestnanec_id, techUmisteni });
			}
			else
			{
				cZadankaSingl singl = new cZadankaSingl();
				singl.UkoncitZadankuVeWF(zadanka, cZamestnanec_id, techUmisteni);
			}
		}
	}
}
