using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.Sys;
using System.ComponentModel;
using System.Collections.Generic;

namespace CYVETO.EDS.Base{
	/// <summary>
	/// Abstraktni objekt pro praci s krock obchodniho objektu pro projekt iSpro
	/// Zapouzdruje v sobe vsechny polozky, ktere jsou toho spolecne
	/// </summary>
	[Serializable]
	public class cIsprofinCommunication: SmallHistoricObject
	{
      #region Vnitrni class pro podrizene
      /// <summary>
      /// One slot per child type. It holds every loaded child of that type for the current record.
      /// </summary>
      [Serializable]
      public class StructPodrizeneObj
      {
         public cIsprofinCommunication[] cIspComunication;

         public StructPodrizeneObj(int count)
         {
            cIspComunication = new cIsprofinCommunication[count];
         }
      }
      #endregion
      


      private StructPodrizeneObj[] podrizeneObjekty;
      private SmallHistoricItemCollection historicItemCollection;

      /// <summary>
      /// Holds the ID this object had before ResetujID, that is, the record it was copied from.
      /// PresypatVlastniObjekt compares it with "".
      /// </summary>
      private CYVETOFramework.DBGuid kamarad_id =(string) null;
     

      protected cIsprofinCommunication()
      {}		

      public cIsprofinCommunication(CYVETOFramework.DBGuid asId) : base(asId)
      {
          // Runs after the base constructor, so overrides may rely on the base fields already
          // being set.
          this.of_DataVychozi();
      }

		public virtual string is_SQLTablePrefix{
			get{ return "isp"; }
		}

		public override string SQLObjectNameForHistory{
			get{ return this.is_SQLTablePrefix + this.SQLObjectName; }
		}

      protected virtual void of_DataVychozi()
      {
         
      }

      public override void NastavObjektNaStary(Sys.Data.DataSetMain ret)
      {
         // An empty result leaves the object as it is instead of letting the base read a missing
         // row.
         if (ret.Tables[0].Rows.Count != 0)//pokud nemam zadny zaznam neni nic naplnit
            base.NastavObjektNaStary(ret);         
      }

      /// <summary>
      /// Null means the object has no children. ISPNeCopy keeps PresypejProperty from copying this
      /// property.
      /// </summary>
      [Sys.ISPNeCopyAttribute()]
      public virtual Type[] PodrizeneObjektyTyp
      {
         get{ return null; }
      }

      [ System.ComponentModel.ReadOnly( true ) ]
      public StructPodrizeneObj[] PodrizeneObjekty
      {
         get { return podrizeneObjekty; }
         set { podrizeneObjekty = value; }
      }

      public void SmazPodrizeneObjekty()
      {
         podrizeneObjekty = null;
      }

		private void nactiPodrizeneObjekty(bool rekurze)
		{
         if (PodrizeneObjektyTyp != null && PodrizeneObjektyTyp.Length > 0)
         {
            // Indexed by i, which advances only for types that have rows. Trailing slots stay
            // null, and a slot need not match the same index in PodrizeneObjektyTyp.
            podrizeneObjekty = new StructPodrizeneObj[PodrizeneObjektyTyp.Length];

            int i = 0;
            int j = 0;
            foreach (Type tp in PodrizeneObjektyTyp)
            {
               j = 0;
               // A throwaway instance is created only to read the child's table name and its link
               // column.
               cIsprofinCommunication nejakej_podobj =
                  (cIsprofinCommunication)Activator.CreateInstance(tp, new object[] { SessionId });

               // The parent ID is embedded in the filter string, so each single quote is doubled
               // to keep it inside the SQL literal.
               DataTable dtID = IsDataComunication.GetTable("_eVratIDpodrizenych", SessionId, nejakej_podobj.vazebniPolozkaDatabaze + " ='" + ("" + ID).Replace("'", "''") + "'", new Object[,] 
                                       {{"tabulky",nejakej_podobj.SQLObjectName}});

               if (dtID.Rows.Count > 0)
               {
                  podrizeneObjekty[i] = new StructPodrizeneObj(dtID.Rows.Count);
                  foreach (DataRow dr in dtID.Rows)
                  {
                     podrizeneObjekty[i].cIspComunication[j] =
                        (cIsprofinCommunication)Activator.CreateInstance(tp, new object[] { SessionId });
                     podrizeneObjekty[i].cIspComunication[j].ServerLoad(dr["ID"].ToString());

                     // toto nacteni jenom pokud jsem si prej vyzadal omezeni poctu podrizenych na druhe uroven
                     if (rekurze)
                        podrizeneObjekty[i].cIspComunication[j].NactiPodrizeneObjekty();
                     j++;
                  }
                  i++;
               }
            }
         }
		}

