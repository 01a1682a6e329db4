/*
 * Compares and reconstructs states of history-tracked objects. CreateHistory reloads the stored
 * state of an existing object through GetPuvodniObjekt. It compares every eligible property as
 * text and returns one history item per changed value, all stamped with one sequence number:
 * GetPosledniZmena plus one. The VratStav methods work in the other direction. They sort a history
 * collection, walk it from its last item backwards and write each item's old value onto the object
 * until a date or an item ID is reached. The class holds no state and every method is static.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CYVETO.Sys;
using CYVETO.Sys.Data;

namespace CYVETO.CYVETOFramework
{
    //================================================================================================
    /// <summary>
    /// Statická utilita pro provádění akcí nad SmallHistoricObjects a SmallHistoricItems.
    /// </summary>
    public class SmallHistoricObjectUtils
    {
        #region Constructor

        /// <summary>
        /// The private constructor keeps the class from being instantiated, so its members are
        /// reached only through the type.
        /// </summary>
        private SmallHistoricObjectUtils()
        {
        }

        #endregion



        #region Procedure

        //------------------------------------------------------------------------------------------------
        /// <summary>
        /// Načte z db puvodní objekt.
        /// </summary>
        public static SmallHistoricObject GetPuvodniObjekt(SmallHistoricObject vzor)
        {
            // An empty data set shaped for the class of vzor is filled in the next step from
            // vzor's own serialized data set string, which gives the reload below a template that
            // matches the object.
            DataSetMain emptyDS = SmallBaseObjectUtils.GetEmptyDataSetForClass(vzor);

            emptyDS = SmallBaseObjectUtils.GetDataSetFromValuesInString(emptyDS, vzor.SerializovanyDataSet, false);

            SmallHistoricObject puvodniObjekt;
            // The clone of vzor built around the prepared data set is the object that gets
            // reloaded; vzor serves only as its template.
            puvodniObjekt = (SmallHistoricObject)SmallBaseObjectUtils.Clone(vzor, false, null, false, emptyDS);

            // VzorProZpetneNacteni holds the template only while ServerLoad reads the values
            // stored under vzor.ID, and is reset to null afterwards so the returned object keeps
            // no template set.
            puvodniObjekt.VzorProZpetneNacteni = emptyDS;
            puvodniObjekt.ServerLoad(vzor.ID);
            puvodniObjekt.VzorProZpetneNacteni = null;

            return puvodniObjekt;
        }
        //------------------------------------------------------------------------------------------------
        /// <summary>
        /// Vytvoří záznam změn do historie.
        /// </summary>
        /// <param name="novy">Aktuální kopie objektu, se kterým se pracuje na Commandu</param>
        public static SmallHistoricItemCollection CreateHistory(SmallHistoricObject novy)
        {
            // The flag that says whether anything differed is discarded here. No data set is
            // passed, so only writable properties are considered.
            bool ulozVzdy = true;
            return CreateHistory(novy, null, out ulozVzdy);
        }
        //------------------------------------------------------------------------------------------------

        public static SmallHistoricItemCollection CreateHistory(SmallHistoricObject novy, DataSetMain ds_novy, out bool ulozVzdy)
        {
            // A new object always reports ulozVzdy as true, because its creation is recorded even
            // though there is nothing to compare.
            ulozVzdy = true;
            SmallHistoricItemCollection kolekceZmen = null;
            // A new object has no stored state to reload, so its history comes from its own
            // ZalozeniObjektuVHistorii. Otherwise the stored state is read back first and compared
            // property by property.
            if (novy.JeToNovyObjekt)
            {
                // Jde o zalozeni noveho objektu, neni co porovnavat.
                kolekceZmen = novy.ZalozeniObjektuVHistorii(novy);
            }
            else
            {
                // Jde se o update nebo delete
                kolekceZmen = CreateHistory(novy, ds_novy, GetPuvodniObjekt(novy), out ulozVzdy);
            }
            return kolekceZmen;
        }

        public static SmallHistoricItemCollection CreateHistory(SmallHistoricObject novy, DataSetMain ds_novy, SmallHistoricObject puvodni, out bool ulozVzdy)
        {
            AvTrace.WriteToTrace("Begin Create histori", novy, novy.SessionId.ToString());
            SmallHistoricItemCollection kolekceZmen = new SmallHistoricItemCollection();

            //
            // Kontrola že se nejedná o stejné objekty
            // 
            if (novy.GetType() != puvodni.GetType())
            {
                // Values of novy are read through puvodni's descriptors and the other way round,
                // which works only for two objects of the same runtime type, hence this check.
                throw new Exception("CreateHistory dostala k porovnání dva objekty jiné třídy.");
            }

            //
            // Predpripravení proměnných pro práci s kolekcemi znaků dvou objektů
            // 
            int poradoveCisloZmeny = -99;   // Pokud -99 signalizuje že tato hodnota ještě nebyla použita
            // kódě z důvodu optimalizace se zjišťuje až při nalezení první změny.
            // Kód je programován tak aby pokud se poradoveCislo nepoužilo (zmena probehla bez update) tak
            // se nijak nenavyšovalo (na jednom updatu tedy z principu zasáhly historií všechny zmeny).

            ulozVzdy = false;
            // Both descriptor collections come from objects of the same type, so a name found in
            // pew is looked up in pol under the same name.
            PropertyDescriptorCollection pew = TypeDescriptor.GetProperties(novy);
            PropertyDescriptorCollection pol = TypeDescriptor.GetProperties(puvodni);

            string propertyName;
            PropertyDescriptor pd_puvodni;
            string puvodniValue;
            string novyValue;
            object puvodniValueObj;
            object novyValueObj;

            // When a data set is supplied, the columns of its first table can make a read-only
            // property eligible: a column of the same name that is not read-only lets it through.
            // With no data set or no tables, dc stays null and only writable properties count.
            DataColumnCollection dc = null;
            if (ds_novy != null && ds_novy.Tables.Count > 0)
            {
                dc = ds_novy.Tables[0].Columns;
            }

            foreach (PropertyDescriptor pd in pew)
            {
                propertyName = pd.Name;
                if ((!pd.IsReadOnly) || (dc != null && dc.Contains(propertyName) && !dc[propertyName].ReadOnly))
                {
                    // Names are compared in lower case, so ID, Id and id are all skipped. The
                    // seven names tested in this chain never produce history items.
                    if ("id" != propertyName.ToLower())
                    {
                        if ("autosavehistory" != propertyName.ToLower())
                        {
                            if ("sessionid" != propertyName.ToLower())
                            {
                                if ("deleted" != propertyName.ToLower())
                                {
                                    if ("execobjectname" != propertyName.ToLower())
                                    {
                                        if ("writedeletedrecordtodb" != propertyName.ToLower())
                                        {
                                            if ("textikknovemuzaznamu" != propertyName.ToLower())
                                            {
                                                // Both texts are reset for each property. A null
                                                // value is represented by an empty string, so null
                                                // and an empty string compare as equal and produce
                                                // no change.
                                                puvodniValueObj = null;
                                                novyValueObj = null;
                                                puvodniValue = "";
                                                novyValue = "";

                                                pd_puvodni = pol[propertyName];
                                                try
                                                {
                                                    // Values are compared by their ToString text. novy
                                                    // is read through puvodni's descriptor of the same
                                                    // name, and puvodni below through novy's descriptor.
                                                    novyValueObj = pd_puvodni.GetValue(novy);

                                                    if (novyValueObj != null)
                                                    {
                                                        novyValue = novyValueObj.ToString();
                                                    }
                                                }
                                                catch
                                                {
                                                    throw;
                                                }

                                                try
                                                {
                                                    puvodniValueObj = pd.GetValue(puvodni);

                                                    if (puvodniValueObj != null)
                                                    {
                                                        puvodniValue = puvodniValueObj.ToString();
                                                    }
                                                }
                                                catch
                                                {
                                                    throw;
                                                }


                                                // A new value equal to the AccessDeny marker of
                                                // DBString, DBDateTime or DBInt leaves the property
                                                // out, unless the data set column for it is
                                                // writable.
                                                bool accessDeny = novyValue == DBString.AccessDeny;
                                                if (!accessDeny)
                                                {
                                                    accessDeny = novyValue == DBDateTime.AccessDeny.ToString();
                                                }
                                                if (!accessDeny)
                                                {
                                                    accessDeny = novyValue == DBInt.AccessDeny.ToString();
                                                }

                                                if (!accessDeny || (dc != null && dc.Contains(propertyName) && !dc[propertyName].ReadOnly))
                                                {
                                                    // For decimal values, the decimal comma is replaced
                                                    // by a dot in both texts, so 1,5 and 1.5 compare as
                                                    // equal. The test looks only at the type of the
                                                    // stored value.
                                                    if (puvodniValueObj is decimal || puvodniValueObj is DBDecimal)
                                                    {
                                                        if (!String.IsNullOrEmpty(puvodniValue))
                                                        {
                                                            puvodniValue = puvodniValue.Replace(",", ".");
                                                        }
                                                        if (!String.IsNullOrEmpty(novyValue))
                                                        {
                                                            novyValue = novyValue.Replace(",", ".");
                                                        }
                                                    }

                                                    // Any textual difference marks the object for
                                                    // saving, even when no item is recorded. A read-only
                                                    // property let in by a writable data set column, or
                                                    // an access-denied one, sets ulozVzdy but gets no
                                                    // history item.
                                                    if (novyValue != puvodniValue)
                                                    {
                                                        ulozVzdy = true;
                                                        if ((!pd.IsReadOnly) && (!accessDeny))
                                                        {
                                                            // The object creates the item itself, so its class
                                                            // picks the item's concrete type. The item is tied
                                                            // to the stored object's ID.
                                                            SmallHistoricItem changeItem = novy.CreateNewHistoricItem();
                                                            changeItem.IDObjektu = puvodni.ID;
                                                            // Old and new values are stored as null rather than
                                                            // as an empty string when the underlying object was
                                                            // null, so the item keeps a difference that the text
                                                            // comparison above ignores.
                                                            if (puvodniValueObj != null)
                                                            {
                                                                changeItem.StaraHodnota = puvodniValue;
                                                            }
                                                            else
                                                            {
                                                                changeItem.StaraHodnota = null;
                                                            }
                                                            if (novyValueObj != null)
                                                            {
                                                                changeItem.NovaHodnota = novyValue;
                                                            }
                                                            else
                                                            {
                                                                changeItem.NovaHodnota = null;
                                                            }
                                                            changeItem.Property = propertyName;
                                                            // The sequence number is fetched only on the first
                                                            // change found and then reused, so all items of one
                                                            // call share it and an unchanged object causes no
                                                            // query. Example: if the highest stored number is 4,
                                                            // every item of this call gets 5.
                                                            if (poradoveCisloZmeny == -99)
                                                            {
                                                                poradoveCisloZmeny = GetPosledniZmena(novy);
                                                                poradoveCisloZmeny++;
                                                            }
                                                            changeItem.PoradoveCisloZmeny = poradoveCisloZmeny;
                                                            kolekceZmen.AddItem(changeItem);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            AvTrace.WriteToTrace("End Create histori", novy, novy.SessionId.ToString());
            return kolekceZmen;
        }

        //------------------------------------------------------------------------------------------------
        /// <summary>
        /// Získání posledního pořadového čísla změny na objektu
        /// </summary>
        /// <param name="objekt">Objekt u kterého se hledá poslední pořadové číslo</param>
        public static int GetPosledniZmena(SmallHistoricObject objekt)
        {
            // The result stays 0 when no rows come back, so the first recorded change of an object
            // gets 1 from CreateHistory.
            int max = 0;
            DataTable dt = null;
            // There are three ways to read the number. With a history object name, the maximum is
            // either requested from the database with the vratMaxPoradoveCisloZmeny parameter or
            // computed here over all history rows. Without one, cHistoryGeneral is queried with
            // the object name as a parameter.
            if (objekt.SQLObjectNameOfHistory.Length > 0)
            {
                if (objekt.UseHistoryVratMaxPoradoveCisloZmeny)
                {
                    Hashtable para = new Hashtable();
                    para.Add("vratMaxPoradoveCisloZmeny", true);
                    dt = cBaseDataCommunication.VratTabulkuZSQL(objekt.ID, objekt.SQLObjectNameOfHistory, objekt.SessionId, null, para);
                    if (dt.Rows.Count > 0)
                    {
                        // Only the first row is read, and the column value is unboxed directly, so
                        // it must hold an Int32.
                        max = (Int32)dt.Rows[0]["maxPoradoveCisloZmeny"];
                    }
                }
                else
                {
                    dt = cBaseDataCommunication.VratTabulkuZSQL(objekt.ID, objekt.SQLObjectNameOfHistory, objekt.SessionId);
                    if (dt.Rows.Count > 0)
                    {
                        // Example: rows numbered 1, 3 and 2 give 3.
                        foreach (DataRow row in dt.Rows)
                        {
                            max = Math.Max(max, Convert.ToInt32(row["PoradoveCisloZmeny"]));
                        }
                    }
                }
            }
            else// Jinak vracime z proc                
            {
                Hashtable para = new Hashtable();
                // The name passed under object is SQLObjectNameForHistory, not the
                // SQLObjectNameOfHistory tested above.
                para.Add("object", objekt.SQLObjectNameForHistory);
                para.Add("vratMaxPoradoveCisloZmeny", true);
                dt = cBaseDataCommunication.VratTabulkuZSQL(objekt.ID, "cHistoryGeneral", objekt.SessionId, null, para);
                if (dt.Rows.Count > 0)
                {
                    max = (Int32)dt.Rows[0]["maxPoradoveCisloZmeny"];
                }
            }
            return max;
        }

        //------------------------------------------------------------------------------------------------	
        /// <summary>
        /// Vrací stav objektu od jeho vytvoření až po událost s danym uid.
        /// </summary>
        /// <param name="objekt">Objekt, jehož stav se vrací.</param>
        public static void VratStavPredID(ref SmallHistoricObject objekt, string uid, SmallHistoricItemCollection kolekce)
        {
            // The 1 January 1900 bound stops the walk only at items dated on or before that day.
            // Otherwise the walk ends at the item with the given uid or after the first item.
            VratStavPredID(ref objekt, uid, new DateTime(1900, 1, 1), kolekce);
        }
        //------------------------------------------------------------------------------------------------
        /// <summary>
        /// Vrací stav objektu od jeho vytvoření až po dané datum.
        /// </summary>
        /// <param name="objekt">Objekt, jehož stav se vrací.</param>
        public static void VratStavNaDatum(ref SmallHistoricObject objekt, DateTime datum, SmallHistoricItemCollection kolekce)
        {
            // Without a uid, only the date ends the walk early.
            VratStavPredID(ref objekt, null, datum, kolekce);
        }
        //------------------------------------------------------------------------------------------------
        /// <summary>
        /// Vrací stav objektu od jeho vytvoření až po dané datum nebo uid.
        /// </summary>
        /// <param name="objekt">Objekt, jehož stav se vrací.</param>
        public static void VratStavPredID(ref SmallHistoricObject objekt, string uid, DateTime neboDatum, SmallHistoricItemCollection kolekce)
        {
            if (uid == null)
            {
                // A null uid is replaced by a fixed string, so the ID comparison at the end of
                // each step works on a non-null value.
                uid = "MICULIJEHO_NONSENSE";
            }
            if (kolekce == null)
            {
                // When no collection is passed, the object's history is loaded through the proxy.
                kolekce = SmallHistoricObjectSingl_Proxy.LoadHistory(objekt);
            }
            // The collection is sorted in place through the item comparison, and the loop starts
            // at the last sorted item, undoing that change first.
            kolekce.SeradChronologicky();

            for (Int32 x = kolekce.Items.Length - 1; x >= 0; x--)
            {
                SmallHistoricItem item = kolekce.Items[x];

                // An item dated on or before the bound is not undone and ends the walk, so it and
                // every earlier item stay applied. Example: for items at 10:00, 11:00 and 12:00
                // and a bound of 10:30, the 12:00 and 11:00 changes are undone and the object
                // shows its 10:30 state.
                if (item.Time <= neboDatum)
                {
                    return;
                }
                // The descriptor is looked up by the item's property name. A name the object does
                // not have yields null.
                PropertyDescriptorCollection pew = TypeDescriptor.GetProperties(objekt);
                try
                {
                    // The type is taken from the property declaration, so a current null value is
                    // handled too; a null old value goes to the default branch and is set as null.
                    switch (item.StaraHodnota == null ? "" : pew[item.Property].PropertyType.ToString())
                    {
                        // Int32 and DateTime old values are converted from their text with
                        // Convert, which uses the current culture.
                        case "System.Int32":
                            pew[item.Property].SetValue(objekt, Convert.ToInt32(item.StaraHodnota));
                            break;
                        case "System.DateTime":
                            pew[item.Property].SetValue(objekt, Convert.ToDateTime(item.StaraHodnota));
                            break;
                        // The framework DB types are built from the stored text through their
                        // explicit conversion from string.
                        case "CYVETO.CYVETOFramework.DBBool":
                            // A null StaraHodnota does not reach these branches.
                            DBBool dbBool = (DBBool)item.StaraHodnota.ToString();
                            pew[item.Property].SetValue(objekt, dbBool);
                            break;
                        case "CYVETO.CYVETOFramework.DBGuid":
                            DBGuid dbGuid = (DBGuid)item.StaraHodnota.ToString();
                            pew[item.Property].SetValue(objekt, dbGuid);
                            break;
                        case "CYVETO.CYVETOFramework.DBInt":
                            DBInt dbInt = (DBInt)item.StaraHodnota.ToString();
                            pew[item.Property].SetValue(objekt, dbInt);
                            break;
                        case "CYVETO.CYVETOFramework.DBString":
                            DBString dbString = (DBString)item.StaraHodnota.ToString();
                            pew[item.Property].SetValue(objekt, dbString);
                            break;
                        case "CYVETO.CYVETOFramework.DBDateTime":
                            DBDateTime dbDateTime = (DBDateTime)item.StaraHodnota.ToString();
                            pew[item.Property].SetValue(objekt, dbDateTime);
                            break;
                        case "CYVETO.CYVETOFramework.DBDecimal":
                            DBDecimal dbDecimal = (DBDecimal)item.StaraHodnota.ToString();
                            pew[item.Property].SetValue(objekt, dbDecimal);
                            break;

                        // Any other type is converted from the stored text by the property's
                        // TypeConverter with invariant culture. String properties take the text as
                        // it is, and a null old value is set as null.
                        default:
                            object staraHodnota = item.StaraHodnota;
                            if (staraHodnota != null && pew[item.Property].PropertyType != typeof(string))
                            {
                                staraHodnota = pew[item.Property].Converter.ConvertFromInvariantString(item.StaraHodnota.ToString());
                            }
                            pew[item.Property].SetValue(objekt, staraHodnota);
                            break;

                    }
                }
                catch (NullReferenceException)
                {
                }
                catch
                {
                    // A NullReferenceException, such as the one from a property name not found on
                    // the object, is ignored and the walk goes on. Any other failure is rethrown
                    // as one exception that names the current value's type, the property, the old
                    // value and the history item's ID.
                    Exception ee = new Exception("Při rollbacku v historii se nepodařilo přiřadit hodnotu. Typ " + pew[item.Property].GetValue(objekt).GetType().ToString()
                                                    + ", Název vlastnosti: " + item.Property + ", Hodnota: '" + item.StaraHodnota + "', ID v tabulce:" + item.ID
                                                    );
                    throw ee;
                }

                //
                // Kontrola změn je aktuální item byl item na který byl požadován rollback
                //
                if (item.ID == uid)
                {
                    // The item with the requested uid has already been undone here, so the object
                    // is left in its state just before that event.
                    return;
                }
            }
        }

        //------------------------------------------------------------------------------------------------
        #endregion

    }
    //================================================================================================
}
