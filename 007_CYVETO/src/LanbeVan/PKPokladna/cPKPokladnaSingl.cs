using System;
using System.Data;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.PKPokladna
{
	/// <summary>
	/// Serverová obsluha pokladny (PK): zůstatky a uzávěrka období.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class cPKPokladnaSingl : cBaseForSingl
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cPKPokladnaSingl()
		{
		}

		#region Metody singlu

		/// <summary>
		/// Zůstatky pokladny: jeden řádek se sloupci sumaCelkem, sumaZaknihovano (jen doklady s datem
		/// knihování), sumaCelkemCM a sumaZaknihovanoCM (v měně pokladny). Příjmy (typ druhu "P") se
		/// přičítají, výdeje odečítají.
		/// </summary>
		/// <param name="pokladna">Pokladna</param>
		/// <returns>Tabulka s jedním řádkem</returns>
		[MethodSingl]
		public DataTable GetPoklInfo(cPKPokladna pokladna)
		{
			DBGuid sId = pokladna.SessionId;
			Hashtable typyDruhu = new Hashtable();
			foreach (DataRow dr in cBaseDataCommunication.VratTabulkuZSQL("cPKDokladDruh", sId).Rows)
				typyDruhu[dr["id"].ToString()] = dr["typDruhu"].ToString();

			Hashtable kriterium = new Hashtable();
			kriterium.Add("cPKPokladna_id", pokladna.ID);
			DataTable doklady = cBaseDataCommunication.VratTabulkuZSQL("cPKDoklad", sId, null, kriterium);

			decimal sumaCelkem = 0, sumaZaknihovano = 0, sumaCelkemCM = 0, sumaZaknihovanoCM = 0;
			foreach (DataRow dr in doklady.Rows)
			{
				if (doklady.Columns.Contains("deleted") && dr["deleted"] != DBNull.Value && Convert.ToBoolean(dr["deleted"]))
					continue;
				decimal znamenko = (typyDruhu[dr["cPKDokladDruh_id"].ToString()] as string) == "V" ? -1 : 1;
				decimal castka = dr["castkaCelkem"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["castkaCelkem"]);
				decimal castkaCM = dr["castkaCelkemCM"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["castkaCelkemCM"]);
				sumaCelkem += znamenko * castka;
				sumaCelkemCM += znamenko * castkaCM;
				if (dr["datumKnihovani"] != DBNull.Value)
				{
					sumaZaknihovano += znamenko * castka;
					sumaZaknihovanoCM += znamenko * castkaCM;
				}
			}

			DataTable ret = new DataTable("PoklInfo");
			ret.Columns.Add("sumaCelkem", typeof(decimal));
			ret.Columns.Add("sumaZaknihovano", typeof(decimal));
			ret.Columns.Add("sumaCelkemCM", typeof(decimal));
			ret.Columns.Add("sumaZaknihovanoCM", typeof(decimal));
			ret.Rows.Add(new object[] { sumaCelkem, sumaZaknihovano, sumaCelkemCM, sumaZaknihovanoCM });
			return ret;
		}

		/// <summary>
		/// Uzávěrka: uzavře současné (nejstarší otevřené) období pokladny, pokud už skončilo, a založí
		/// následující otevřené období, pokud ještě neexistuje.
		/// </summary>
		/// <exception cref="OnlyMessageBoxException">Pokladna nemá otevřené období nebo období ještě neskončilo.</exception>
		[MethodSingl]
		public void UdelejUzaverku(cPKPokladna pokladna)
		{
			DBGuid sId = pokladna.SessionId;
			cPKObdobi obdobi = new cPKObdobiSingl().SoucasneObdobi(sId, pokladna.ID);
			if (obdobi == null)
				throw new OnlyMessageBoxException("Pokladna nemá otevřené období.");
			if (String.CompareOrdinal(obdobi.Obdobi.ToString(), DateTime.Now.ToString("yyMM")) >= 0)
				throw new OnlyMessageBoxException("Období " + obdobi.Obdobi.ToString() + " ještě neskončilo, uzávěrku nelze provést.");

			obdobi.Stav = cPKObdobiSingl.StavUzavrene;
			obdobi.Uzavreno = DateTime.Now;
			obdobi.ClientSave();

			string dalsi = cPKObdobiSingl.DalsiObdobi(obdobi.Obdobi.ToString());
			foreach (DataRow dr in cPKObdobiSingl.NactiObdobi(sId, pokladna.ID))
			{
				if (dr["obdobi"].ToString() == dalsi)
					return;
			}
			cPKObdobi nove = new cPKObdobi(sId);
			nove.CPKPokladna_id = pokladna.ID;
			nove.Obdobi = dalsi;
			nove.Stav = cPKObdobiSingl.StavOtevrene;
			// Účetní rok se přebírá jen v rámci téhož roku; nový rok se přiřadí v globálním číselníku.
			if (dalsi.Substring(0, 2) == obdobi.Obdobi.ToString().Substring(0, 2))
				nove.CUcetniRok_id = obdobi.CUcetniRok_id;
			nove.ClientSave();
		}

		#endregion
	}
}