		public void NactiPodrizeneObjekty()
      {
         nactiPodrizeneObjekty(true);
      }

      /// <summary>
      /// Metoda, ktera naktu jenom moje podrizene objekty a z vest druhe urovne uz neposkytne polozky
      /// if for potreba treba k Dotaz - Skola v akci
      /// </summary>
      public void NactiPodrizeneObjektyJenomSvoje()
      {
         nactiPodrizeneObjekty(false);
      }


		public void UlozSeRekurzivne()
      {      
         // The parent is saved before its children, so the parent row exists before rows that
         // refer to it.
         this.ServerSave();
         if(podrizeneObjekty != null)
         foreach(StructPodrizeneObj spoTemp in podrizeneObjekty)
         {
            if (spoTemp != null)
               foreach (cIsprofinCommunication uk in spoTemp.cIspComunication)
               {
                  if (uk != null)
                     uk.UlozSeRekurzivne();
               }
            }
		}

      public virtual void NastavSiNadrizeneho(string nadrizeny_ID)
      {
         this.NadObjekt_id=nadrizeny_ID;
      }

      /// <summary>
      /// Virtualni metoda, ktera je potreba u modulu DotArhOtazka
      /// </summary>
      /// <param name="nadrizeny_ID"></param>
      /// <param name="nadrizeny_ID2"></param>
      public virtual void NastavSiNadrizeneho(string nadrizeny_ID, string nadrizeny_ID2)
      {
      }

		public virtual void ResetujID()
		{
         // The old ID is kept in Kamarad_id before Reset and the new GUID. Doing it after would
         // lose the link to the source record.
         this.Kamarad_id=this.ID;
         this.Reset();
         ID=System.Guid.NewGuid().ToString();

			if(podrizeneObjekty!=null)
				foreach(StructPodrizeneObj spoTemp in podrizeneObjekty)
               if (spoTemp != null)
                  foreach (cIsprofinCommunication uk in spoTemp.cIspComunication)
                     if (uk != null)
                     {
                        // Children are pointed at the new parent ID first and then re-keyed
                        // themselves, which walks the whole tree depth-first.
                        uk.NastavSiNadrizeneho(ID);
                        uk.ResetujID();
                     }
		}

		/// <summary>
		/// Vlastnost metody je taka, ze projde vsechny podrizene objekty
		/// a zmeni si pointer ve vztahu na tento objekt ta pro kazdy z podrizenych 
		/// objektu toto provede opet
		/// </summary>
		public void ProjdiAUpravPodobjekty()
		{
         if (podrizeneObjekty != null)
            foreach (StructPodrizeneObj lstSpo in podrizeneObjekty)
            {
               if(lstSpo != null)
               foreach (cIsprofinCommunication ispCommObj in lstSpo.cIspComunication)
               {
                  if(ispCommObj != null)
                  {
                     ispCommObj.UpravPodobjekt(ID);
                     ispCommObj.ProjdiAUpravPodobjekty();
                  }
               }

            }
		}

		/// <summary>
		/// Metoda, ktera si nastavi novy vztah na podrizen objekt, tj.
		/// nastavi dany primarni klic na novou hodnotu a ID vytvori znovu
		/// jde o to, ze z nejakeho duvodu nam primarni klic na pode objektu
		/// nemuze byt stejny jako hlavni objektu z jineho duvodu
		/// </summary>
		/// <param name="nadrizenyID"></param>
		public virtual void UpravPodobjekt(string nadrizenyID)
		{
			this.Reset();
			this.ID=System.Guid.NewGuid().ToString();
			this.NastavSiNadrizeneho(nadrizenyID);		
	  }

