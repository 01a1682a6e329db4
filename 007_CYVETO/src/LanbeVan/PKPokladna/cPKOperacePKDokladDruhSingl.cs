using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.LanbeVan.PKPokladna
{
	/// <summary>
	/// Serverová obsluha přiřazení pokladních operací k druhům dokladů.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class cPKOperacePKDokladDruhSingl : cBaseForSingl
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cPKOperacePKDokladDruhSingl()
		{
		}

		/// <summary>
		/// Uloží změny přiřazení ze dvou seznamů (grid do gridu): řádky z deleted se smažou podle id,
		/// řádky z inserted se založí (sloupce cPKOperace_id a cPKDokladDruh_id).
		/// </summary>
		/// <param name="inserted">Nově přiřazené řádky nebo null</param>
		/// <param name="deleted">Odebrané řádky nebo null</param>
		/// <param name="sId">Unikátní ID klienta</param>
		[MethodSingl]
		public void UlozG2G_2(DataTable inserted, DataTable deleted, DBGuid sId)
		{
			if (deleted != null)
			{
				foreach (DataRow dr in deleted.Rows)
				{
					cPKOperacePKDokladDruh smazat = new cPKOperacePKDokladDruh(sId);
					smazat.ClientHardDelete(dr["id"].ToString());
				}
			}
			if (inserted != null)
			{
				foreach (DataRow dr in inserted.Rows)
				{
					cPKOperacePKDokladDruh novy = new cPKOperacePKDokladDruh(sId);
					novy.CPKOperace_id = dr["cPKOperace_id"].ToString();
					novy.CPKDokladDruh_id = dr["cPKDokladDruh_id"].ToString();
					novy.ClientSave();
				}
			}
		}
	}
}
