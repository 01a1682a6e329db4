/*
 * Runs server-side operations on cKodyOdvetvoveTrideni records. UlozOdvetvoveTrideni saves a
 * record directly when it is new. For an existing record it compares the object's code and
 * validity dates with the passed-in values and builds a SQL filter from what changed.
 * ProjdiKodyOdvetvoveTrideni then walks the descendants, adjusts their dates or code prefix and
 * appends them to a shared list, and the whole list is saved in one transaction. Copy checks that
 * the source year has rows, then runs a stored procedure that copies them into the target year.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Exceptions;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// cKodyOdvetvoveTrideni je pro objekt typu _KodyOdvetvoveTrideni.
	/// </summary>
	[ServerSide(ServerMode.Disabled)]
	internal class cKodyOdvetvoveTrideniSingl : cBaseForSingl
	{

		#region konstruktor
		public cKodyOdvetvoveTrideniSingl()
		{

		}
		#endregion
		
		/// <returns>Id na detail, který má převzít fokus</returns>
		[MethodSingl]
		public string UlozOdvetvoveTrideni(cKodyOdvetvoveTrideni cKodyOdvetvoveTrideni, DBString kod, DBDateTime platnostOd, DBDateTime platnostDo)
		{
			string ret = "";
			// A null ID marks a record not yet stored; ret then takes the ID the object holds
			// after ServerSave, and no descendants are touched.
			if (cKodyOdvetvoveTrideni.ID == null)
			{
				cKodyOdvetvoveTrideni.ServerSave();
				ret = cKodyOdvetvoveTrideni.ID;
				CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyOdvetvoveTrideni");
			}
			else
			{
				// The edited object goes first, so it is saved before any descendant in the same
				// transaction.
				ArrayList list = new ArrayList();

				list.Add(cKodyOdvetvoveTrideni);
				string uroven = cKodyOdvetvoveTrideni.Uroven.ToString();
				string where = "";
				bool zmenaKod = false;
				bool zmenaPlatnosti = false;

				if (platnostOd.Value.ToString() != cKodyOdvetvoveTrideni.PlatnostOd.Value.ToString())
				{	
					if (cKodyOdvetvoveTrideni.PlatnostOd.IsNull)
					{
						DateTime dtPlatnostOd = platnostOd.ToDateTime();
						// Dates are written as month.day.year without padding, so 5 March 2021
						// becomes "3.5.2021". When the object has no start, rows whose start falls
						// on the passed-in day are selected.
						string dtPlatnostOdString = dtPlatnostOd.Month.ToString() + "." + dtPlatnostOd.Day.ToString() + "." + dtPlatnostOd.Year.ToString();
						where = string.Format("datediff(day, platnostOd, cast('{0}' as datetime)) = 0", dtPlatnostOdString);
					}
					else
					{
						// When the passed-in start is empty or earlier than the object's start,
						// rows starting before the object's start are selected, and an empty start
						// counts as 1.1.1900. For example, 1 Jan 2020 against 1 Mar 2020 filters
						// on "3.1.2020"; a later passed-in start adds no filter.
						if (platnostOd.IsNull || platnostOd.ToDateTime() < cKodyOdvetvoveTrideni.PlatnostOd.ToDateTime())
						{
							DateTime dtPlatnostOd = cKodyOdvetvoveTrideni.PlatnostOd.ToDateTime();
							string dtPlatnostOdString = dtPlatnostOd.Month.ToString() + "." + dtPlatnostOd.Day.ToString() + "." + dtPlatnostOd.Year.ToString();
							where = string.Format("datediff(day, isnull(platnostOd, cast('01.01.1900' as datetime)), cast('{0}' as datetime)) > 0", dtPlatnostOdString);
						}
					}
				}

				if (platnostDo.Value.ToString() != cKodyOdvetvoveTrideni.PlatnostDo.Value.ToString())
				{	
					if (cKodyOdvetvoveTrideni.PlatnostDo.IsNull)
					{
						DateTime dtPlatnostDo = platnostDo.ToDateTime();
						string dtPlatnostDoString = dtPlatnostDo.Month.ToString() + "." + dtPlatnostDo.Day.ToString() + "." + dtPlatnostDo.Year.ToString();
						if (where != "")
						{
							where += " or ";
						}
						where += string.Format("datediff(day, platnostDo, cast('{0}' as datetime)) = 0", dtPlatnostDoString);
					}
					else
					{
						// This mirrors the start case: when the passed-in end is empty or later
						// than the object's end, rows ending after the object's end are selected,
						// and an empty end counts as 31.12.2999.
						if (platnostDo.IsNull || platnostDo.ToDateTime() > cKodyOdvetvoveTrideni.PlatnostDo.ToDateTime())
						{
							DateTime dtPlatnostDo = cKodyOdvetvoveTrideni.PlatnostDo.ToDateTime();
							string dtPlatnostDoString = dtPlatnostDo.Month.ToString() + "." + dtPlatnostDo.Day.ToString() + "." + dtPlatnostDo.Year.ToString();
							if (where != "")
							{
								where += " or ";
							}
							where += string.Format("datediff(day, isnull(platnostDo, cast('12.31.2999' as datetime)), cast('{0}' as datetime)) < 0", dtPlatnostDoString);
						}
					}
				}

				// The parentheses keep the "or" terms together when ProjdiKodyOdvetvoveTrideni
				// appends an "and" condition on the parent id.
				if (where != "")
				{
					where = "(" + where + ")";
					zmenaPlatnosti = true;
				}

				// změna kodu
				if (cKodyOdvetvoveTrideni.KodOdvetvi != kod)
				{
					// A code change replaces any date filter with one that matches every child,
					// because every descendant's code prefix has to follow; zmenaPlatnosti keeps
					// its value.
					zmenaKod = true;
					where = " 1 = 1 ";
				}

				if (where != "")
				{

					ProjdiKodyOdvetvoveTrideni(cKodyOdvetvoveTrideni.SessionId, cKodyOdvetvoveTrideni.ID, zmenaKod, zmenaPlatnosti, cKodyOdvetvoveTrideni.KodOdvetvi.ToString(), cKodyOdvetvoveTrideni.PlatnostOd, cKodyOdvetvoveTrideni.PlatnostDo, where, ref list);
				}

				// označení celé transakce
				cKodyOdvetvoveTrideni.BeginTransaction();
				// If any save fails, every save in the list is rolled back and the exception is
				// rethrown, which also skips the cache version change below.
				try
				{
					foreach (cKodyOdvetvoveTrideni ciselnik in list)
					{
						ciselnik.ServerSave();
						// ret ends up as the ID of the last saved object whose Uroven text equals
						// the edited object's.
						if (ciselnik.Uroven.ToString() == uroven)
						{
							ret = ciselnik.ID;
						}
					}
					cKodyOdvetvoveTrideni.CommitTransaction();
				}
				catch (Exception)
				{
					cKodyOdvetvoveTrideni.RollbackTransaction();
					throw;
				}
				// The cache version is bumped after every save of an existing code.
				CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyOdvetvoveTrideni");

			}
			return ret;
		}

		/// <summary>
		/// Procedura rekurzivně prochází pod-kódy (jedna úroveň).
		/// </summary>
		private void ProjdiKodyOdvetvoveTrideni(DBGuid sId, string ideckoNadrizeneho, bool zmenaKod, bool zmenaPlatnosti, string kod, DBDateTime platnostOd, DBDateTime platnostDo, string where, ref ArrayList list)
		{
			cKodyOdvetvoveTrideni ciselnik;
			// Selects only the direct children of the given parent that also match the filter;
			// single quotes in the id are doubled.
			DataTable tableDataSet = cBaseDataCommunication.VratTabulkuZSQL("_eKodyOdvetvoveTrideni", sId, string.Format("{0} and eKodyOdvetvoveTrideni_id = '{1}' ", where, (ideckoNadrizeneho ?? "").Replace("'", "''")));
			cKodyOdvetvoveTrideni puvodniNadrizeny = new cKodyOdvetvoveTrideni(sId);
			// The parent is loaded from the store, so its dates and code are the stored ones,
			// because the list is saved only after the walk. The kod and dates passed in are the
			// new values.
			if (zmenaPlatnosti || zmenaKod) puvodniNadrizeny.ServerLoad(ideckoNadrizeneho);
			foreach (DataRow row in tableDataSet.Rows)
			{
				// _KodyOdvetvoveTrideni
				ciselnik = new cKodyOdvetvoveTrideni(sId);
				ciselnik.ServerLoad(row["id"].ToString());
				// změna platnosti
				if (zmenaPlatnosti)
				{
					if (SmallBaseObjectUtils.ZmenitPlatnost(puvodniNadrizeny.PlatnostOd, platnostOd, ciselnik.PlatnostOd, true))
						ciselnik.PlatnostOd = platnostOd;
					if (SmallBaseObjectUtils.ZmenitPlatnost(puvodniNadrizeny.PlatnostDo, platnostDo, ciselnik.PlatnostDo, false))
						ciselnik.PlatnostDo = platnostDo;
				}
				// změna kod
				if (zmenaKod)
				{
					// The parent's stored code, its length of leading characters, is replaced with
					// the parent's new code. For example, with parent "12" changed to "125", the
					// child "1203" becomes "12503".
					ciselnik.KodOdvetvi = kod + ciselnik.KodOdvetvi.ToString().Remove(0, puvodniNadrizeny.KodOdvetvi.ToString().Length);
				}
				// Each child is added before its own children are walked, so the list holds
				// parents before their descendants. The child's updated code and dates become the
				// new values one level down, and the walk stops where no child row matches.
				list.Add(ciselnik);
				// rekurze
				ProjdiKodyOdvetvoveTrideni(sId, ciselnik.ID, zmenaKod, zmenaPlatnosti, ciselnik.KodOdvetvi.ToString(), 
					ciselnik.PlatnostOd, ciselnik.PlatnostDo, where, ref list);
			}

		}

		/// <summary>
		/// Zkopirovani číselníku z vybraného roku až v dalŠí rok. 
		/// </summary>
		/// <param name="typObjektu">Vybraný typ číselníku (string empty - OT / anyString - DT)</param>
		/// <param name="rokOld">Rok ze kterého chceme zkopírovat číselník - eKodySystemovyRok_id</param>
		/// <param name="rokNew">Cílový rok - eKodySystemovyRok_id</param>
		[MethodSingl()]
		public void Copy(DBGuid sId, string typObjektu, string rokOld, string rokNew)
		{
			// "DT" selects the other object; any other value, including empty, keeps the default.
			string objName = "_eKodyOdvetvoveTrideni";
			if (typObjektu == "DT")		//Druh třídění
			{
				objName = "_eKodyDruhoveTrideni";
			}

			//Kontrola zda vstupní rok má data
			int pocetResults = CYVETODataCommunication.GetResultRowCountFromDataStore(objName, sId, string.Format(" [eKodySystemovyRok_id] = '{0}' ", (rokOld ?? "").Replace("'", "''")), null);
			if (pocetResults == 0)
			{
				//Zadaný rok neobsahuje data - kopírování dat nelze provést!
				throw new OnlyMessageBoxException("Zdrojový rok neobsahuje data, kopírování dat nelze provést!");
			}

			cKodyOdvetvoveTrideni bo = new cKodyOdvetvoveTrideni(sId);
			bo.BeginTransaction();
			try
			{
				Hashtable htParams = new Hashtable();
				htParams.Add("UcRokOld", rokOld);
				htParams.Add("UcRokNew", rokNew);

				// The procedure name is built from the object name, for example
				// "dsp__eKodyDruhoveTrideni_copy" with a double underscore. It receives the source
				// and target year ids as UcRokOld and UcRokNew.
				cBaseDataCommunication.SpustSQLProceduru("dsp_" + objName + "_copy", sId, null, htParams);

				bo.CommitTransaction();
			}
			catch (SqlException sqlEx)
			{
				bo.RollbackTransaction();
				// Number 547 is SQL Server's constraint conflict. Only a conflict on a delete,
				// found in the lowercased message text, becomes the user message; every other SQL
				// error is rethrown as is.
				if (sqlEx.Number == 547)    //źízení transakce u SQl Serveru - delete konfliktoval s datama
				{
					if (sqlEx.Message.ToLower().IndexOf("delete statement conflicted") > -1)	
					{
						//Záznamy cílového roku byly již použity v jiných dokumentech - kopírování dat nelze provést!
						throw new OnlyMessageBoxException("Záznamy cílového roku byly již použity, kopírování dat nelze provést!");
					}
				}
				throw;
			}
			catch (Exception)
			{
				bo.RollbackTransaction();
				throw;
			}
		}
	}
}
