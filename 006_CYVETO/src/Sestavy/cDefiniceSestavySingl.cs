/*
 * Runs on the server and loads report definitions: first the header through the definition's own
 * ServerLoad, then its filter columns and sort columns from two data stores keyed by the
 * report-list id. A definition can be reached by its id or by IDProc, which a lookup first
 * resolves to an id. The two VratDefiniciSestavyZID overloads differ only in how the
 * DefiniceSestavy is constructed before that same load. Separately, the class that fills and draws
 * a report's filter is created by loading the named DLL from the application folder and
 * instantiating the named type through reflection.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.Sestavy
{
    /// <summary>
    /// Metody pro práci se sestavami - singleton.
    /// </summary>
    [ServerSideAttribute(ServerMode.RunOnServer)]
    internal class cDefiniceSestavySingl : CYVETO.CYVETOFramework.cBaseForSingl
    {

        public cDefiniceSestavySingl()
        {
        }


        /// <summary>
        /// Naplní definici podle její identifikace.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns> 
        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public DefiniceSestavy VratDefiniciSestavyZID(string id,CYVETO.CYVETOFramework.DBGuid sId)
        {
            DefiniceSestavy definiceSestavy = new DefiniceSestavy(sId);
            LoadDefiniciSestavyZID(definiceSestavy, id);
            return definiceSestavy;
        }


        /// <summary>
        /// Naplní definici podle její identifikace.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns> 
        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public DefiniceSestavy VratDefiniciSestavyZID(string id, CYVETO.CYVETOFramework.DBGuid sId, CYVETO.CYVETOFramework.DBGuid user_id,string machineName)
        {
            DefiniceSestavy definiceSestavy = new DefiniceSestavy(sId,user_id,machineName);
            LoadDefiniciSestavyZID(definiceSestavy, id);
            return definiceSestavy;
        }


        /// <summary>
        /// Naplní definici podle idProc.
        /// </summary>
        /// <param name="IDProc">The id proc.</param>
        /// <returns></returns> 
        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public DefiniceSestavy LoadDefiniciSestavyZIDProc(DefiniceSestavy definice, string IDProc)
        {
            Hashtable ht = new Hashtable();

            ht.Add("IDProc", IDProc);
            // Looks up rows whose IDProc matches, using the definition's own SQL object name. With
            // no row a message-box exception is raised; with several, only the first row's id is
            // used for the full load.
            DataTable tb = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(definice.SQLObjectName,
                                                                                    definice.SessionId,
                                                                                    null, ht);

            if (tb.Rows.Count == 0)
            {
                throw new OnlyMessageBoxException(
                    string.Format("Nepodařilo se dohledat sestavu podle idProc{0}.", IDProc));
            }

            string id = tb.Rows[0]["id"].ToString();
            return LoadDefiniciSestavyZID(definice, id);
        }


        /// <summary>
        /// Naplní definici sestavy podle její identifikace.
        /// </summary>
        /// <param name="definice">Naplní definici sestvy.</param>
        /// <param name="id">The id.</param>
        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public DefiniceSestavy LoadDefiniciSestavyZID(DefiniceSestavy definice, string id)
        {
            // hlavička definice sestavy
            definice.ServerLoad(id);
            // Column rows belong to the report list given by CSestavySeznam_id_filter when it is
            // set, otherwise to the definition's own ID. For example, ID abc gives the filter "
            // cSestavySeznam_id='abc' ", which is used for both the filter and the sort query.
            string filter;
            if (!definice.CSestavySeznam_id_filter.IsNull)
            {
                filter = " cSestavySeznam_id='" + definice.CSestavySeznam_id_filter.ToString() + "' ";
            }
            else
            {
                filter = " cSestavySeznam_id='" + definice.ID + "' ";
            }
          

            // tabulka pro filtry
            DataTable tb;
            tb = CYVETO.CYVETOFramework.CYVETODataCommunication.GetDataTableFromDataStoreVS2010("cSestavyDefiniceSloupcu",
                                                                               
                                                                               definice.SessionId,
                                                                               null, filter, null, null);

            // HaveFilter and the column array are set only when rows exist; with no rows both are
            // left as they were. Each row becomes one SloupecekProSestavu, in row order.
            if (tb.Rows.Count > 0)
            {
                definice.HaveFilter = true;
                definice.SloupeckySestavy = new SloupecekProSestavu[tb.Rows.Count];

                int i = 0;
                foreach (DataRow row in tb.Rows)
                {
                    // parameters is split on commas, so "a,b" gives two entries and an empty value
                    // gives one empty entry. povinne and doAdditionalParams must hold values that
                    // Convert.ToBoolean accepts.
                    definice.SloupeckySestavy[i] =
                        new SloupecekProSestavu(row["JmenoVDatabazi"].ToString(), row["UzivatelskeJmeno"].ToString(),
                        row["AssemblyName"].ToString(), row["ClassName"].ToString(),
                        Convert.ToBoolean(row["povinne"]), Convert.ToBoolean(row["doAdditionalParams"]),
                                                row["parameters"].ToString().Split(','), row["dalsiWhere"].ToString()
                            );

                    i++;
                }
            }


            // tabulka pro sort
            tb = CYVETO.CYVETOFramework.CYVETODataCommunication.GetDataTableFromDataStoreVS2010("cSestavyDefiniceSloupcuSort",
                                                                               definice.SessionId,
                                                                               null, filter, null, null);

            // Sort columns follow the same pattern: HaveSort and the array change only when rows
            // exist, and each sort column keeps just its database name and its user-visible name.
            if (tb.Rows.Count > 0)
            {
                definice.HaveSort = true;
                definice.SloupeckySestavySortovaci = new SloupecekProSestavuSortovaci[tb.Rows.Count];

                int i = 0;
                foreach (DataRow row in tb.Rows)
                {
                    definice.SloupeckySestavySortovaci[i] =
                        new SloupecekProSestavuSortovaci(row["JmenoVDatabazi"].ToString(),
                                                         row["UzivatelskeJmeno"].ToString());
                    i++;
                }
            }

            return  definice;
        }




        /// <summary>
        /// Vrací instanci třídy odpovědné za určení a vykreslení filtru sestavy.
        /// </summary>
        /// <param name="definice">The definice.</param>
        /// <returns>IDoplnSestavu</returns>  
        [MethodSinglAttribute()]
        public IDoplnSestavu VratObjektIDoplnSestavu(DefiniceSestavy definice)
        {
            IDoplnSestavu objektIDoplnSestavu = null;
            objektIDoplnSestavu = null;
            // Without a class name no object is created and null is returned, so callers must
            // allow for a report with no filter class.
            if (!definice.OIDoplnSestavuClassName.IsNull)
            {
                // The DLL is looked for first directly in the application path and, if no file
                // exists there, in its bin subfolder. The second path is used without a further
                // existence check, so a missing file surfaces as an exception from
                // Assembly.LoadFrom.
                string asseblyName = CYVETO.Sys.SharedFramework.GetAppPath() + @"\" +
                                     definice.OIDoplnSestavuDllName.ToString();
                if (!File.Exists(asseblyName))
                {
                    asseblyName = CYVETO.Sys.SharedFramework.GetAppPath() + @"\bin\" +
                                  definice.OIDoplnSestavuDllName.ToString();
                }
                try
                {
                    // The type is created by its exact, case-sensitive name through its
                    // parameterless constructor. A type that exists but does not implement
                    // IDoplnSestavu fails the cast, and that error is rewrapped with the class
                    // name in the message.
                    objektIDoplnSestavu = (IDoplnSestavu) Assembly.LoadFrom(asseblyName).CreateInstance(
                                                              definice.OIDoplnSestavuClassName.ToString(), false,
                                                              BindingFlags.CreateInstance, null, null, null, null);
                }
                catch (InvalidCastException ex)
                {
                    throw new Exception("Třída " + definice.OIDoplnSestavuClassName.ToString() +
                                         " nemá odpovídající interface (OIDoplnSestavuClassName).\r\n" + ex.Message);
                }

                // CreateInstance returns null when the assembly holds no type of that name, which
                // is reported here as an information exception.
                if (objektIDoplnSestavu == null)
                    throw new OnlyInformationException("Nepodařilo se vytvořit filtr typu " +
                                                        definice.OIDoplnSestavuClassName.ToString() + ".");
            }
            return objektIDoplnSestavu;
        }
    }
}
