/*
 * Static entry points for the four workflow actions on an order. When AvTrace.OnlyOneProxy is
 * true, each one routes the call through CallProcedure.Invoke with the cObjednavkaSingl type, the
 * method name as text and the arguments in parameter order. Otherwise it creates a
 * cObjednavkaSingl and calls the method directly.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.WinControls.Znackovani;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky
{
	/// <summary>
	/// Gateway to cObjednavkaSingl.
	/// </summary>
	public class cObjednavkaSingl_Proxy
	{
		public static void SchvalitObjednavkuVeWF(cObjednavka objednavka, SessionOrgData orgData)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// The name string and the order of the argument array must match the
				// cObjednavkaSingl method exactly; the compiler does not check either of them on
				// this path.
				CallProcedure.Invoke(typeof(cObjednavkaSingl), "SchvalitObjednavkuVeWF", new object[] { objednavka, orgData });
			}
			else
			{
				cObjednavkaSingl singl = new cObjednavkaSingl();
				singl.SchvalitObjednavkuVeWF(objednavka, orgData);
			}
		}

		public static void PredatObjednavkuKZadaniVRVeWF(cObjednavka objednavka, SessionOrgData orgData)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(cObjednavkaSingl), "PredatObjednavkuKZadaniVRVeWF", new object[] { objednavka, orgData });
			}
			else
			{
				cObjednavkaSingl singl = new cObjednavkaSingl();
				singl.PredatObjednavkuKZadaniVRVeWF(objednavka, orgData);
			}
		}

		public static void PotvrditZadaneVRVeWF(cObjednavka objednavka, SessionOrgData orgData)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(cObjednavkaSingl), "PotvrditZadaneVRVeWF", new object[] { objednavka, orgData });
			}
			else
			{
				cObjednavkaSingl singl = new cObjednavkaSingl();
				singl.PotvrditZadaneVRVeWF(objednavka, orgData);
			}
		}

		public static void UkoncitObjednavkuVeWF(cObjednavka objednavka, DBGuid cZamestnanec_id, string techUmisteni)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// techUmisteni may be null; the target method then leaves it out of the workflow
				// note.
				CallProcedure.Invoke(typeof(cObjednavkaSingl), "UkoncitObjednavkuVeWF", new object[] { objednavka, cZamestnanec_id, techUmisteni });
			}
			else
			{
				cObjednavkaSingl singl = new cObjednavkaSingl();
				singl.UkoncitObjednavkuVeWF(objednavka, cZamestnanec_id, techUmisteni);
			}
		}
	}
}
