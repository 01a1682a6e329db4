/*
 * Maps one row of _kodyStavAkce: a code, a description, a uzivatelsky flag and a validity range.
 * ServerLoad copies the first row of the loaded data set into the fields. ServerSave writes them
 * into the FillEmpty row and hands it to SaveDataSet. Each property returns an AccessDeny marker,
 * or ignores the assignment, when the framework denies access to that column.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
    [Serializable]
    public class cKodStavAkce : cIsprofinCommunication
    {
        private DBString kod_stavAkce;

        private DBString popis;

        private DBDateTime platnostOd;

        private DBDateTime platnostDo;

        /// <summary>
        /// Starts as false, so an object saved without being loaded or assigned stores false in
        /// uzivatelsky rather than an empty value.
        /// </summary>
        private DBBool uzivatelsky = DBBool.False;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public cKodStavAkce(DBGuid sId) : base(sId)
        {
            // empty
        }

        public override string SQLObjectName
        {
            get
            {
                return "_kodyStavAkce";
            }
        }

        /// <summary>
        /// Load objektu z db
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = base.LoadDataset(Guid);
            kod_stavAkce = ds.Tables[0].Rows[0]["kod_stavAkce"].ToString();
            popis = ds.Tables[0].Rows[0]["popis"].ToString();
            uzivatelsky = ds.Tables[0].Rows[0]["uzivatelsky"].ToString();
            this.ID = ds.Tables[0].Rows[0]["id"].ToString();

            // The dates get an explicit cast to DBDateTime, where the other fields rely on
            // implicit conversion from the string.
            platnostOd = (DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo = (DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        /// <summary>
        /// Save objektu do db
        /// </summary>
        public override void ServerSave()
        {
            // The ID is not set on the row here; only the five data columns are copied from the
            // fields.
            DataSetMain ds = FillEmpty();
            DataRow tbl = ds.Tables[0].Rows[0];

            tbl["kod_stavAkce"] = kod_stavAkce.Value;
            tbl["popis"] = popis.Value;
            tbl["uzivatelsky"] = uzivatelsky.Value;
            tbl["platnostOd"] = platnostOd.Value;
            tbl["platnostDo"] = platnostDo.Value;

            base.SaveDataSet(ds);
        }

        #region Properties

        /// <summary>
        /// Načte a uloží Kod_stavAkce
        /// </summary>
        public DBString Kod_stavAkce
        {
            get
            {
                // Access is checked by column name; a denied read returns DBString.AccessDeny
                // instead of the stored code.
                if (base.IsAccessRead("kod_stavAkce"))
                {
                    return this.kod_stavAkce;
                }
                else return (DBString.AccessDeny);
            }
            set
            {
                // A denied write is dropped silently, leaving the old value in place for the next
                // ServerSave.
                if (base.IsAccessWrite("kod_stavAkce")) this.kod_stavAkce = value;
            }
        }

        /// <summary>
        /// Načte a uloží Popis
        /// </summary>
        public DBString Popis
        {
            get
            {
                if (base.IsAccessRead("popis"))
                {
                    return this.popis;
                }
                else return (DBString.AccessDeny);
            }
            set
            {
                if (base.IsAccessWrite("popis")) this.popis = value;
            }
        }

        public DBBool Uzivatelsky
        {
            get
            {
                // Same per-column rule as the other properties, returning DBBool.AccessDeny when
                // reading is denied.
                if (base.IsAccessRead("uzivatelsky"))
                {
                    return uzivatelsky;
                }
                else return (DBBool.AccessDeny);
            }
            set
            {
                if (base.IsAccessWrite("uzivatelsky")) uzivatelsky = value;
            }
        }

        /// <summary>
        /// Načte a uloží platnostOd
        /// </summary>
        public DBDateTime PlatnostOd
        {
            get
            {
                // A denied read of either date gives DBDateTime.AccessDeny.
                if (base.IsAccessRead("platnostOd"))
                {
                    return this.platnostOd;
                }
                else return (DBDateTime.AccessDeny);
            }
            set
            {
                // A denied date write leaves the field unchanged, with no error raised.
                if (base.IsAccessWrite("platnostOd")) this.platnostOd = value;
            }
        }

        /// <summary>
        /// Načte a uloží platnostDo
        /// </summary>
        public DBDateTime PlatnostDo
        {
            get
            {
                if (base.IsAccessRead("platnostDo"))
                {
                    return this.platnostDo;
                }
                else return (DBDateTime.AccessDeny);
            }
            set
            {
                if (base.IsAccessWrite("platnostDo")) this.platnostDo = value;
            }
        }

        #endregion

    }

}
