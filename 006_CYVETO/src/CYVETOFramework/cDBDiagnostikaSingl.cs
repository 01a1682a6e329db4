/*
 * Returns the diagnostics table for a session's database and lets only one call at a time
 * regenerate it for each server and database pair. A shared synchronized Hashtable keyed
 * "server$database" marks databases being regenerated: probihaPregenerovani only tests it, while
 * vratTabulkuDBDiagnostiky waits on it, claims it and releases it. A caller that finds the key
 * present polls every 100 ms for about 20 minutes before removing the key and failing. Any failure
 * ends in a small message table with columns message and barvime instead of an exception.
 */
using CYVETO.Sys;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework.Attribute;
using System;
using System.Collections;
using System.Data;
using System.Threading;


namespace CYVETO.CYVETOFramework
{
	[ServerSide(ServerMode.Server)]
	internal class cDBDiagnostikaSingl : cBaseForSingltOn
	{
		/// <summary>
		/// Static, so every instance in the process shares it; Synchronized guards single calls,
		/// and compound steps lock SyncRoot.
		/// </summary>
		private static Hashtable coSePravePregenerovava = Hashtable.Synchronized(new Hashtable());

		public cDBDiagnostikaSingl()
		{
		}

		/// <summary>
		/// Registers the key as regenerating in one step; returns false when another call already holds it.
		/// </summary>
		private static bool zaregistrujPregenerovani(string klic)
		{
			// Locking SyncRoot makes the ContainsKey test and the Add one step; without it two
			// callers could both see the key missing, and Hashtable.Add would throw for the
			// second.
			lock (cDBDiagnostikaSingl.coSePravePregenerovava.SyncRoot)
			{
				if (cDBDiagnostikaSingl.coSePravePregenerovava.ContainsKey(klic))
				{
					return false;
				}
				cDBDiagnostikaSingl.coSePravePregenerovava.Add(klic, true);
				return true;
			}
		}

		[MethodSingl]
		public bool ProbihaPregenerovani(DBGuid sId)
		{
			return this.probihaPregenerovani(sId);
		}

		private bool probihaPregenerovani(DBGuid sId)
		{
			CYVETODataProviders.Utils.SessionConnectPublicInfo info = CYVETODataProviders.CYVETODataProviderServerOnly.GetSessionConnectInfo(sId.ToGuid());
			// Must match the key built in vratTabulkuDBDiagnostiky: server SRV and database DB
			// give "SRV$DB".
			return cDBDiagnostikaSingl.coSePravePregenerovava.ContainsKey(string.Concat(info.DBServerName, "$", info.DBName));
		}

		[MethodSingl]
		public DataTable VratTabulkuDBDiagnostiky(DBGuid sId, bool pregenerovat, bool negenerAuto)
		{
			return this.vratTabulkuDBDiagnostiky(sId, pregenerovat, negenerAuto);
		}

