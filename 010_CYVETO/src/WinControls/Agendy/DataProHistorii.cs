/*
 * Loads a table for one record identifier through the inherited LoadTable overload, using a
 * procedure name and session id given to the constructor. IDProHistorii must be set before
 * LoadTable is called. When it is null or blank and Enviroment.JsemNaProseku() is true, the call
 * is logged with the current session's ID and login name and reported in a message box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Utils;
using CYVETO.WinControls;
using Microsoft.ApplicationBlocks.Data;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.WinControls.Agendy
{
    public class DataProHistorii : DataProSeznam, IDataSource
    {
        private string idProHistorii;

        public DataProHistorii()
        {
        }

        public DataProHistorii(string jmenoProcedury, DBGuid sId)
        {
            sqlObjectName = jmenoProcedury;
            sessionId = sId;
        }

        public override DataTable LoadTable()
        {           
            if (Enviroment.JsemNaProseku())
            {
                if (IDProHistorii == null || IDProHistorii.Trim().Length==0)
                {
                    DBExceptionBase b = new OnlyErrorLogException("Load historie bez id");
                                
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(b, Session.Current.ID, Session.Current.LoginName);
                    MessageBox.Show("Systém se pokouší načíst historii bez identifikátoru! Informujte programátora.");
                }
            }
           // Loading is not stopped by the check above: after the log entry and the message box,
           // this still runs with the null or blank value.
           return LoadTable(idProHistorii);
        }

        

        
        public string IDProHistorii
        {
            get
            {
                return idProHistorii;
            }

            set
            {
                idProHistorii = value;
            }
        }

        

       
    }
}
