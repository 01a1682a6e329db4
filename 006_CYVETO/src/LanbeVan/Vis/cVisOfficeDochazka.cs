/*
 * Holds one attendance entry as a history-tracked object, copying its DB-typed fields from the
 * first row of a loaded dataset in ServerLoadMDA and back into an empty dataset row in
 * ServerSaveMDA. Each public data property checks read or write access for its own column before
 * touching the field. CheckBeforeSave runs CustomCheckBeforeSave with the current session before
 * the base checks; for entries with an employee this validates time formats, order, overlap and
 * age. ClientHardDelete applies the same age rule through LzeUpravovatPoXDnech, which reloads the
 * day limit into UzavritPoDnech on each call.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using System.ComponentModel;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.Vis
{
	[Serializable()]
    public class cVisOfficeDochazka : SmallHistoricObject
	{
		public enum TypSestavy
		{
			AVK,
			CYVETO,
			VALMETIX
		}
		public cVisOfficeDochazka(DBGuid sId):base(sId)
		{
			
		}
		
		private DBString poznamka;
		private DBGuid cProjekt_id;
		private DBGuid cVisOfficeDochazkaCinnost_id;
		private DBGuid cVisOfficeDochazkaMisto_id;
		private DBGuid cZamestnanec_id;
		/// <summary>
		/// pracovni starts as false, so a new object saves false there unless it is set; datumOd
		/// and datumDo start as null.
		/// </summary>
		private DBBool pracovni = false;
		private DBBool zmenaData;		
		private DBDateTime datumOd = null;
		private DBDateTime datumDo = null;
		public override bool NeukladatPokudNeniZjistenaZmena { get { return true;} }
		public override bool UseHistoryVratMaxPoradoveCisloZmeny { get { return true; } }

		public override string SQLObjectNameOfHistory { 
			get { 
				return "cVisOfficeDochazkaHistoryMDA";  
			} 
		}
		
		public override string SQLObjectName {
			get {
				return "cVisOfficeDochazka";
			}
		}
	#region ServerLoad, ServerSave
		
		/// <summary>
		/// Expects at least one row in the first table, because Rows[0] throws otherwise; each
		/// column goes through ToString before conversion to its DB type, so a DBNull arrives as an
		/// empty string.
		/// </summary>
		protected override void ServerLoadMDA(string Guid) {
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			datumOd = ds.Tables[0].Rows[0]["datumOd"].ToString();
			datumDo = ds.Tables[0].Rows[0]["datumDo"].ToString();
			pracovni = ds.Tables[0].Rows[0]["pracovni"].ToString();
			poznamka = ds.Tables[0].Rows[0]["poznamka"].ToString();
			cProjekt_id = ds.Tables[0].Rows[0]["cProjekt_id"].ToString();
			cVisOfficeDochazkaCinnost_id = ds.Tables[0].Rows[0]["cVisOfficeDochazkaCinnost_id"].ToString();
			cVisOfficeDochazkaMisto_id = ds.Tables[0].Rows[0]["cVisOfficeDochazkaMisto_id"].ToString();
			cZamestnanec_id = ds.Tables[0].Rows[0]["cZamestnanec_id"].ToString();
			zmenaData = ds.Tables[0].Rows[0]["zmenaData"].ToString();
			
		}

		/// <summary>
		/// FillEmpty supplies the row that is filled here, and SaveDataSet persists it; Value is
		/// read from every field, so each one must be non-null at this point.
		/// </summary>
		protected override void ServerSaveMDA() {
			CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
			DataRow saveRow = ds.Tables[0].Rows[0];
			saveRow["datumOd"] = datumOd.Value;
			saveRow["datumDo"] = datumDo.Value;
			saveRow["pracovni"] = pracovni.Value;
			saveRow["poznamka"] = poznamka.Value;
			saveRow["cProjekt_id"] = cProjekt_id.Value;
			saveRow["cVisOfficeDochazkaCinnost_id"] = cVisOfficeDochazkaCinnost_id.Value;
			saveRow["cVisOfficeDochazkaMisto_id"] = cVisOfficeDochazkaMisto_id.Value;
			saveRow["cZamestnanec_id"] = cZamestnanec_id.Value;
			saveRow["zmenaData"] = zmenaData.Value;
			base.SaveDataSet(ds);
		}
	#endregion
	#region Properties
		/// <summary>
		/// Prvni den dochazky.
		/// </summary>
		/// <returns>DBDateTime</returns>
		public DBDateTime DatumOd {
			// A denied read returns the AccessDeny value instead of the field, and a denied write
			// is dropped without an error; every property below follows this pattern, keyed by its
			// column name.
			get {
				if (IsAccessRead("datumOd"))	return datumOd;
				return DBDateTime.AccessDeny;
			}
			set {
				if (IsAccessWrite("datumOd")) datumOd = value;
			}
		}
		
		/// <summary>
		/// Posledni den dochazky.
		/// </summary>
		/// <returns>DBDateTime</returns>
		public DBDateTime DatumDo {
			get {
				if (IsAccessRead("datumDo"))	return datumDo;
				return DBDateTime.AccessDeny;
			}
			set {
				if (IsAccessWrite("datumDo")) datumDo = value;
			}
		}
		
		/// <summary>
		/// Pracovni doba nebo ne
		/// </summary>
		/// <returns>DBBool</returns>
		public DBBool Pracovni {
			get {
				if (IsAccessRead("pracovni"))	return pracovni;
				return DBBool.AccessDeny;
			}
			set {
				if (IsAccessWrite("pracovni")) pracovni = value;
			}
		}
		
		/// <summary>
		/// Poznamka
		/// </summary>
		/// <returns>DBString</returns>
		public DBString Poznamka {
			get {
				if (IsAccessRead("poznamka"))	return poznamka;
				return DBString.AccessDeny;
			}
			set {
				if (IsAccessWrite("poznamka")) poznamka = value;
			}
		}
		
		/// <summary>
		/// Projekt, kterému je docházka přiřazena.
		/// </summary>
		/// <returns>DBGuid</returns>
		public DBGuid CProjekt_id {
			get {
				if (IsAccessRead("cProjekt_id"))	return cProjekt_id;
				return DBGuid.AccessDeny;
			}
			set {
				if (IsAccessWrite("cProjekt_id")) cProjekt_id = value;
			}
		}
		
		/// <summary>
		/// Cinnost, kterou docházka spadá.
		/// </summary>
		/// <returns>DBGuid</returns>
		public DBGuid CVisOfficeDochazkaCinnost_id {
			get {
				if (IsAccessRead("cVisOfficeDochazkaCinnost_id"))	return cVisOfficeDochazkaCinnost_id;
				return DBGuid.AccessDeny;
			}
			set {
				if (IsAccessWrite("cVisOfficeDochazkaCinnost_id")) cVisOfficeDochazkaCinnost_id = value;
			}
		}
		
		/// <summary>
		/// Misto, kde docházka probíhala.
		/// </summary>
		/// <returns>DBGuid</returns>
		public DBGuid CVisOfficeDochazkaMisto_id {
			get {
				if (IsAccessRead("cVisOfficeDochazkaMisto_id"))	return cVisOfficeDochazkaMisto_id;
				return DBGuid.AccessDeny;
			}
			set {
				if (IsAccessWrite("cVisOfficeDochazkaMisto_id")) cVisOfficeDochazkaMisto_id = value;
			}
		}
		
		/// <summary>
		/// Zamestnanec, kterému evidujeme docházku.
		/// </summary>
		/// <returns>DBGuid</returns>
		public DBGuid CZamestnanec_id {
			get {
				if (IsAccessRead("cZamestnanec_id"))	return cZamestnanec_id;
				return DBGuid.AccessDeny;
			}
			set {
				if (IsAccessWrite("cZamestnanec_id")) cZamestnanec_id = value;
			}
		}
		
		/// <summary>
		/// Záznam byl upraven ExcelImportem nebo kopírováním. V AVK pouze vyznamek.
		/// </summary>
		/// <returns>DBBool</returns>
		public DBBool ZmenaData {
			get {
				if (IsAccessRead("zmenaData"))	return zmenaData;
				return DBBool.AccessDeny;
			}
			set {
				if (IsAccessWrite("zmenaData")) zmenaData = value;
			}
		}
		#endregion
		
		/// <summary>
		/// časy zadané uživatelem v prostředí AVK
		/// </summary>
		public string CasOd { get; set; }
		public string CasDo { get; set; }
		/// <summary>
		/// CasOd and CasDo are not written by ServerSaveMDA; they are only format-checked before a
		/// save, and JeDovolenka is only passed on to the overlap check.
		/// </summary>
		public bool JeDovolenka { get; set; }
		
		[DefaultValue(false)]
		public static bool IsNepritomnost { get; set; }

        public override void ClientHardDelete(string guid)
        {
            // The message is built after this call, so UzavritPoDnech already holds the limit that
            // the call has just loaded.
            if (!LzeUpravovatPoXDnech(Session.Current.ID))
            {
                throw new OnlyInformationException(string.Format("Smazat záznam více než {0} "+ cVisOfficeUtils.VratSpravnyTvarDne(this.UzavritPoDnech) + " zpětně může jen ten, kdo má na to zvláštní právo.", this.UzavritPoDnech));
            }
            base.ClientHardDelete(guid);
        }

		#region CheckBeforeSave

		/// <summary>
		/// Kontrola před uložením pro aktuální session.
		/// </summary>
		public override void CheckBeforeSave()
		{
			// The custom rules run first, so a failing rule throws before base.CheckBeforeSave is
			// reached.
			CustomCheckBeforeSave(Session.Current.ID);			
			base.CheckBeforeSave();			
		}

		/// <summary>
		/// Pokud je vyplněn CZamestnanec_id jedná se o záznam docházky.
		/// </summary>
		/// <param name="sessionID"></param>
		public void CustomCheckBeforeSave(DBGuid sessionID)
		{			
			// Entries without an employee skip every check below.
			if (this.cZamestnanec_id != null)
			{
				// A time left null is not checked; only a given string must pass IsValidCas.
				if (this.CasOd != null && !cVisOfficeUtils.IsValidCas(this.CasOd))
				{
					throw new OnlyMessageBoxException("Formát času Od není správný");
				}
				if (this.CasDo != null && !cVisOfficeUtils.IsValidCas(this.CasDo))
				{
					throw new OnlyMessageBoxException("Formát času Do není správný");
				}
				System.TimeSpan timespan_datumOd = ((DateTime)this.DatumOd).TimeOfDay;
				// Only times of day are compared here, so Od at 08:00 and Do at 07:00 two days
				// later is rejected even though the full Do is later.
				if (timespan_datumOd.CompareTo(((DateTime)this.DatumDo).TimeOfDay) == 1)
				{
					throw new OnlyMessageBoxException("Čas OD je větší než čas DO");
				}
				

				// A second comparison on full date and time catches a same-time or earlier-time Do
				// that falls on an earlier day.
				if (((DateTime)datumOd).CompareTo((DateTime)this.DatumDo) == 1)
				{
					throw new OnlyMessageBoxException("Datum a čas OD je větší než datum a čas DO");
				}

				// The range, employee, work flag, this ID and JeDovolenka go to the proxy; a false
				// result blocks the save.
				if (!cVisOfficeDochazkaSingl_Proxy.KontrolaPrekryvaniCasu(sessionID, (DateTime)this.DatumOd, 
				    (DateTime)this.DatumDo, this.CZamestnanec_id, (bool)this.Pracovni, (DBGuid)ID, JeDovolenka))
				{
					throw new OnlyMessageBoxException("Nelze uložit, protože se tento záznam překrývá s jiným.");
				}	

				if (!LzeUpravovatPoXDnech(sessionID))
				{
					throw new OnlyMessageBoxException(string.Format("Přidat/uložit záznam více než {0} "+ cVisOfficeUtils.VratSpravnyTvarDne(this.UzavritPoDnech) + " zpětně může jen ten, kdo má na to zvláštní právo.", this.UzavritPoDnech));
				}
			}
		}
		
		#endregion
		
		/// <summary>
		/// vrací docházku, která je aktuálně probíhající
		/// </summary>
		/// <param name="sessionId"></param>
		/// <returns></returns>
		public static DataTable VratKdeJsou(DBGuid sessionId)
		{
			// Both bounds are strict, so at a server time of 10:00:00 an entry running from
			// 08:00:00 to exactly 10:00:00 is not returned.
			string serverNow = Enviroment.ServerInfo.Now.ToString("yyyy-MM-dd HH:mm:ss");
			string filter = string.Format("datumOd < '{0}' and datumDo > '{0}'", serverNow);
			
			DataTable docTable = CYVETODataCommunication.GetDataTableFromDataStore("cVisOfficeDochazka", sessionId, null, filter);
			return docTable;
		}

		/// <summary>
		/// Vrací zda je daná činnost schvalovaná
		/// </summary>
		/// <param name="cinnostId">guid činnosti</param>
		/// <returns></returns>
		public static bool JeCinnostSchvalovana(DBGuid sessionId, string cinnostId)
		{
			bool jeSchvalovana = false;
			// A null or empty id returns false without querying.
			if (!String.IsNullOrEmpty(cinnostId))
			{
			    DataTable cinnostTable = CYVETODataCommunication.GetDataTableFromDataStore("cVisOfficeDochazkaCinnost", sessionId, cinnostId.ToString());
			    // True only when the first row's schvalovani column is exactly "A"; no row gives
			    // false.
			    if (cinnostTable.Rows.Count > 0 && cinnostTable.Rows[0]["schvalovani"].ToString().Equals("A")) {
			    	jeSchvalovana = true;
			    }
			}
		    return jeSchvalovana;
		}


        /// <summary>
        /// Vrací zda lze záznam editovat. Pokud datum uložení je starší než nastaveno v parametrech a uživatel nemá právo upravovat uplynulé měsíce.
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
		public bool LzeUpravovatPoXDnech(DBGuid sessionId)
        {
			// The limit is reloaded from the parameter on every call and stored for the callers'
			// error messages.
			this.UzavritPoDnech = this.vratUzavritPoDnech(sessionId);

			// Days counts whole days and drops the remainder: with a limit of 5, an entry that
			// began 5 days 23 hours ago passes, while one from 6 days ago fails unless the
			// UplynulyMesic right is granted.
			DateTime now = Enviroment.ServerInfo.Now;
			//v objektu není uložen čas ukončení úkolu a datum je uloženo včetně času
			if (now.Subtract(this.DatumOd.ToDateTime()).Days > this.UzavritPoDnech && !IsAccessExecute("UplynulyMesic"))
			{
				return false;
			}
			return true;
        }

		public int UzavritPoDnech { get; private set; }

        private int vratUzavritPoDnech(DBGuid sessionId)
        {
			int dayCount = 0;
			
			cParametr param = new cParametr(sessionId);
			param = (cParametr)param.ClientLoad("OOVIDOUzavritDny");
			// If the value does not parse, TryParse leaves dayCount at 0, so any entry more than a
			// full day old needs the special right.
			int.TryParse(((object)param.Hodnota.Value).ToString(), out dayCount);
			
			return dayCount;
        }
	}
}
