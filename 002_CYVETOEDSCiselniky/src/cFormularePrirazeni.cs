/*
 * Maps one row of the SQL object "_eFormularePrirazeni", a form code and a name, onto a
 * serializable record. ServerLoad copies the first returned row into the fields and the ID.
 * ServerSave writes the fields into the first row of the dataset FillEmpty returns and saves it.
 * Both ServerSave and ServerHardDelete then change the cache version of "_eKodyRaLimityDD".
 */
using System;
using System.Data;

using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Summary description for cFormularePrirazeni.
    /// </summary>
    ///

    [Serializable]
    public class cFormularePrirazeni : cIsprofinCommunication
    {
        // Private properties /////////////////////////////////////////////////////
        private DBString kodFormulare = null;
        private DBString nazev = null;
        
        #region Construction And Destruction

        public cFormularePrirazeni(DBGuid sId) : base(sId)
        {
        }

        #endregion
        
        #region SmallBaseMethods
        public override string SQLObjectName
        {
            get { return ("_eFormularePrirazeni"); }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);

            // Each column is read as text and converted implicitly. A DB null column reaches the
            // conversion as an empty string, and a result with no rows makes Rows[0] throw.
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            this.kodFormulare = ds.Tables[0].Rows[0]["kodFormulare"].ToString();
            this.nazev = ds.Tables[0].Rows[0]["nazev"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = FillEmpty();

            DataRow dr = ds.Tables[0].Rows[0];
            // Both fields must be set before saving, since .Value is read from each one.
            dr["kodFormulare"] = this.kodFormulare.Value;
            dr["nazev"] = this.nazev.Value;

            SaveDataSet(ds);
            // The version changes only once SaveDataSet has returned, so a save that throws leaves
            // it unchanged.
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }

		/// <summary>
		/// Smaže kód formuláře
		/// </summary>
		/// <param name="guid"></param>
		public override void ServerHardDelete(string guid)
        {
            base.ServerHardDelete(guid);
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }
        
        #endregion

        #region Public properties

        public DBString KodFormulare
        {
            // Without read access the getter returns DBString.AccessDeny instead of the field, and
            // without write access the setter does nothing.
            get { return IsAccessRead("kodFormulare") ? this.kodFormulare : DBString.AccessDeny; }
            set { if (IsAccessWrite("kodFormulare")) this.kodFormulare = value; }
        }

        public DBString Nazev
        {
            get { return IsAccessRead("nazev") ? this.nazev : DBString.AccessDeny; }
            set { if (IsAccessWrite("nazev")) this.nazev = value; }
        }

        #endregion
    }
}