      /// <summary>
      /// Name of the child table's column that holds the parent ID. Loading and deleting children
      /// both filter on it.
      /// </summary>
      public virtual string vazebniPolozkaDatabaze
      {
         get { return "eProjekt_id"; }
      }

      public virtual CYVETOFramework.DBGuid Kamarad_id
      {
            get { return kamarad_id; }
            set { kamarad_id = value; }
      }   

      protected virtual CYVETOFramework.DBString NadObjekt_id
      {
         // By default the parent link is the object's own ID. Subclasses override this to point at
         // their real foreign-key column.
         get{ return this.ID; }
         set{ this.ID = value.ToString(); }
      }

        #region Metody pro presyp objektu isProfinu
      /// <summary>
      /// Metoda, ktera se pousti stejne poradi, jako diteto
      /// presype vlastni data, jde tuze o vytvoreni noveho vlastniho objektu
      /// a v pripade, ze objet uz je zalodovan a nema nastaven kamarad_id, tak pouze nastavi spravnou hlavni objekt relaci
      /// </summary>
      /// <param name="main"></param>
      /// <param name="listProSave"></param>
      /// <returns></returns>
      public virtual cIsprofinCommunication PresypatVlastniObjekt(cIsprofinCommunication main, List<cIsprofinCommunication> listProSave)
      {         
         cIsprofinCommunication newObj = null;
         // A non-empty Kamarad_id means this is a copy. The source record is loaded, cleared of
         // its link, and gets this object's properties copied in. Otherwise this object is just
         // reattached under main.
         if (this.Kamarad_id != "")
         {
            cIsprofinCommunication newObjPresyp = (cIsprofinCommunication)Activator.CreateInstance(this.GetType(), SessionId);
            newObjPresyp.ServerLoad((string)Kamarad_id);
            // Kamarad_id is cleared on this object before the copy, so the copied object also gets
            // a null Kamarad_id.
            Kamarad_id = null;
            PresypejProperty(this,newObjPresyp);
            listProSave.Add(newObjPresyp);
            newObj = newObjPresyp;
         }
         else
         {
            if (main != null)
            {
               this.NadObjekt_id = main.ID;
               listProSave.Add(this);
            }

            newObj = this;
         }
         
         return newObj;
      }

      /// <summary>
      /// Metoda, ktera se stara o presyp podrizenych objektu
      /// </summary>
      /// <param name="nextMain"></param>
      /// <param name="listProSave"></param>
      public virtual void  PresypatPodobjekty(cIsprofinCommunication nextMain, List<cIsprofinCommunication> listProSave)
      {
         if (this.PodrizeneObjekty != null)
         {
            foreach (StructPodrizeneObj lstSpo in PodrizeneObjekty)
            {
               if (lstSpo != null)
               {
                  foreach (cIsprofinCommunication ispCommObj in lstSpo.cIspComunication)
                     ispCommObj.Presypat(nextMain, listProSave);
               }
            }
         }
      }

      /// <summary>
      /// Methoda, ktera presype zadany objekt
      /// </summary>
      /// <param name="main"></param>
      /// <param name="listProSave"></param>
      public virtual void Presypat(cIsprofinCommunication main, List<cIsprofinCommunication> listProSave)
      {                  
         cIsprofinCommunication nextMain = this.PresypatVlastniObjekt(main, listProSave);
         // Only the object's own children are loaded. The deeper levels are reached by the
         // recursion through Presypat.
         this.NactiPodrizeneObjektyJenomSvoje();
         this.PresypatPodobjekty(nextMain, listProSave);
      }
        #endregion

        #region Mazani objektu

