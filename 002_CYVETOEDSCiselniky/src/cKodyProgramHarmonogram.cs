/*
 * Holds one row of "_eKodyProgramHarmonogram": a line code with its hierarchy level, a
 * description, two type values, two flags, an eKodyOrgZarazeni_id reference and a validity range.
 * It derives from cIsprofinAkceCommunication rather than cIsprofinCommunication like cKodRpd, but
 * it follows the same pattern. ServerLoad copies the first row from LoadDataset into the fields,
 * and ServerSave copies the fields into the row from FillEmpty for SaveDataSet. Every property
 * checks IsAccessRead or IsAccessWrite under its column's own name, so each of the ten values is
 * guarded separately. Load and save bypass those checks.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;
using CYVETO.EDS;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Kódy pro programový harmonogram.
    /// </summary>
    [Serializable]
    public class cKodyProgramHarmonogram : cIsprofinAkceCommunication 
    {
        /// <summary>
        /// Each field matches the column of the same name. That name is the column key in load and
        /// save and the access key of the matching property.
        /// </summary>
        private DBString kodRadku;
        private DBInt urovenHierarchie;
        private DBString popisRadku;
        private DBString typ;
        private DBString typ2;
        private DBBool systemovy;
        private DBBool opakovatelny;
        private DBGuid eKodyOrgZarazeni_id;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;

        public cKodyProgramHarmonogram(DBGuid sId)
            : base(sId)
        { }


        #region  implementace abstraktních metod

        public override string SQLObjectName
        {
            get { return "_eKodyProgramHarmonogram"; }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet tmpData = LoadDataset(Guid);
            // The id column feeds the base ID, and Rows[0] throws if the result set is empty.
            ID = tmpData.Tables[0].Rows[0]["id"].ToString();
            kodRadku  = tmpData.Tables[0].Rows[0]["kodRadku"].ToString();
            // The level arrives as column text, so a stored 2 reaches the DBInt conversion as "2".
            urovenHierarchie  = tmpData.Tables[0].Rows[0]["urovenHierarchie"].ToString();
            popisRadku  = tmpData.Tables[0].Rows[0]["popisRadku"].ToString();
            typ  = tmpData.Tables[0].Rows[0]["typ"].ToString();
            typ2  = tmpData.Tables[0].Rows[0]["typ2"].ToString();
            // Boolean columns arrive as "True" or "False" from Boolean.ToString before the DBBool
            // conversion.
            systemovy  = tmpData.Tables[0].Rows[0]["systemovy"].ToString();
            opakovatelny  = tmpData.Tables[0].Rows[0]["opakovatelny"].ToString();
            eKodyOrgZarazeni_id  = tmpData.Tables[0].Rows[0]["eKodyOrgZarazeni_id"].ToString();
            // Date columns are turned into text in the current culture's format before the
            // DBDateTime conversion reads them.
            platnostOd  = tmpData.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo  = tmpData.Tables[0].Rows[0]["platnostDo"].ToString();
        }


        public override void ServerSave()
        {
            DataSetMain tmpData = FillEmpty();
            //Nahrani do schématu
            DataRow tmpR = tmpData.Tables[0].Rows[0];
            // All ten data columns are copied but the id column is not, so the row key comes from
            // FillEmpty and SaveDataSet.
            tmpR["kodRadku"]             = kodRadku.Value;
            tmpR["urovenHierarchie"]     = urovenHierarchie.Value;
            tmpR["popisRadku"]           = popisRadku.Value;
            tmpR["typ"]                  = typ.Value;
            tmpR["typ2"]                 = typ2.Value;
            tmpR["systemovy"]            = systemovy.Value;
            tmpR["opakovatelny"]         = opakovatelny.Value;
            tmpR["eKodyOrgZarazeni_id"]  = eKodyOrgZarazeni_id.Value;
            tmpR["platnostOd"]           = platnostOd.Value;
            tmpR["platnostDo"]           = platnostDo.Value;
            SaveDataSet(tmpData);
        }

        #endregion

        public DBString KodRadku
        {
            get
            {
                // A denied read returns the DBString AccessDeny marker instead of the stored code.
                if (IsAccessRead("kodRadku"))
                    return kodRadku;

                return (DBString)DBString.AccessDeny;
            }
            set
            {
                // A write without permission is dropped and raises no error.
                if (IsAccessWrite("kodRadku"))
                    kodRadku = value;
            }
        }
        public DBInt UrovenHierarchie
        {
            get
            {
                // The DBInt marker stands in for the level when reading is denied, so callers that
                // compare levels should test for it.
                if (IsAccessRead("urovenHierarchie"))
                    return urovenHierarchie;

                return (DBInt)DBInt.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("urovenHierarchie"))
                    urovenHierarchie = value;
            }
        }
        public DBString PopisRadku
        {
            get
            {
                if (IsAccessRead("popisRadku"))
                    return popisRadku;

                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("popisRadku"))
                    popisRadku = value;
            }
        }
        public DBString Typ
        {
            get
            {
                if (IsAccessRead("typ"))
                    return typ;

                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("typ"))
                    typ = value;
            }
        }
        /// <summary>
        /// typ2 is guarded by its own key, independently of typ.
        /// </summary>
        public DBString Typ2
        {
            get
            {
                if (IsAccessRead("typ2"))
                    return typ2;

                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("typ2"))
                    typ2 = value;
            }
        }

        public DBBool Systemovy
        {
            get
            {
                // A denied read of either flag gives the DBBool AccessDeny marker.
                if (IsAccessRead("systemovy"))
                    return systemovy;

                return (DBBool)DBBool.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("systemovy"))
                    systemovy = value;
            }
        }
        public DBBool Opakovatelny
        {
            get
            {
                if (IsAccessRead("opakovatelny"))
                    return opakovatelny;

                return (DBBool)DBBool.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("opakovatelny"))
                    opakovatelny = value;
            }
        }
        /// <summary>
        /// Identifikátor kódu organizačního zařazení.
        /// </summary>
        public DBGuid EKodyOrgZarazeni_id
        {
            get
            {
                // The reference is stored as it was set; nothing here loads or checks the row it
                // names.
                if (IsAccessRead("eKodyOrgZarazeni_id"))
                    return eKodyOrgZarazeni_id;

                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("eKodyOrgZarazeni_id"))
                    eKodyOrgZarazeni_id = value;
            }
        }
        /// <summary>
        /// Počátek platnosti kódu.
        /// </summary>
        public DBDateTime PlatnostOd
        {
            get
            {
                if (IsAccessRead("platnostOd"))
                    return platnostOd;

                return (DBDateTime)DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("platnostOd"))
                    platnostOd = value;
            }
        }
        /// <summary>
        /// Konec platnosti kódu.
        /// </summary>
        public DBDateTime PlatnostDo
        {
            get
            {
                if (IsAccessRead("platnostDo"))
                    return platnostDo;

                return (DBDateTime)DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("platnostDo"))
                    platnostDo = value;
            }
        }

    }
}
