/*
 * Data source for lookup lists that loads a list's table by its SQL object name through
 * caMain.DataFormu. The overload that takes a guid always returns null.
 */
using System.Data;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;


using CYVETO.Client;
using CYVETO.WinControls.Agendy;

namespace CYVETO.EDS.Base
{
    public class DataFromcDataFormu : CYVETO.WinControls.Agendy.DataProSeznam
    {
        public DataFromcDataFormu( string jmenoProcedury, DBGuid sId )
            : base( jmenoProcedury, sId )
        {
        }
        public override DataTable LoadTable()
        {
            return caMain.DataFormu.VratTabulkuCiselniku(sqlObjectName);
        }
        public override DataTable LoadTable(string guid)
        {
            return null;
        }
}
}
