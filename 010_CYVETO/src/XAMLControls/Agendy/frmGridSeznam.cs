/*
 * Subclass of the WinControls frmGridSeznam that adds no members. Each of its four constructors
 * passes its arguments straight to the matching base constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.WinControls.ReportTemp;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using CYVETO.WinControls.BasicForms;
using CYVETO.Data;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Agendy;

namespace CYVETO.XAMLControls.Agendy {
    #region START OF AgendnaForm
    /// <summary>
    /// Summary description for AgendnaForm.
    /// </summary>
    public class frmGridSeznam : CYVETO.WinControls.Agendy.frmGridSeznam {
        #region KONSTRUKTORY
        /// <summary>
        /// Grid bound to a procedure, with its datasets paired to grid names, optional grouping,
        /// the field holding the record UID, and the name of additional parameters.
        /// </summary>
        public frmGridSeznam(string ProcedureName,
                             string[] DataSetNames,
                             string[] GridNames,
                             bool GroupingEnabled
                             , string UID_fieldName
                            ,
                             string addParamsName
                             )
            : base(ProcedureName, DataSetNames, GridNames, GroupingEnabled, UID_fieldName, addParamsName) { }

        /// <summary>
        /// Variant built from a DataProSeznam with a column-name map instead of dataset and grid
        /// name arrays.
        /// </summary>
        public frmGridSeznam(string ProcedureName,
                       CYVETO.WinControls.Agendy.DataProSeznam seznam,
                       Dictionary<string, string> columnMap,
                             bool GroupingEnabled
                             , string UID_fieldName
                          , string addParamsName)
            : base(ProcedureName, seznam, columnMap, GroupingEnabled, UID_fieldName, addParamsName) { }

        /// <summary>
        /// Uses the list's SQLObjectName as the procedure name, with grouping off and no UID field
        /// or additional parameters.
        /// </summary>
        public frmGridSeznam(CYVETO.WinControls.Agendy.DataProSeznam seznam, string[] DataSetNames, string[] GridNames)
            : base(seznam.SQLObjectName, seznam, DataSetNames, GridNames, false, null, null) { }

        /// <summary>
        /// Variant built from an AgendaGridBase definition.
        /// </summary>
        public frmGridSeznam(CYVETO.CYVETOFramework.AgendaGridBase agendaGrid, bool GroupingEnabled, String UID_fieldName, String addParamsName)
            : base(agendaGrid, GroupingEnabled, UID_fieldName, addParamsName) { }

        #endregion


    }//konec AgendnaForm
    #endregion // End of AgendaForm 

}//end of namespace
