/*
 * Reads version strings from the database with named queries run under the current session.
 * GetString returns the version column of the first row matching a name and type; Modul and
 * Aplikace call it with fixed type strings, and Databaze reads the verze column of a separate
 * query.
 */
using System.Collections;
using System.Data;

namespace CYVETO.CYVETOFramework
{
	public class VersionInfo
	{
		public VersionInfo()
		{
		}

		public static string Modul(string Nazev)
		{
			string VersionInfoReturn = GetString(Nazev, "Modul");
			return VersionInfoReturn;
		}

		public static string Aplikace
		{
			get
			{
				string VersionInfoReturn = GetString("LanbeVan", "Aplikace");
				return VersionInfoReturn;
			}
		}

		public static string Databaze()
		{
			string VersionInfoReturn = Databaze(Session.Current.ID);
			return VersionInfoReturn;
		}

		public static string Databaze(DBGuid sId)
		{
			DataTable tab = cBaseDataCommunication.VratTabulkuZSQL("adm_version_number", sId, null, null);
			// Rows[0] is read without a row count check, so an empty result throws here.
			string VersionInfoReturn = tab.Rows[0]["verze"].ToString();
			return VersionInfoReturn;
		}

		public static string GetString(string Name, string Typ)
		{
			Hashtable parametry = new Hashtable();
			parametry.Add("name", Name);
			parametry.Add("type_object", Typ);

			DataTable tab = cBaseDataCommunication.VratTabulkuZSQL("adm_Objects_version", Session.Current.ID, null, parametry);

			string VersionInfoReturn = "";
			// No matching row gives an empty string.
			if (tab.Rows.Count > 0)
			{
				VersionInfoReturn = tab.Rows[0]["version"].ToString();
			}
			return VersionInfoReturn;
		}

	}
}
