using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace CYVETO.EDS.Akce
{
	/// <summary>
    ///   	Rozhraní pro serveérovskou metodu UlozData pro pøíjmy a výdaje, které jsou uloženy ve stejném øádku
    /// (aby se øádek nemusel filtrovat, uloží se v jednom cyklu)
	/// </summary>
	[ServerSide(ServerMode.Singleton)]
	internal class cBilanceGridSingle : cIsprofinCommunicationSingle
	{
		private DataTable tabulkaProGridInvest;
		private DataTable tabulkaProGridNeInvest;
		private int ii_minRok = 0;
		private int ii_maxRok = 0;
		private DataView dvRoky;
		private DataView dvBilance;
		private int ii_AktualniRok = 0;
		protected string sort = "eBilance_ID";

		private List <cBilance> listBilance = new List<cBilance>();

		/// <summary>
		///   Konstruktor pro cBilanceGridSingle
		/// </summary>
		public cBilanceGridSingle()
		{

		}

		/// <summary>
		///   Načte data bilance do tabulek pro grid (investiční a neinvestiční).
		/// </summary>
		/// <param name="SessionId">ID rela¢èního spojení.</param>
		/// <param name="eProjekt_ID">Projekt pro pøevod dat z bilance do gridu. Pokud má hodnotu empty registrace se nedohledává</param>
		/// <param name="eBilance_ID">registrace príjmu a vydaje pro pøevod dat z bilance do gridu</param>
		/// <param name="rokProPrazdnouBilanci">Rok pro prázdnou tabulku tøi roky pøed a tøi po</param>
		/// <returns>NH_DT_DT_Int_Int_Int_Int</returns>
		[MethodSingl()]
		public NH_DT_DT_Int_Int_Int_Int NactiData(DBGuid SessionId, string eProjekt_ID, string eBilance_ID, int rokProPrazdnouBilanci)
		{
			DataSet a_ds = null;
			// The year range is worked out anew on every call, so the range of an earlier call on
			// this instance (NactiData or VytvorPrazdnouTabulku) does not carry over.
			ii_minRok = 0;
			ii_maxRok = 0;
			
			if (rokProPrazdnouBilanci == 0)
			{
				ii_AktualniRok = cIsprofinMain.VratRok(SessionId);
			}
			else
			{
				ii_AktualniRok = rokProPrazdnouBilanci;
			}

			// A project ID equal to the empty Guid string is treated like null, so only a non-null
			// balance ID can still trigger a load.
			if ((eProjekt_ID != null && eProjekt_ID != Guid.Empty.ToString()) || eBilance_ID != null)
			{
				if (eProjekt_ID != null && eProjekt_ID != Guid.Empty.ToString())
				{
					a_ds = IsDataComunication.GetDataSet("_eBilanceGridRW", SessionId, new object[,] { { "eProjekt_ID", eProjekt_ID } });
				}
				else if (eBilance_ID != null)
				{
					a_ds = IsDataComunication.GetDataSet("_eBilanceGridRW", SessionId, new object[,] { { "eBilance_ID", eBilance_ID } });
				}
				//získání dvou datových tabulek a jejich nastavení
				//roky, pro které má smysl hledat
				//sorty u roku a bilancí
				if ((a_ds.Tables.Count > 0) && (a_ds.Tables[0].Rows.Count > 0))
				{
					// Tables[1] holds the per-year rows and Tables[0] the balance rows; a result
					// with only one table throws here.
					dvRoky = new DataView(a_ds.Tables[1]);
					dvBilance = new DataView(a_ds.Tables[0]);

					dvRoky.Sort = "rok";

					if (dvRoky.Count > 0)
					{
						ii_minRok = Convert.ToInt32(dvRoky[0]["rok"]);
						ii_maxRok = Convert.ToInt32(dvRoky[dvRoky.Count - 1]["rok"]);
					}
				}
			}
			//inicializace maxima a minimna pokud je prázdná
			if (ii_minRok == 0)
			{
				// With no loaded years the range defaults to two years before and three after the
				// current year, e.g. current year 2024 gives columns 2022 to 2027.
				ii_minRok = ii_AktualniRok - 2;
				ii_maxRok = ii_AktualniRok + 3;
			}

			// Loaded ranges are widened so the grid always covers at least two years before and
			// two years after the current year.
			if (ii_minRok > ii_AktualniRok - 2)
			{
				ii_minRok = ii_AktualniRok - 2;
			}

			if (ii_maxRok < ii_AktualniRok + 2)
			{
				ii_maxRok = ii_AktualniRok + 2;
			}
			//vytvoøení tabulky
			createTable();

			//pøenesení dat
			if (a_ds != null && (a_ds.Tables.Count > 0) && (a_ds.Tables[0].Rows.Count > 0))
			{
				dataDoTabulky();
			}
			NH_DT_DT_Int_Int_Int_Int r = new NH_DT_DT_Int_Int_Int_Int();

			// Both tables share one year range, so the invest and non-invest limits returned are
			// always equal.
			r.RetDataTableI = tabulkaProGridInvest;
			r.RetDataTableN = tabulkaProGridNeInvest;
			r.MinRokInvest = ii_minRok;
			r.MaxRokInvest = ii_maxRok;
			r.MinRokNeInvest = ii_minRok;
			r.MaxRokNeInvest = ii_maxRok;
			
			return r;
		}

		/// <summary>
		///   vytvoøení prázdné tabulky
		/// </summary>
		protected void createTable()
		{
			tabulkaProGridInvest = null;
			tabulkaProGridInvest = new DataTable("BilanceI");

			//sloupce pro ID položek
			tabulkaProGridInvest.Columns.Add("eKodyRadku_ID", typeof(Guid));
			tabulkaProGridInvest.Columns.Add("eKodyDruhoveTrideni_ID", typeof(Guid));
			tabulkaProGridInvest.Columns.Add("ekodyUcelovyZnak_ID", typeof(Guid));
			

			//sloupce pro data číselníků
			tabulkaProGridInvest.Columns.Add("SR");
			tabulkaProGridInvest.Columns.Add("charakter");
			//editační info
			tabulkaProGridInvest.Columns.Add("editkodRadku");
			tabulkaProGridInvest.Columns.Add("editDruhCleneni");
			tabulkaProGridInvest.Columns.Add("editUcelovyZnak");
			//sloupec pro editovatelnost spolufinancování
			tabulkaProGridInvest.Columns.Add("spolufinancovani", typeof(string));
			tabulkaProGridInvest.Columns.Add("enableRoky");
			//editace kodRadkuKonciB
			tabulkaProGridInvest.Columns.Add("kodRadkuKonciB");
			//sloupce pro data
			tabulkaProGridInvest.Columns.Add("cel", typeof(decimal));
			tabulkaProGridInvest.Columns.Add("schvaleny", typeof(decimal));
			tabulkaProGridInvest.Columns.Add("upraveny", typeof(decimal));
			tabulkaProGridInvest.Columns.Add("dokumentace", typeof(decimal));
			tabulkaProGridInvest.Columns.Add("skutecnost", typeof(decimal));


			//navíc položky pro bilanci
			tabulkaProGridInvest.Columns.Add("skutecnostProjektu", typeof(decimal));
			tabulkaProGridInvest.Columns.Add("prevodDoAgregace", typeof(decimal));
			tabulkaProGridInvest.Columns.Add("odvodDoSR", typeof(decimal));
			tabulkaProGridInvest.Columns.Add("nnpv");
			tabulkaProGridInvest.Columns.Add("zavaznost", typeof(string));
			tabulkaProGridInvest.Columns.Add("minHodnota", typeof(decimal));
			tabulkaProGridInvest.Columns.Add("maxHodnota", typeof(decimal));
			tabulkaProGridInvest.Columns.Add("lastVersion", typeof(int));
			tabulkaProGridInvest.Columns.Add("id");


			// Each year gets three columns: IDR holds the year record ID, R the amount and
			// lastVersion its version; the upper bound is inclusive.
			for (int i = ii_minRok; i < ii_maxRok + 1; i++)
			{
				tabulkaProGridInvest.Columns.Add("IDR" + i.ToString());
				tabulkaProGridInvest.Columns.Add("R" + i.ToString(), typeof(decimal));
				tabulkaProGridInvest.Columns.Add("lastVersion" + i.ToString(), typeof(int));
			}

			//nakopírování neclenené tabulky
			tabulkaProGridNeInvest = tabulkaProGridInvest.Clone();
			tabulkaProGridNeInvest.TableName = "BilanceN";
		}
		
		/// <summary>
		///  Metoda pro rozpoèet 1.1.0 (vytvoøí pouze tabulku bez dat)
		/// </summary>
        /// <param name="aktualniRok">Aktualni rok.</param>
		[MethodSingl()]
		public DataTable VytvorPrazdnouTabulku(int aktualniRok)
		{
			// This range is one year before and three after, narrower on the left than the range
			// used by NactiData.
			ii_minRok = aktualniRok - 1;
			ii_maxRok = aktualniRok + 3;

			createTable();

			return tabulkaProGridInvest;
		}
		

		/// <summary>
		/// Pøiøazení dat do tabulky pro Grid a drilldowny
		/// </summary>
		protected void dataDoTabulky()
		{
			decimal celkem = 0;
			// FindRows needs the view sorted on the key it searches, so the year view is sorted on
			// sort, which holds eBilance_ID.
			dvBilance.Sort = "id";
			dvRoky.Sort = sort;

			//èyklus pøes záznamy z database
			foreach (DataRow dr in dvBilance.Table.Rows)
			{
				celkem = 0;
				//vytvoøí nový øádek v tabulce pro dotázání
				DataRow row;
				DataRowView[] drvRoky;
				// Only the exact value "I" goes to the invest grid; every other value, including
				// null, goes to the non-invest grid.
				if (String.Compare(dr["invest"].ToString(), "I") == 0)
				{
					row = tabulkaProGridInvest.NewRow();
				}
				else
				{
					row = tabulkaProGridNeInvest.NewRow();
				}
				row["eKodyRadku_ID"] = dr["eKodyRadku_ID"];
				row["eKodyDruhoveTrideni_ID"] = dr["eKodyDruhoveTrideni_ID"];
				// Column lookup on a DataTable ignores case, so this name matches the
				// ekodyUcelovyZnak_ID column.
				row["eKodyUcelovyZnak_ID"] = dr["eKodyUcelovyZnak_ID"];
				row["spolufinancovani"] = dr["spolufinancovani"];
				row["SR"] = dr["SR"];
				row["charakter"] = dr["charakter"];
				row["kodRadkuKonciB"] = dr["kodRadkuKonciB"];
				row["skutecnostProjektu"] = Convert.ToDecimal(dr["skutecnostProjektu"]);
				row["prevodDoAgregace"] = dr["prevodDoAgregace"];
				row["odvodDoSR"] = dr["odvodDoSR"];
				row["nnpv"] = dr["nnpv"];

				row["editkodRadku"] = "N";
				row["enableRoky"] = "A";
				
				row["zavaznost"] = dr["zavaznost"];
				row["minHodnota"] = dr["minHodnota"];
				row["maxHodnota"] = dr["maxHodnota"];
				row["lastVersion"] = dr["lastVersion"];
				row["id"] = dr["id"];

				// Year rows are matched to the balance row through its id against the sort key of
				// the year view.
				drvRoky = dvRoky.FindRows(dr["id"]);
				foreach (DataRowView d in drvRoky)
				{
					//pro skutený rok je skteènost z bilance
					if (Convert.ToInt16(d["rok"]) < ii_AktualniRok)
					{
						row["R" + d["rok"].ToString()] = Convert.ToDecimal(d["skutecnost"]);
						celkem += Convert.ToDecimal(d["skutecnost"]);
					}
					else
					{
						row["R" + d["rok"].ToString()] = d["castka"];
						celkem += Convert.ToDecimal(d["castka"]);
					}
					row["IDR" + d["rok"].ToString()] = d["id"];
					row["lastVersion" + d["rok"].ToString()] = d["lastVersion"];
					// Only the current year's values fill the approved, adjusted, documentation
					// and actual columns of the row.
					if (Convert.ToInt16(d["rok"]) == ii_AktualniRok)
					{
						row["schvaleny"] = d["schvaleny"];
						row["upraveny"] = d["upraveny"];
						row["dokumentace"] = d["dokumentace"];
						row["skutecnost"] = Convert.ToDecimal(d["skutecnost"]);
					}
				}
				row["cel"] = celkem;

				//pøidání øádku do tabulky
				if (String.Compare(dr["invest"].ToString(), "I") == 0)
				{
					tabulkaProGridInvest.Rows.Add(row);
				}
				else
				{
					tabulkaProGridNeInvest.Rows.Add(row);
				}

				//nastavení prázdných hodnot na nulu
				if (row["schvaleny"] == DBNull.Value)
				{
					row["schvaleny"] = 0;
				}
				if (row["upraveny"] == DBNull.Value)
				{
					row["upraveny"] = 0;
				}
				if (row["dokumentace"] == DBNull.Value)
				{
					row["dokumentace"] = 0;
				}
				if (row["skutecnost"] == DBNull.Value)
				{
					row["skutecnost"] = 0;
				}
			}
		}


		/// <summary>
		/// Both calls append to the listBilance field, which is cleared first, so the result holds
		/// the records of this call only, not those of earlier calls on the same instance.
		/// </summary>
		internal cBilance[] PripravBilance(DBGuid SessionId, DBGuid ceProjekt_ID, DataTable invest, DataTable neinvest, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, bool ulozVsechno)
		{
			// The year boundary comes from the session, so for a past year the R value is written
			// back as Skutecnost and otherwise as Castka, matching how the grid was filled.
			int aktualniRok = cIsprofinMain.VratRok(SessionId);
			listBilance.Clear();

			pripravBilanci(SessionId, ceProjekt_ID, invest, ai_minRokI, ai_maxRokI, aktualniRok,ulozVsechno);

			pripravBilanci(SessionId, ceProjekt_ID, neinvest, ai_minRokN, ai_maxRokN, aktualniRok,ulozVsechno);

			return listBilance.ToArray();
		}

		private void pripravBilanci(DBGuid SessionId, DBGuid ceProjekt_ID, DataTable zdroj, int ai_minRok, int ai_maxRok, int aktualniRok,bool ulozVsechno)
		{
			cBilance bilance = null;

			if (zdroj != null && zdroj.Rows.Count > 0)
			{
				new cBilance(SessionId);
				foreach (DataRow r in zdroj.Rows)
				{
					// A new record is created only for added or modified rows, or for every row
					// when ulozVsechno is set.
					if (r.RowState != DataRowState.Unchanged || ulozVsechno)
					{
						bilance = new cBilance(SessionId);
					}

					if (r.RowState == DataRowState.Modified ||ulozVsechno)
					{
						string s = r["id"].ToString();
						// An existing record is loaded only when id has the 36-character Guid text
						// length; otherwise the record stays new.
						if (s.Length == 36)
						{
							((SmallBaseObject)bilance).ServerLoad(r["id"].ToString());
						}
					}

					if (r.RowState != DataRowState.Unchanged || ulozVsechno)
					{
						bilance.EKodyRadku_ID = r["eKodyRadku_ID"].ToString();
						bilance.EKodyDruhoveTrideni_ID = r["eKodyDruhoveTrideni_ID"].ToString();
						bilance.EKodyUcelovyZnak_ID = r["ekodyUcelovyZnak_ID"].ToString();
						bilance.Spolufinancovani = r["spolufinancovani"].ToString();
						bilance.SkutecnostProjektu = Convert.ToDecimal(r["skutecnostProjektu"]);
						bilance.PrevodDoAgregace = Convert.ToDecimal(r["prevodDoAgregace"]);
						bilance.OdvodDoSR = Convert.ToDecimal(r["odvodDoSR"]);
						bilance.Nnpv = r["nnpv"].ToString();

						bilance.Zavaznost = r["zavaznost"].ToString();
						bilance.MinHodnota = r["minHodnota"].ToString();
						bilance.MaxHodnota = r["maxHodnota"].ToString();
						// When everything is saved, versions are not copied from the grid and stay
						// as loaded or default.
						if (!ulozVsechno)
						{
							bilance.LastVersion = r["lastVersion"].ToString();
						}
						bilance.EProjekt_ID = ceProjekt_ID.ToString();

						// BilanceRoky
						for (int i = ai_minRok; i < ai_maxRok + 1; i++)
						{
							cBilanceRoky bilanceRoky = null;
							// nebyl dhledaný IDR existující ? - nová hodnota
							if (r["IDR" + i.ToString()] == DBNull.Value)
							{								
								// máte vůbec cenu eše ukaldat? pokud je cena 0
								if (r["R" + i.ToString()] != DBNull.Value && (decimal)r["R" + i.ToString()] != (decimal)0)
								{
									bilanceRoky = new cBilanceRoky(SessionId);									
								}
							}
							else
							{
								// A year with a stored record is always loaded and updated, even
								// when the new amount is zero.
								bilanceRoky = new cBilanceRoky(SessionId);
								((SmallBaseObject)bilanceRoky).ServerLoad(r["IDR" + i.ToString()].ToString());
							}

							if (bilanceRoky != null)
							{
								if (!ulozVsechno)
								{
									bilanceRoky.LastVersion = r["lastVersion" + i.ToString()].ToString();
								}
								// Past years store the value as Skutecnost and the current and
								// later years as Castka, mirroring how dataDoTabulky fills R.
								if (i < aktualniRok)
								{
									bilanceRoky.Skutecnost = Convert.ToDecimal(r["R" + i.ToString()]);
								}
								else
								{
									bilanceRoky.Castka = Convert.ToDecimal(r["R" + i.ToString()]);
								}
								bilanceRoky.Rok = i.ToString();
								bilance.AddRok(bilanceRoky);
							}
						}
						listBilance.Add(bilance);
					}
				}
			}
		}

		/// <summary>
		/// Konverze dat z Gridu do tøídy cBilance a cBilanceRoky
		/// metoda není vystavena a byla nahrazena metodou pùvodâní s novym parametrem
		/// </summary>
		[MethodSingl()]
		public virtual void UlozData(DBGuid SessionId, DBGuid ceProjekt_ID, DataTable zdroj, int ai_minRok, int ai_maxRok)
		{
		}

		
	}

}
