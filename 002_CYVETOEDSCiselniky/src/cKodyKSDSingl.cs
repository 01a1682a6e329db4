/*
 * Saves cKodyKSD records on the server and carries a code change or a validity-date change down to
 * their descendants in the _eKodySKP tree. UlozKSD saves a new record on its own. For a stored
 * record it builds a SQL filter from how the passed dates differ from the object's dates.
 * ProjdiKodyKSD then collects the matching children recursively with rewritten codes and dates.
 * Finally UlozKSD saves the whole list in one transaction and bumps the _eKodySkp cache version.
 */
using System;
using System.Collections.Generic;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Metody pro manipulaci se systémovou klasifikací druhových dopravních služeb.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	class cKodyKSDSingl : cBaseForSingl
	{
		/// <summary>
		/// Uloží hodnoty s automatickým přepisem kódu a úrovně dle nadřízeného prvku
		/// </summary>
		/// <param name="cKodyKSD">Objekt pro uložení</param>
		/// <param name="kod">Kód použitý při ukládání dat</param>
		/// <param name="platnostOd"></param>
		/// <param name="platnostDo"></param>
		[MethodSingl]
		public string UlozKSD(cKodyKSD cKodyKSD, DBString kod, DBDateTime platnostOd, DBDateTime platnostDo) 
		{
			string guidPuvodniObjektu = "";
			// A null ID means the record is new, so it is saved alone with no descendant handling
			// and its assigned ID is returned.
			if (cKodyKSD.ID == null)
			{				
				cKodyKSD.ServerSave();
				guidPuvodniObjektu = cKodyKSD.ID;

				//invalidace cache
				CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodySkp");
			}
			else
			{
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				list.Add(cKodyKSD);

				string urovenOriginal = cKodyKSD.Uroven.ToString();
				
				string where = "";
				bool projdiDoHloubky = false;
				// Dates are compared as strings. A null object start selects children that start
				// on the passed day. A null or earlier passed start selects children that start
				// before the object's start, with a null child start counting as the early bound.
				if (platnostOd.Value.ToString() != cKodyKSD.PlatnostOd.Value.ToString())
				{
					if (cKodyKSD.PlatnostOd.IsNull)
					{												
						DateTime dt = platnostOd.ToDateTime();
						string datum = dt.Month.ToString() + "." + dt.Day.ToString() + "." + dt.Year.ToString();
						where = string.Format(@"datediff(day, platnostOd, cast('{0}' as datetime)) = 0", datum);			
					}
					else
					{
						if (platnostOd.IsNull || platnostOd.ToDateTime() < cKodyKSD.PlatnostOd.ToDateTime())
						{
							DateTime povodniDatum = cKodyKSD.PlatnostOd.ToDateTime();
							string puvodni = povodniDatum.Month.ToString() + "." + povodniDatum.Day.ToString() + "." + povodniDatum.Year.ToString();
							where = string.Format(@"datediff(day, isnull(platnostOd, cast('01.01.1900' as datetime)), cast('{0}' as datetime)) > 0", puvodni);							
						}
					}					
				}
				if (platnostDo.Value.ToString() != cKodyKSD.PlatnostDo.Value.ToString())
				{					
					// Mirror case: a null object end selects children that end on the passed day.
					// A null or later passed end selects children that end after the object's end.
					if (cKodyKSD.PlatnostDo.IsNull)
					{
						DateTime dt = platnostDo.ToDateTime();
						string datum = dt.Month.ToString() + "." + dt.Day.ToString() + "." + dt.Year.ToString();
						if (where!= "")
						{
							where += " or ";
						}
						where += string.Format(@"datediff(day, platnostDo, cast('{0}' as datetime)) = 0", datum);
					}
					else
					{
						if (platnostDo.IsNull || platnostDo.ToDateTime() > cKodyKSD.PlatnostDo.ToDateTime())
						{							
							DateTime dt = cKodyKSD.PlatnostDo.ToDateTime();
							string datum = dt.Month.ToString() + "." + dt.Day.ToString() + "." + dt.Year.ToString();
							if (where != "")
							{
								where += " or ";
							}
							where += string.Format(@"datediff(day, isnull(platnostDo, cast('12.31.2999' as datetime)), cast('{0}' as datetime)) < 0", datum);
						}
					}
				}
				if (where != "")
				{
					where = "(" + where + ")";
					projdiDoHloubky = true;
				}
				bool zmenaKod = false;				
				// A code change replaces any date filter with 1 = 1, so every child is visited,
				// while projdiDoHloubky keeps whatever the date checks set.
				if (kod != cKodyKSD.Kod)
				{
					zmenaKod = true;
					where = " 1 = 1 ";
				}

				if (where != "")
				{
					ProjdiKodyKSD(cKodyKSD.SessionId, cKodyKSD.ID,zmenaKod,projdiDoHloubky, cKodyKSD.Kod.ToString(), cKodyKSD.PlatnostOd, cKodyKSD.PlatnostDo, where, ref list);
				}

				cKodyKSD.BeginTransaction();
				try
				{
					// The edited object is first in the list and is saved before its descendants.
					// The returned guid is the last saved item whose level string equals the
					// original level, or empty if none matches.
					foreach (cKodyKSD item in list)
					{
						item.ServerSave();
						if (item.Uroven.ToString() == urovenOriginal)
						{
							guidPuvodniObjektu = item.ID;
						}
					}
					cKodyKSD.CommitTransaction();
				}
				catch (Exception)
				{
					cKodyKSD.RollbackTransaction();
					throw;
				}
				//invalidace cache
				CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodySkp");
			}			
			return guidPuvodniObjektu;
		}

		#region Private metody - start
		/// <summary>
		/// Projde načítané záznamy a projde záznamy navazující a změní je stejným způsobem
		/// </summary>
		/// <param name="sId"></param>
		/// <param name="ideckoNadrizeneho"></param>
		/// <param name="zmenaKod"></param>
		/// <param name="zmenaPlatnosti"></param>
		/// <param name="kod"></param>
		/// <param name="platnostOd"></param>
		/// <param name="platnostDo"></param>
		/// <param name="where"></param>
		/// <param name="list"></param>
		private void ProjdiKodyKSD(DBGuid sId, string ideckoNadrizeneho, bool zmenaKod, bool zmenaPlatnosti, string kod, DBDateTime platnostOd, DBDateTime platnostDo, string where, ref System.Collections.ArrayList list)
		{
			System.Data.DataTable dtPotomek = cBaseDataCommunication.VratTabulkuZSQL("_eKodySKP", sId, string.Format("{0} and eKodySKP_id = '{1}' "
																													 , where, (ideckoNadrizeneho == null ? null : ideckoNadrizeneho.Replace("'", "''"))));
			cKodyKSD puvodniNadrizeny = new cKodyKSD(sId);
			// This is reached only when a date or code change was found. It runs before any save,
			// so this load reads the parent's stored values, which ZmenitPlatnost and the prefix
			// swap take as the parent's previous values.
			if (zmenaPlatnosti || zmenaKod) puvodniNadrizeny.ServerLoad(ideckoNadrizeneho);
			foreach (System.Data.DataRow row in dtPotomek.Rows)
			{
				cKodyKSD temp = new cKodyKSD(sId);
				temp.ServerLoad(row["id"].ToString());
				if (zmenaPlatnosti)
				{
					if (SmallBaseObjectUtils.ZmenitPlatnost(puvodniNadrizeny.PlatnostOd, platnostOd, temp.PlatnostOd, true))
						temp.PlatnostOd = platnostOd;
					if (SmallBaseObjectUtils.ZmenitPlatnost(puvodniNadrizeny.PlatnostDo, platnostDo, temp.PlatnostDo, false))
						temp.PlatnostDo = platnostDo;
				}
				if (zmenaKod)
				{
					// Swaps the parent's old prefix, as many characters as its stored code has, for
					// the new code. For example, parent 12 becomes 125, so child 1234 becomes 12534.
					temp.Kod = (DBString)(kod + temp.Kod.ToString().Remove(0, puvodniNadrizeny.Kod.ToString().Length));
				}
				list.Add(temp);
				// Recurses with the child's rewritten code and dates. The same filter applies at
				// every depth, so a grandchild is reached only through a selected child.
				ProjdiKodyKSD(sId, temp.ID, zmenaKod, zmenaPlatnosti, temp.Kod.ToString(), temp.PlatnostOd, temp.PlatnostDo, where, ref list);
			}
		}
		#endregion Private metody - end
	}
}
