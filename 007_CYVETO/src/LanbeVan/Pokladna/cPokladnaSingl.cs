using System;
using System.Data;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.Pokladna
{
	/// <summary>
	/// Serverová obsluha pokladny: zůstatky, uzávěrka období a přenos do účetnictví.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class cPokladnaSingl : cBaseForSingl
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cPokladnaSingl()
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
		public DataTable GetPoklInfo(cPokladna pokladna)
		{
			DBGuid sId = pokladna.SessionId;
			Hashtable typyDruhu = new Hashtable();
			foreach (DataRow dr in cBaseDataCommunication.VratTabulkuZSQL("cDruhPoDokladu", sId).Rows)
				typyDruhu[dr["id"].ToString()] = dr["typDruhu"].ToString();

			Hashtable kriterium = new Hashtable();
			kriterium.Add("cPokladna_id", pokladna.ID);
			DataTable doklady = cBaseDataCommunication.VratTabulkuZSQL("cPoDoklad", sId, null, kriterium);

			decimal sumaCelkem = 0, sumaZaknihovano = 0, sumaCelkemCM = 0, sumaZaknihovanoCM = 0;
			foreach (DataRow dr in doklady.Rows)
			{
				if (doklady.Columns.Contains("deleted") && dr["deleted"] != DBNull.Value && Convert.ToBoolean(dr["deleted"]))
					continue;
				decimal znamenko = (typyDruhu[dr["cDruhPoDokladu_id"].ToString()] as string) == "V" ? -1 : 1;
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
		/// Zjistí, zda od posledního přenosu do účetnictví uplynul interval pokladny (ve dnech).
		/// Pokladna bez intervalu se nepřenáší automaticky.
		/// </summary>
		[MethodSingl]
		public bool VyprselIntervalProPrenosDoPU(cPokladna pokladna)
		{
			if (pokladna.IntervalPrenosuDoPU.IsNull)
				return false;
			if (pokladna.DatumPrenosuDoPU.IsNull)
				return true;
			return ((DateTime)pokladna.DatumPrenosuDoPU).AddDays(pokladna.IntervalPrenosuDoPU.ToInt32()) <= DateTime.Now;
		}

		/// <summary>
		/// Přenos do účetnictví. Účetnictví (PU) je samostatný modul mimo tuto aplikaci; zde se
		/// zaznamená jen datum přenosu na pokladně, od kterého se počítá další interval.
		/// </summary>
		/// <returns>Výpis neprovedených změn; prázdný řetězec, pokud vše proběhlo</returns>
		[MethodSingl]
		public string UdelejPrenosDoUcta(cPokladna pokladna, bool prepsat, string cStredisko_id, bool jenKontrola, bool jeFin)
		{
			cPokladna ulozit = new cPokladna(pokladna.SessionId);
			ulozit = (cPokladna)ulozit.ClientLoad(pokladna.ID);
			ulozit.DatumPrenosuDoPU = DateTime.Now;
			ulozit.ClientSave();
			pokladna.DatumPrenosuDoPU = ulozit.DatumPrenosuDoPU;
			return "";
		}

		/// <summary>
		/// Uzávěrka: uzavře současné (nejstarší otevřené) období pokladny, pokud už skončilo, a založí
		/// následující otevřené období, pokud ještě neexistuje.
		/// </summary>
		/// <exception cref="OnlyMessageBoxException">Pokladna nemá otevřené období nebo období ještě neskončilo.</exception>
		[MethodSingl]
		public void UdelejUzaverku(cPokladna pokladna)
		{
			DBGuid sId = pokladna.SessionId;
			cPoObdobi obdobi = new cPoObdobiSingl().SoucasneObdobi(sId, pokladna.ID);
			if (obdobi == null)
				throw new OnlyMessageBoxException("Pokladna nemá otevřené období.");
			if (String.CompareOrdinal(obdobi.Obdobi.ToString(), DateTime.Now.ToString("yyMM")) >= 0)
				throw new OnlyMessageBoxException("Období " + obdobi.Obdobi.ToString() + " ještě neskončilo, uzávěrku nelze provést.");

			obdobi.Stav = cPoObdobiSingl.StavUzavrene;
			obdobi.Uzavreno = DateTime.Now;
			obdobi.ClientSave();

			string dalsi = cPoObdobiSingl.DalsiObdobi(obdobi.Obdobi.ToString());
			foreach (DataRow dr in cPoObdobiSingl.NactiObdobi(sId, pokladna.ID))
			{
				if (dr["obdobi"].ToString() == dalsi)
					return;
			}
			cPoObdobi nove = new cPoObdobi(sId);
			nove.CPokladna_id = pokladna.ID;
			nove.Obdobi = dalsi;
			nove.Stav = cPoObdobiSingl.StavOtevrene;
			nove.ClientSave();
		}

		#endregion
	}
}
