using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Collections;
using CYVETO.Sys.Data;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    public class SmallBaseObjectUtils
    {
        /// <summary>
        /// Private constructor, so the class is never instantiated and all members are used
        /// statically.
        /// </summary>
        private SmallBaseObjectUtils()
        {
        }

        public static string GetStringFromValuesInDataSet(
            System.Data.DataSet ds)
        {
            // The result is empty when the DataSet has no tables or its first table has no rows.
            string staralString = "";
            if (ds.Tables.Count > 0)
            {
                char separator = '\u0011';
                int j = 0;
                while (j < ds.Tables[0].Rows.Count)
                {
                    for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                    {
                        staralString += ds.Tables[0].Rows[j][i].ToString();
                        if (i < ds.Tables[0].Columns.Count - 1)
                        {
                            staralString += separator;
                        }
                    }
                    // The break ends the while after its first pass, so only row 0 of table 0 is
                    // ever read.
                    break;
                }
            }
            return staralString;
        }

        public static DataSetMain GetDataSetFromValuesInString(DataSetMain zdroj,
            string values)
        {
            // Defaults to working on a schema copy, leaving zdroj itself unchanged.
            return SmallBaseObjectUtils.GetDataSetFromValuesInString(zdroj, values, true);
        }

        public static DataSetMain GetDataSetFromValuesInString(DataSetMain zdroj,
            string values,
            bool vytvorSiCopii)
        {
            DataSetMain povrchova = zdroj;
            // When true, a new DataSetMain gets schema-only clones of every source table. When
            // false, zdroj itself is cleared of all rows and reused, so the caller's data is lost.
            if (vytvorSiCopii)
            {
                povrchova = new DataSetMain();
                foreach (DataTable tb in zdroj.Tables)
                {
                    povrchova.Tables.Add(tb.Clone());
                }
            }
            else
            {
                povrchova.Clear();
            }
            // An empty string leaves every table without rows.
            if (values.Length > 0)
            {
                object[] udaje = values.Split(new char[] { '\u0011' });
                DataRow dr = povrchova.Tables[0].NewRow();
                // The row is added and accepted before any field is set, so the assignments below
                // leave it in the Modified state rather than Added.
                povrchova.Tables[0].Rows.Add(dr);
                povrchova.AcceptChanges();
                int i = 0;
                foreach (object item in udaje)
                {
                    // An empty field, the form DBNull takes in GetStringFromValuesInDataSet, is
                    // turned back into DBNull. For this reason an empty string value cannot
                    // round-trip. Fields map to columns by position, and more fields than columns
                    // makes the DataRow indexer throw.
                    if (item.ToString() == System.DBNull.Value.ToString())
                    {
                        dr[i] = System.DBNull.Value;
                    }
                    else
                    {
                        dr[i] = item;
                    }
                    i++;
                }
            }
            return povrchova;
        }

        /// <summary>
        /// Returns a data copy of the cached empty dataset for the object's
        /// ObjectNameProCacheDatasetu key.
        /// </summary>
        public static DataSetMain GetEmptyDataSetForClass(SmallBaseObject vzor)
        {
            DataSetMain kopie = null;
            // When the cache is missing or lacks the key, LoadNaprazdno is called first; the next
            // check relies on that call to add the entry.
            if (cBaseDataCommunication.cacheProFillEmpty == null
                || (!cBaseDataCommunication.cacheProFillEmpty.ContainsKey(vzor.ObjectNameProCacheDatasetu)))
            {
                //jeste se nezavolalo a neposilalo se na server 
                vzor.LoadNaprazdno();
            }
            // If the entry is still absent, the method returns null.
            if (cBaseDataCommunication.cacheProFillEmpty.ContainsKey(vzor.ObjectNameProCacheDatasetu))
            {
                kopie = new DataSetMain();
                DataSet objDataSet = (DataSet)cBaseDataCommunication.cacheProFillEmpty[vzor.ObjectNameProCacheDatasetu];
                foreach (DataTable tb in objDataSet.Tables)
                {
                    // Copy duplicates schema and rows, so callers can change the result without
                    // touching the cached DataSet.
                    kopie.Tables.Add(tb.Copy());
                }
            }

            return kopie;
        }

        /// <summary>
        /// Udela kopii vzoroveho objektu. Podle zadanych vlastnosti udela kopii vlastnosti.
        /// </summary>
        /// <param name="vzor">Vchozi objekt</param>
        /// <param name="CopyProperties">Jestli se maji kopirovat vlatnosti</param>
        /// <param name="_list_Property">Vlastnosti ke kopirovani</param>
        /// <param name="nekopirovatVubecVlastnosti">Jestli se nemají kopirovat vůbec žádné vlastnosti</param>
        public static SmallBaseObject Clone(
        SmallBaseObject vzor,
        bool CopyProperties,
        List<string> _list_Property,
        bool nekopirovatVubecVlastnosti,
        DataSetMain objDataSet_vzor)
        {
            // The copy is created by reflection. A SmallHistoricItem gets the constructor
            // (SQLObjectName, CloneGuid), other types get (CloneGuid), and if no such constructor
            // exists the parameterless one is used.
            AvTrace.WriteToTrace("Begin Clone", vzor);
            SmallBaseObject kopie = null;
            try
            {
                if (vzor is SmallHistoricItem)
                {
                    kopie = (SmallBaseObject)Activator.CreateInstance(vzor.GetType(), new object[] { vzor.SQLObjectName, cBaseDataCommunication.CloneGuid });
                }
                else
                {
                    kopie = (SmallBaseObject)Activator.CreateInstance(vzor.GetType(), new object[] { cBaseDataCommunication.CloneGuid });
                }
            }
            catch (MissingMethodException)
            { //neexistuje constructor s parametrem id
                kopie = (SmallBaseObject)Activator.CreateInstance(vzor.GetType());
            }
            AvTrace.WriteToTrace("Clone po create instance", vzor);
            // When nekopirovatVubecVlastnosti is true, only the new-object flag and SessionId
            // below are carried over.
            if (!nekopirovatVubecVlastnosti)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(vzor);
                // CloneGuid serves as the copy's session while properties are set; the real
                // SessionId is restored after the loop.
                kopie.SessionId = cBaseDataCommunication.CloneGuid;
                DataRow dr = null;
                // Only row 0 of table 0 of objDataSet_vzor is used as an alternative source of
                // values.
                if (objDataSet_vzor != null && objDataSet_vzor.Tables.Count > 0 && objDataSet_vzor.Tables[0].Rows.Count > 0)
                {
                    dr = objDataSet_vzor.Tables[0].Rows[0];
                }
                foreach (PropertyDescriptor pd_member in properties)
                {
                    string name = pd_member.Name;
                    // Read-only properties and SessionId are never copied. This includes those
                    // marked ReadOnly(true), which TypeDescriptor reports as read-only.
                    if (!pd_member.IsReadOnly && name.ToLower() != "sessionid")
                    {
                        // These four flags are copied by direct assignment rather than through the
                        // descriptor. All of them except writedeletedrecordtodb are copied only
                        // when the source is a SmallHistoricObject.
                        if (name.ToLower() == "autosavehistory" || name.ToLower() == "deleted" || name.ToLower() == "writedeletedrecordtodb" ||
                            name.ToLower() == "textikknovemuzaznamu")
                        {
                            // _list_Property is checked with the lowercased property name, so its
                            // entries must be lowercase to match.
                            if (CopyProperties || (_list_Property != null && _list_Property.Contains(name.ToLower())))
                            {
                                if (name.ToLower() == "writedeletedrecordtodb")
                                {
                                    kopie.WriteDeletedRecordToDB = vzor.WriteDeletedRecordToDB;
                                }
                                if (vzor is SmallHistoricObject)
                                {
                                    if (name.ToLower() == "autosavehistory")
                                    {
                                        ((SmallHistoricObject)kopie).AutoSaveHistory = ((SmallHistoricObject)vzor).AutoSaveHistory;
                                    }
                                    if (name.ToLower() == "textikknovemuzaznamu")
                                    {
                                        ((SmallHistoricObject)kopie).TextikKNovemuZaznamu = ((SmallHistoricObject)vzor).TextikKNovemuZaznamu;
                                    }
                                    if (name.ToLower() == "deleted")
                                    {
                                        ((SmallHistoricObject)kopie).Deleted = ((SmallHistoricObject)vzor).Deleted;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (CopyProperties || (_list_Property != null && _list_Property.Contains(name.ToLower())))
                            {
                                object obj = null;
                                // A column of the same name in the supplied row takes precedence
                                // over the source object's current property value.
                                if (dr != null && dr.Table.Columns.Contains(name))
                                {
                                    obj = dr[name];
                                }
                                else
                                {
                                    obj = pd_member.GetValue(vzor);
                                }
                                // DataSets are copied and SmallBaseObject values are cloned with
                                // Clone(true). All other values, including other reference types,
                                // are assigned as they are and so shared with the source.
                                if (obj is DataSet)
                                {
                                    pd_member.SetValue(kopie, ((DataSet)obj).Copy());
                                }
                                else if (obj is SmallBaseObject)
                                {
                                    pd_member.SetValue(kopie, ((SmallBaseObject)obj).Clone(true));
                                }
                                else
                                {
                                    pd_member.SetValue(kopie, obj);
                                }
                            }
                            else if (pd_member.PropertyType == typeof(SmallBaseObject))
                            { //nekopiruje - to se týká hlavne typu SessionInfo - musí se uvnitř objektu naplnit SessionID
                                SmallBaseObject podrizenaKopie = (SmallBaseObject)pd_member.GetValue(kopie);
                                if (podrizenaKopie != null)
                                {
                                    podrizenaKopie.SessionId = vzor.SessionId;
                                }
                            }
                        }
                    }
                }//end foreach
            }//end if nekopirovatVubecVlastnosti
            // These two values are always taken from the source and overwrite the CloneGuid
            // session set before the loop.
            kopie.jeToNovyObjekt = vzor.jeToNovyObjekt;
            kopie.SessionId = vzor.SessionId;
            AvTrace.WriteToTrace("End Clone", vzor, vzor.SessionId.ToString());
            return kopie;
        }// end function

        public static void WriteRecordToDB(SmallBaseObject delObj, DataSet objDataSet)
        {
            // Writes one cDeletedRecords entry in the deleted object's session. It is stamped with
            // server time, a null login, the SQL object name and the row text from getRowString,
            // then saved with ServerSave.
            cDeletedRecords zaznam = new cDeletedRecords(delObj.SessionId);
            zaznam.Datum = (DBDateTime)Enviroment.ServerInfo.Now.ToString();
            zaznam.LoginName = DBString.Null;
            zaznam.SqlObjectName = delObj.SQLObjectName;
            string stringObj = getRowString(delObj, objDataSet);
            zaznam.ColumnsString = stringObj;
            zaznam.ServerSave();
        }

        /// <summary>
        /// Builds a pseudo-XML element such as &lt;cX id="1" a="b" /&gt;. Values are escaped as
        /// markup, so a quote inside a value stays inside its attribute.
        /// </summary>
        private static string getRowString(SmallBaseObject delObj, DataSet objDataSet)
        {
            // Example: SQLObjectName "cX" and a row with id=1 and a="x<y" give <cX id="1"
            // a="x&lt;y" />. With no tables or no rows the result is just <cX />.
            string radek = "<" + delObj.SQLObjectName;
            if (objDataSet.Tables.Count > 0 && objDataSet.Tables[0].Rows.Count > 0)
            {
                DataRow dr = objDataSet.Tables[0].Rows[0];
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    radek += " " + dc.ColumnName + "=\"" + System.Security.SecurityElement.Escape(dr[dc.ColumnName].ToString()) + "\"";
                }
            }
            radek += " />";
            return radek;
        }

        #region logika prace s platnosti od do folder zaznamu a podrizenych zaznamu
        /// <summary>
        /// Whether a child takes the parent's new bound (jeOd: PlatnostOd, else PlatnostDo): a cleared
        /// bound reaches the children whose bound equalled the old one; a narrowed bound reaches those
        /// that lie outside it; a widened or unchanged bound reaches none.
        /// </summary>
        public static bool ZmenitPlatnost(DBDateTime puvodni, DBDateTime nova, DBDateTime podrizena, bool jeOd)
        {
            // If both values have the same text, the bound did not change and no child is touched.
            if (puvodni.Value.ToString() == nova.Value.ToString()) return false;
            // A cleared bound reaches a child only if the child has a value on the same day as the
            // old bound. With old Od 1.3., a child Od of 1.3. gives true and 5.3. gives false.
            if (nova.IsNull) return !podrizena.IsNull && podrizena.ToDateTime().Date == puvodni.ToDateTime().Date;
            // A widened or equal new bound gives false. For Od with old 1.3. and new 1.2. the
            // result is false. This check compares full date-times, while the other checks compare
            // dates only.
            if (!puvodni.IsNull && (jeOd ? puvodni.ToDateTime() >= nova.ToDateTime() : puvodni.ToDateTime() <= nova.ToDateTime())) return false;
            // A narrowed or newly set bound reaches children with no value or lying outside it.
            // With Od new 1.4., a child at 15.3. or null gives true and one at 10.4. gives false;
            // Do mirrors this with "later than".
            return podrizena.IsNull || (jeOd ? podrizena.ToDateTime().Date < nova.ToDateTime().Date : podrizena.ToDateTime().Date > nova.ToDateTime().Date);
        }

        /// <summary>
        /// Brings every descendant of vrchniObjekt, at all depths, within the parent's
        /// PlatnostOd/PlatnostDo range. Descendants are found through the parent-id column
        /// _sloupecProFiltr, and each one is compared with the top object, not with its direct
        /// parent.
        /// </summary>
        public static Dictionary<string, IPlatnostOdDo> NastavPlatnostPodrizenym(IPlatnostOdDo vrchniObjekt, string _sloupecProFiltr)
        {
            Dictionary<string, IPlatnostOdDo> vrchniDictionary =
                new Dictionary<string, IPlatnostOdDo>();
            //zjistim si vsechny záznamy
            DataTable vrch = cBaseDataCommunication.VratTabulkuZSQL(
                    vrchniObjekt.SQLObjectName,
                    vrchniObjekt.SessionId);

            SmallBaseObject small = (SmallBaseObject)vrchniObjekt;

            SmallBaseObject cloneSMall = (SmallBaseObject)small.Clone();
            // This copy, loaded by ID, supplies the parent's stored bounds, which are used below
            // to decide which children to clear. The in-memory vrchniObjekt supplies the new
            // bounds.
            IPlatnostOdDo _object = (IPlatnostOdDo)cloneSMall.ClientLoad(small.ID);

            DataTable newTab = new DataTable();
            newTab.Columns.Add("poradi", typeof(int));
            newTab.Columns.Add("id", typeof(Guid));
            // Fills newTab with every descendant id in depth-first order; the top object itself is
            // not included.
            pridejPodrizeneDoDataTable(small.ID, _sloupecProFiltr, vrch, newTab);
   
            foreach (DataRow dr in newTab.Rows)
            {
                SmallBaseObject smallPodrizeny = (SmallBaseObject)small.Clone();
                IPlatnostOdDo podrizenejPlatObject = (IPlatnostOdDo)smallPodrizeny.ClientLoad(dr["id"].ToString());

                if (!vrchniObjekt.PlatnostOd.IsNull)
                {
                    //pokud uz nakonfigurovana je, tak se musi nastavovat vzdy.
                    if (podrizenejPlatObject.PlatnostOd.IsNull)
                    {
                        //prirazuje se rodici
                        podrizenejPlatObject.PlatnostOd = vrchniObjekt.PlatnostOd;
                    }
                    // If the child's Od is null or earlier than the parent's, it is raised to the
                    // parent's Od, so a child can never start before the parent.
                    if (((DBBool)(podrizenejPlatObject.PlatnostOd < vrchniObjekt.PlatnostOd)))
                    {
                        //prirazuje se rodici
                        podrizenejPlatObject.PlatnostOd = vrchniObjekt.PlatnostOd;
                    }
                }
                if (vrchniObjekt.PlatnostOd.IsNull)
                {
                    //pokud uz je nastavena, tak se musi nastavit vzdy.
                    if ((!podrizenejPlatObject.PlatnostOd.IsNull)
                        && podrizenejPlatObject.PlatnostOd == _object.PlatnostOd)
                    {
                        //smazat podrizenym
                        podrizenejPlatObject.PlatnostOd = DBDateTime.Null;
                    }
                }

                if (!vrchniObjekt.PlatnostDo.IsNull)
                {
                    //pouze pokud se nastavi
                    if (podrizenejPlatObject.PlatnostDo.IsNull)
                    {
                        //prirazuje se rodici
                        podrizenejPlatObject.PlatnostDo = vrchniObjekt.PlatnostDo;
                    }
                    // Mirrors the Od rule: a null or later child Do is lowered to the parent's Do.
                    if (((DBBool)(podrizenejPlatObject.PlatnostDo > vrchniObjekt.PlatnostDo)))
                    {
                        //prirazuje se rodici
                        podrizenejPlatObject.PlatnostDo = vrchniObjekt.PlatnostDo;
                    }
                }

                if (vrchniObjekt.PlatnostDo.IsNull)
                {
                    if ((!podrizenejPlatObject.PlatnostDo.IsNull)
                        && podrizenejPlatObject.PlatnostDo == _object.PlatnostDo)
                    {
                        //smazat
                        podrizenejPlatObject.PlatnostDo = DBDateTime.Null;
                    }
                }
                // Every descendant is added whether or not it changed, keyed by its ID.
                vrchniDictionary.Add(podrizenejPlatObject.ID, podrizenejPlatObject);

            }
            return vrchniDictionary;
        }

        /// <summary>
        /// rekurzivně vyberu do datatabulky
        /// </summary>
        /// <param name="_nadrizeneID"></param>
        /// <param name="_zdrojovaTable"></param>
        /// <param name="_cilovaTable"></param>
        private static void pridejPodrizeneDoDataTable(string _nadrizeneID,
            string _sloupecProFiltr,
            DataTable _zdrojovaTable,
            DataTable _cilovaTable)
        {//pokud je podrizeno, pak je pakodano do linearni tabulky

            // Appends the rows whose _sloupecProFiltr equals _nadrizeneID and, after each one,
            // recurses into its own children, giving a pre-order walk. poradi is the row count
            // before the add. For A with children B and C, where B has child D, the order is B=0,
            // D=1, C=2.
            DataView dv = new DataView(_zdrojovaTable);
            dv.Sort = _sloupecProFiltr;
            // The ID is placed in quotes inside a DataView filter expression; the column name is
            // inserted as it stands.
            dv.RowFilter = string.Format(" {0} = '{1}' ", _sloupecProFiltr, _nadrizeneID);
            if (dv.Count > 0)
            {
                foreach (DataRowView dataRowVi in dv)
                {
                    DataRow dataRow = _cilovaTable.NewRow();
                    dataRow["id"] = dataRowVi["id"];
                    dataRow["poradi"] = _cilovaTable.Rows.Count;
                    _cilovaTable.Rows.Add(dataRow);
                    pridejPodrizeneDoDataTable(dataRowVi["id"].ToString(), _sloupecProFiltr, _zdrojovaTable, _cilovaTable);
                }
            }
        }



        public static Dictionary<string, IPlatnostOdDo> NastavPlatnostZavislymZaznamum(IPlatnostOdDo _nadrizenyObjekt, IPlatnostOdDo _zavislyObjekt, TabulkyPlatnostOdDo _polozka)
        {
            Dictionary<string, IPlatnostOdDo> _zavisle = new Dictionary<string, IPlatnostOdDo>();
            // Fills a fresh dictionary through the overload below.
            NastavPlatnostZavislymZaznamum(_zavisle, _nadrizenyObjekt, _zavislyObjekt, _polozka);
            return _zavisle;
        }
        public static void NastavPlatnostZavislymZaznamum(Dictionary<string, IPlatnostOdDo> _dictionaryPodrizenych, 
            IPlatnostOdDo _nadrizenyObjekt, IPlatnostOdDo _zavislyObjekt, TabulkyPlatnostOdDo _polozka)
        {
            // One parameter table is shared by the Od pass and the Do pass; each pass overwrites
            // "datum" and "od" in place.
            Hashtable _adp = new Hashtable();
            _adp.Add("polozka", _polozka.ToString());
            _adp.Add("idecko", _nadrizenyObjekt.ID);
            _adp.Add("datum", "");
            _adp.Add("od", true);
            SmallBaseObject _zavislySmall = (SmallBaseObject)_zavislyObjekt;
            // Both passes write into the same dictionary, so a record hit by both gets both bounds
            // set on one object.
            nastavPlatnostZavislymZaznamumOdDo(_dictionaryPodrizenych, _nadrizenyObjekt, _adp, _zavislySmall, true);
            nastavPlatnostZavislymZaznamumOdDo(_dictionaryPodrizenych, _nadrizenyObjekt, _adp, _zavislySmall, false);
        }

        private static void nastavPlatnostZavislymZaznamumOdDo(Dictionary<string, IPlatnostOdDo> _dictionaryPodrizenych, 
             IPlatnostOdDo _nadrizenyObjekt, Hashtable _adp, SmallBaseObject _zavislySmall,  bool _Od)
        {
            string idecko;
            DBDateTime _hodnota;

            if (_Od)
            {
                _hodnota = _nadrizenyObjekt.PlatnostOd;
                _adp["od"] = true;
            }
            else
            {
                _hodnota = _nadrizenyObjekt.PlatnostDo;
                _adp["od"] = false;
            }
            // A null bound makes the pass do nothing, so clearing a parent's bound never reaches
            // the dependent records.
            if (!_hodnota.IsNull)
            {
                _adp["datum"] = _hodnota.ToDateTime();
                // The query "cGeneralPlatnostOdDo" receives the table name (polozka), the parent
                // ID, the date and the Od/Do flag, and returns the ids whose bound is to be set.
                DataTable dtb = cBaseDataCommunication.VratTabulkuZSQL("cGeneralPlatnostOdDo", _nadrizenyObjekt.SessionId, (string)null, _adp);

                foreach (DataRow dr in dtb.Rows)
                {
                    idecko = dr["id"].ToString();
                    // A record already in the dictionary is updated there. Any other record is
                    // loaded through a clone of the dependent object and then added.
                    if (_dictionaryPodrizenych.ContainsKey(idecko))
                    {
                        if (_Od)
                        {
                            _dictionaryPodrizenych[idecko].PlatnostOd = _hodnota;
                        }
                        else
                        {
                            _dictionaryPodrizenych[idecko].PlatnostDo = _hodnota;
                        }
                    }
                    else
                    {
                        SmallBaseObject smallp = (SmallBaseObject)_zavislySmall.Clone();
                        IPlatnostOdDo _zavislyobject = (IPlatnostOdDo)smallp.ClientLoad(idecko);
                        if (_Od)
                        {
                            _zavislyobject.PlatnostOd = _hodnota;
                        }
                        else
                        {
                            _zavislyobject.PlatnostDo = _hodnota;
                        }
                        _dictionaryPodrizenych.Add(idecko, _zavislyobject);
                    }
                }
            }    
        }
        #endregion

        /// <summary>
        /// Returns every descendant of vrchniSmall, keyed 0, 1, 2 and so on, in reverse pre-order,
        /// so each record comes before its own parent. For A with B (child D) and C, the order is
        /// C=0, D=1, B=2. The top object itself is not returned.
        /// </summary>
        public static SortedDictionary<int, SmallBaseObject> VratPodrizeneKeSmazani(
            SmallBaseObject vrchniSmall,
            string _sloupecProFiltr)
        {

            SortedDictionary<int, SmallBaseObject> _dict = new SortedDictionary<int, SmallBaseObject>();
            DataTable vrch = cBaseDataCommunication.VratTabulkuZSQL(
                vrchniSmall.SQLObjectName,
                vrchniSmall.SessionId);

            DataTable tbl = new DataTable();
            tbl.Columns.Add("poradi", typeof(int));
            tbl.Columns.Add("id", typeof(Guid));
            pridejPodrizeneDoDataTable(vrchniSmall.ID, _sloupecProFiltr, vrch, tbl);

            DataView dv = new DataView(tbl);
            // Descending poradi reverses the depth-first order built by
            // pridejPodrizeneDoDataTable.
            dv.Sort = "poradi desc";
            int poradi = 0;

            foreach (DataRowView dr in dv)
            {
                SmallBaseObject smallPodrizeny = (SmallBaseObject)vrchniSmall.Clone();
                SmallBaseObject _object = smallPodrizeny.ClientLoad(dr["id"].ToString());
                _dict.Add(poradi++, _object);
            }

            return _dict;
        }

        /// <summary>
        /// Valid means today's server date lies within the bounds, both ends inclusive and compared
        /// as dates only; a null bound is open. With today 10.5., Od 10.5. is valid and Do 9.5. is
        /// not.
        /// </summary>
        public static bool isPlatny(IPlatnostOdDo _object)
        {
            bool _platny = true;
            DateTime dt;
            dt = Enviroment.ServerInfo.Now.Date;
            if ((!_object.PlatnostOd.IsNull && (_object.PlatnostOd.ToDateTime().Date > dt))
                || (!_object.PlatnostDo.IsNull && (_object.PlatnostDo.ToDateTime().Date < dt)))
            {
                _platny = false;
            }

            return _platny;
        }

        /// <summary>
        /// Each member's name goes through ToString as the "polozka" parameter of
        /// cGeneralPlatnostOdDo, so renaming a member changes the value the query receives.
        /// </summary>
        public enum TabulkyPlatnostOdDo
        {
            //toto jsou pouze vzorove tabulky, ktere se pouzivaji ke stejnym operacim
            UTucet_UToperace,
            UTucet_UTucet,
            UTucet_UTucetStatPrirazeni,
            UTPomStatPrehCislo_UTucetStatPrirazeni,


        }
    }
}