		private DataTable vratTabulkuDBDiagnostiky(DBGuid sId, bool pregenerovat, bool negenerAuto)
		{
			AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, pregenerovat = " + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null, sId.ToString());
			string text = null;
			DataTable dataTable = null;
			CYVETODataProviders.Utils.SessionConnectPublicInfo sessionConnectInfo = CYVETODataProviders.CYVETODataProviderServerOnly.GetSessionConnectInfo(sId.ToGuid());
			try
			{
				CYVETODataCommunication.CYVETODataProviderParameters parametry = new CYVETODataCommunication.CYVETODataProviderParameters();
				// Without forced regeneration, the stored results are read first and their age
				// decides whether regeneration is needed.
				if (!pregenerovat)
				{
					parametry.Add("pregenerovat", false);
					// If another call is regenerating this database, wait for it so the read below
					// returns its fresh data.
					if (cDBDiagnostikaSingl.coSePravePregenerovava.ContainsKey(sessionConnectInfo.DBServerName + "$" + sessionConnectInfo.DBName))
					{
						AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, pred 1. zeptanim ceka, pregenerovava se" + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null, sId.ToString());
						int pocetCekani = 0;
						while (cDBDiagnostikaSingl.coSePravePregenerovava.ContainsKey(sessionConnectInfo.DBServerName + "$" + sessionConnectInfo.DBName))
						{
							// The limit of 12000 checks with a 100 ms sleep each is about 20
							// minutes; the key is then removed so later calls are not blocked by
							// it, and this call fails.
							if (pocetCekani > 12000)
							{
								cDBDiagnostikaSingl.coSePravePregenerovava.Remove(sessionConnectInfo.DBServerName + "$" + sessionConnectInfo.DBName);
								throw new Exception("Databáze je nejspíše zaneprázdněná, opakujte akci později.");
							}
							Thread.Sleep(100);
							pocetCekani++;
						}
					}
					// Reads with pregenerovat false; the same query is called with true further
					// down to regenerate.
					dataTable = CYVETODataCommunication.GetDataTableFromDataStore("cDBAVMEdiagnostika", sId, parametry);
					AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, probehl 1. dotaz" + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null, sId.ToString());
					// No stored results at all count as stale.
					if (dataTable == null)
					{
						pregenerovat = true;
					}
					else
					{
						// Starts one day after DateTime.MinValue, so a table with no usable
						// timestamp is far older than 1440 minutes and triggers regeneration.
						DBDateTime posledniAktualizace = (DBDateTime)DateTime.MinValue.AddDays(1.0);
						// The last row with a non-empty posledniAktualizace wins, not the latest
						// date.
						foreach (DataRow dataRow in dataTable.Rows)
						{
							if (dataRow["posledniAktualizace"].ToString() != null && dataRow["posledniAktualizace"].ToString() != "")
							{
								posledniAktualizace = (DBDateTime)dataRow["posledniAktualizace"].ToString();
							}
						}
						// 1440 minutes is 24 hours: results updated 25 hours ago are regenerated,
						// results updated 23 hours ago are returned as they are.
						if ((DateTime.Now - posledniAktualizace.ToDateTime()).TotalMinutes > 1440.0)
						{
							pregenerovat = true;
						}
					}

					if (pregenerovat)
					{
						if (negenerAuto)
						{
							AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, diag. neni aktualni, ale nechci automaticky pregenerovavat" + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null, sId.ToString());
						}
						else
						{
							AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, diag. neni aktualni, bude se pregenerovavat " + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null, sId.ToString());
						}
					}
					else
					{
						AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, diag. je akt." + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null, sId.ToString());
					}
					// Stale, but the caller declined automatic regeneration: the result becomes a
					// two-row notice table with barvime "5", and clearing pregenerovat skips the
					// regeneration block below.
					if (pregenerovat && negenerAuto)
					{
						pregenerovat = false;
						dataTable = new DataTable();
						dataTable.Columns.Add("message", typeof(string));
						dataTable.Columns.Add("nurSo", typeof(string));
						dataTable.Columns.Add("barvime", typeof(string));
						dataTable.Rows.Add(new object[]
						{
							"Výsledky diagnostiky databáze nejsou aktuální.",
							"",
							"5"
						});
						dataTable.Rows.Add(new object[]
						{
							"Diagnostiku databáze provedete klepnutím na tlačitko pod seznamem nebo novým přihlášením do aplikace.",
							"",
							"5"
						});
					}
				}
				// Reached when the caller forced regeneration, or when the read above found stale
				// data and negenerAuto is false.
				if (pregenerovat)
				{
					// Losing the registration means another call is regenerating; wait for it,
					// then read its results with pregenerovat false instead of regenerating again.
					if (!cDBDiagnostikaSingl.zaregistrujPregenerovani(sessionConnectInfo.DBServerName + "$" + sessionConnectInfo.DBName))
					{
						int pocetCekani = 0;
						while (cDBDiagnostikaSingl.coSePravePregenerovava.ContainsKey(sessionConnectInfo.DBServerName + "$" + sessionConnectInfo.DBName))
						{
							if (pocetCekani > 12000)
							{
								cDBDiagnostikaSingl.coSePravePregenerovava.Remove(sessionConnectInfo.DBServerName + "$" + sessionConnectInfo.DBName);
								throw new Exception("Databáze je nejspíše zaneprázdněná, opakujte akci později.");
							}
							Thread.Sleep(100);
							pocetCekani++;
						}
						parametry["pregenerovat"] = false;
						dataTable = CYVETODataCommunication.GetDataTableFromDataStore("cDBAVMEdiagnostika", sId, parametry);
						AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, melo se pregenerovavat, ale uz se mezitim gener., takze ted vratim akt. data" + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null, sId.ToString());
					}
					else
					{
						// This call has registered the database as regenerating.
						try
						{
							parametry["pregenerovat"] = true;
							dataTable = CYVETODataCommunication.GetDataTableFromDataStore("cDBAVMEdiagnostika", sId, parametry);
							AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, pregenerovano..." + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null, sId.ToString());
							cDBDiagnostikaSingl.coSePravePregenerovava.Remove(sessionConnectInfo.DBServerName + "$" + sessionConnectInfo.DBName);
						}
						catch (Exception)
						{
							// The key is removed before rethrowing so a failed regeneration does
							// not leave other callers waiting for the full timeout; the outer
							// catch then turns the error into the message table.
							cDBDiagnostikaSingl.coSePravePregenerovava.Remove(sessionConnectInfo.DBServerName + "$" + sessionConnectInfo.DBName);
							throw;
						}
					}
				}
				text = null;
			}
			catch (Exception ex)
			{
				// Every exception, the timeout included, is swallowed here, and its message
				// becomes a row of the fallback table.
				text = ex.Message;
			}
			// With no table or an error, the fallback table's second row shows the error text, or
			// a fixed text when there was none.
			if (dataTable == null || (text != null && text != ""))
			{
				dataTable = new DataTable();
				dataTable.Columns.Add("message", typeof(string));
				dataTable.Columns.Add("barvime", typeof(string));
				dataTable.Rows.Add(new object[]
				{
					"Výsledky diagnostiky databáze nejsou k dispozici.",
					"5"
				});
				if (text == null || text == "")
				{
					dataTable.Rows.Add(new object[]
					{
						"Diagnostiku databáze se na serveru SQL nepodařilo inicializovat!",
						"5"
					});
				}
				else
				{
					dataTable.Rows.Add(new object[]
					{
						text,
						"5"
					});
				}
			}
			AvTrace.WriteToTrace("End VratTabulkuDBDiagnostiky, pregenerovat = " + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null, sId.ToString());
			return dataTable;
		}
	}
}
