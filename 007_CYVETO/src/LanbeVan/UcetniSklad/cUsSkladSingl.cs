using System;
using System.Data;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.LanbeVan.UcetniSklad
{
	/// <summary>
	/// Serverová obsluha účetního skladu.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class cUsSkladSingl : cBaseForSingl
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cUsSkladSingl()
		{
		}

		/// <summary>
		/// Skladové karty skladu se stavem zásob: sloupce id, nazevZbozi a pocet (počet MJ).
		/// </summary>
		/// <param name="cUsSklad_id">Sklad</param>
		/// <param name="jenNenulove">true - jen karty s nenulovým stavem zásob</param>
		/// <param name="sId">Unikátní ID klienta</param>
		[MethodSingl]
		public DataTable VratTableKaretKeSkladu(string cUsSklad_id, bool jenNenulove, DBGuid sId)
		{
			Hashtable kriterium = new Hashtable();
			kriterium.Add("cUsSklad_id", cUsSklad_id);
			DataTable karty = cBaseDataCommunication.VratTabulkuZSQL("cUsKarta", sId, null, kriterium);

			DataTable ret = new DataTable("KartyKeSkladu");
			ret.Columns.Add("id");
			ret.Columns.Add("nazevZbozi");
			ret.Columns.Add("pocet", typeof(decimal));
			foreach (DataRow dr in karty.Rows)
			{
				if (karty.Columns.Contains("deleted") && dr["deleted"] != DBNull.Value && Convert.ToBoolean(dr["deleted"]))
					continue;
				decimal pocet = dr["pocet"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["pocet"]);
				if (jenNenulove && pocet == 0)
					continue;
				ret.Rows.Add(new object[] { dr["id"].ToString(), dr["nazevZbozi"].ToString(), pocet });
			}
			return ret;
		}
	}
}