      /// <summary>
      /// Metoda, ktera je pripravena pro smazani objektu isProfinu
      /// </summary>
      /// <param name="listProDelete"></param>
      public virtual void PromazPodrizeneObjekty(List<cIsprofinCommunication> listProDelete)
      {
         this.NactiPodrizeneObjektyJenomSvoje();
         if (PodrizeneObjekty != null)
         {
            foreach (StructPodrizeneObj lstSpo in PodrizeneObjekty)
            {
               if (lstSpo != null)
               {
                  //Nejdriv si zjistim, zda mam zadny zaznam pod id, ktery prisli do parametru
                  Boolean firstRun = true;
                  // The database query for a child type runs only for its first instance. All
                  // records linked to this ID are found then, and the later instances only
                  // recurse.
                  foreach (cIsprofinCommunication ispCommObj in lstSpo.cIspComunication)
                  {
                     if (firstRun)
                     {
						DataTable recordSet = IsDataComunication.GetTable( "_eIDSmazProSchval", SessionId, null, new Object[,] 
                                 { {"tabulka",ispCommObj.SQLObjectName}, {"vazebniCol",ispCommObj.vazebniPolozkaDatabaze}, {"mainObj_ID", ID} });
                        if (recordSet.Rows.Count > 0)
                        {
                           foreach (DataRow dr in recordSet.Rows)
                           {
                              cIsprofinCommunication podObjekt = (cIsprofinCommunication)Activator.CreateInstance(ispCommObj.GetType(), SessionId);
                              // Reset is called before ServerLoad, so the loaded instance starts
                              // with no state from the constructor.
                              podObjekt.Reset();
                              podObjekt.ServerLoad(dr["ID"].ToString());
                              listProDelete.Add(podObjekt);
                           }
                        }
                     }

                     ispCommObj.PromazPodrizeneObjekty(listProDelete);
                     firstRun = false;
                  }
               }
            }
         }
      }
      #endregion
      
      /// <summary>
      /// Metoda reflexe, ktera se pousti na dva dotazy, ktere se budou prenasset
      /// z jednoho na druhy tak, ze nepotrebuji znat vlastnosti a naliat vse hodnotu na hodnotu
      /// </summary>
      /// <param name="odkud"></param>
      /// <param name="kam"></param>
      public void PresypejProperty(cIsprofinCommunication odkud, cIsprofinCommunication kam)
        {
            Type typOdkud = odkud.GetType();
            Type typKam = kam.GetType();

        // Nothing is copied unless both objects are exactly the same runtime type. A mismatch does
        // nothing and does not fail.
        if (typOdkud == typKam)
        {
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(odkud))
            {
               // Properties marked ISPNeCopy, such as PodrizeneObjektyTyp, are skipped.
               if (!pd.Attributes.Contains(new Sys.ISPNeCopyAttribute()))//Zda nema take atribut, ktery by ho nemel kopirovat
                  pd.SetValue(kam, pd.GetValue(odkud));
            }
        }
      }

      public virtual SmallHistoricItemCollection HistoricItemCollection
      {
         get
         {
            return this.historicItemCollection;
         }
      }

      /// <summary>
      /// Uprava hostory, ktera se pousti pred ulozenim historie
      /// podstatou je to, ze se odstrani posledni polozka, ktera by jinak 
      /// nadbytecne nedelala nadbyteck
      /// </summary>
      /// <param name="history"></param>
      public override void UpravHistoryPredSave(ref SmallHistoricItemCollection history)
      {
         base.UpravHistoryPredSave(ref history);
         // The new collection is replaced at once by the one passed in, so this object keeps a
         // reference to history and not a copy.
         this.historicItemCollection = new SmallHistoricItemCollection();
         this.historicItemCollection = history;
         // "LastVersion" is removed after the history is stored here, so the stored collection
         // loses it as well.
         history.RemoveItem("LastVersion");
      }

      /// <summary>
      /// Pokud je potreba tazeni rovnou i s obsahem pod objektu, jde treba o Edit - ZKouseni
      /// </summary>
      /// <returns></returns>
      public string GetRowString()
      {
         CYVETO.Sys.Data.DataSetMain dsData = this.FillEmpty();
         string DataTableString = "<" + this.SQLObjectName;

         if (dsData.Tables.Count > 0 && dsData.Tables[0].Rows.Count > 0)
         {
            DataRow drData = dsData.Tables[0].Rows[0];

            foreach (DataColumn dc in drData.Table.Columns)
            {
               // Values are escaped as markup, so quotes or "<" in the data stay inside the
               // attribute.
               DataTableString += " " + dc.ColumnName + "=\"" + System.Security.SecurityElement.Escape(drData[dc.ColumnName].ToString()) + "\"";
            }
         }

         DataTableString += " />";
         return DataTableString;
      }
	}
}
