using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.CYVETODataProviders;

namespace CYVETO.WinControls.Agendy
{
    /// <summary>
    /// objekt, ktery stahuje data pro Seznamy pomoci DataProvidru
    /// </summary>
    public class DataProSeznamFromDataTable : DataProSeznam
    {
        /// <summary>
        /// Null until SetDataTable is called, in which case LoadTable returns null.
        /// </summary>
        System.Data.DataTable data;


        /// <summary>
        /// konstruktor
        /// </summary>
        public DataProSeznamFromDataTable()
            : base()
        {
            // This name only labels the source; the data never comes from a database object of
            // that name.
            this.sqlObjectName = "DataProSeznamFromDataTable";
        }

        /// <summary>
        /// nastavi zdrojovou tabulku
        /// </summary>
        /// <param name="data"></param>
        public void SetDataTable(System.Data.DataTable data)
        {
            this.data = data;
        }
        
        /// <summary>
        /// provede refresh dat - v DataProSeznamFromDataTable - vrati zdrojovou tabulku
        /// </summary>
        /// <returns></returns>
        public override System.Data.DataTable LoadTable()
        {
            return this.LoadTable(null);
        }

        /// <summary>
        /// provede refresh dat - v DataProSeznamFromDataTable - vrati zdrojovou tabulku
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public override System.Data.DataTable LoadTable(string guid)
        {
            // The guid and where filter are ignored; a handler replacing the table by ref also
            // replaces the stored source table.
            this.vyvolejAfterLoadTableEvent(ref this.data);
            return this.data;
        }


    }
}
