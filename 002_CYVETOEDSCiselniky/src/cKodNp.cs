/*
 * Maps one row of the _KodyNp SQL object onto five private fields: a code, a short and a full
 * description and a validity range. ServerLoad fills the fields from the first row the base's
 * LoadDataset returns. ServerSave copies them into the row FillEmpty supplies and hands that to
 * SaveDataSet. Public properties wrap each field and apply the base's per-column read and write
 * rights.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using System.Data;


namespace CYVETO.EDS.Ciselniky
{
    [Serializable]
    public class cKodNp : CYVETO.EDS.Base.cIsprofinCommunication
    {
        /// <summary>
        /// The id goes only to the base; the fields stay unset until ServerLoad or a setter fills
        /// them.
        /// </summary>
        public cKodNp(DBGuid sId) : base(sId) { }
        private DBString kod_np;
        private DBString popis;
        private DBString plny_popis;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;
		

        /// <summary>
        /// SQL object name, vypln jen label,view nebo custom funkci pro SELECT!!!
        /// </summary>
        public override string SQLObjectName
        {
            get
            {
                return "_KodyNp";
            }
        }


        /// <summary>
        /// Nacte vsechny polozky objektu ze serveru
        ///<para>Pouzijte v pipade, ze jste tridu vytvorili v konstruktoru</para>
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ObjDataSet;

            // Only row 0 of table 0 is read, so an id with no matching row makes Rows[0] throw.
            // Each column is passed through ToString before the cast, so every wrapper is built
            // from the column's text form.
            ObjDataSet = base.LoadDataset(Guid);
            this.kod_np = (DBString)ObjDataSet.Tables[0].Rows[0]["kod_np"].ToString();
            this.popis = (DBString)ObjDataSet.Tables[0].Rows[0]["popis"].ToString();
            this.plny_popis = (DBString)ObjDataSet.Tables[0].Rows[0]["plny_popis"].ToString();
            this.ID = ObjDataSet.Tables[0].Rows[0]["id"].ToString();
            this.platnostOd = (DBDateTime)ObjDataSet.Tables[0].Rows[0]["platnostOd"].ToString();
            this.platnostDo = (DBDateTime)ObjDataSet.Tables[0].Rows[0]["platnostDo"].ToString();
        }


        /// <summary>
        /// Ulozi vsechny polozky objektu na server
        /// </summary>
        /// <remarks>
        //////<para>Pouzijte v pipade, ze jste tridu vytvorili v konstruktoru</para>
        /// </remarks>
        public override void ServerSave()
        {
            // The code relies on FillEmpty returning a dataset whose first table already has a
            // row. The fields are written directly, so the IsAccessWrite checks in the setters do
            // not apply here.
            DataSetMain dataSet = FillEmpty();
            DataRow dr = dataSet.Tables[0].Rows[0];
            dr["kod_np"] = kod_np.Value;
            dr["popis"] = popis.Value;
            dr["plny_popis"] = plny_popis.Value;
            dr["platnostOd"] = platnostOd.Value;
            dr["platnostDo"] = platnostDo.Value;

            // No id column is written here; only the five data columns change the row FillEmpty
            // gave.
            base.SaveDataSet(dataSet);
		
        }

        /// <summary>
        /// Every property follows one pattern. Without read right the getter returns the AccessDeny
        /// marker instead of the stored value. Without write right the setter drops the value
        /// without any error, so a caller cannot tell a refused write from a successful one.
        /// </summary>
        public DBString Kod_np
        {
            get
            {
                if (IsAccessRead("kod_np"))
                    return kod_np;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("kod_np"))
                    kod_np = value;
            }
        }

        public DBString Popis
        {
            get
            {
                if (IsAccessRead("popis"))
                    return popis;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("popis"))
                    popis = value;
            }
        }

        public DBString Plny_popis
        {
            get
            {
                if (IsAccessRead("plny_popis"))
                    return plny_popis;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("plny_popis"))
                    plny_popis = value;
            }
        }

        /// <summary>
        /// PlatnostOd and PlatnostDo are stored independently; nothing in this class checks that
        /// the start comes before the end.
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
