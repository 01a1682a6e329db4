/*
 * Holds one row of the _eKodyPoskytovatelOsoba SQL object: six text fields (unit, approver,
 * function, author, email, phone) and a GUID link in eKodyPoskytovatel_ID. ServerLoad reads the
 * first returned row into the fields, and ServerSave writes them back through FillEmpty and
 * SaveDataSet. SetReadonlyColumns adds a platnost column to the base's read-only rules. Each
 * property checks the base's column rights before it returns or stores a value.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using System.Data;


namespace CYVETO.EDS.Ciselniky
{
    [Serializable]
    public class cKodyPoskytovatelOsoba : CYVETO.EDS.Base.cIsprofinCommunication
    {
        /// <summary>
        /// Only passes the id to the base; no data is loaded until ServerLoad is called.
        /// </summary>
        public cKodyPoskytovatelOsoba(DBGuid sId) : base(sId) { }		
        
        private DBString utvar;
        private DBString schvalil;
        private DBString funkce;
        private DBString vypracoval;
        private DBString email;
        private DBString telefon;
        /// <summary>
        /// Stored as given; nothing here checks that the GUID points to an existing row.
        /// </summary>
        private DBGuid eKodyPoskytovatel_ID;

        /// <summary>
        /// SQL object name, vypln jen label,view nebo custom funkci pro SELECT!!!
        /// </summary>
        public override string SQLObjectName
        {
            get
            {
                return "_eKodyPoskytovatelOsoba";
            }
        }

        /// <summary>
        /// Nacte vsechny polozky objektu ze serveru
        ///<para>Pouzijte v pipade, ze jste tridu vytvorili v konstruktoru</para>
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ObjDataSet;

            // Reads only row 0 of table 0, so an unknown id makes Rows[0] throw. The id is taken
            // first, then each column is converted through its text form.
            ObjDataSet = base.LoadDataset(Guid);
            this.ID = ObjDataSet.Tables[0].Rows[0]["id"].ToString();

            this.utvar = (DBString)ObjDataSet.Tables[0].Rows[0]["utvar"].ToString();
            this.schvalil = (DBString)ObjDataSet.Tables[0].Rows[0]["schvalil"].ToString();
            this.funkce = (DBString)ObjDataSet.Tables[0].Rows[0]["funkce"].ToString();
            this.vypracoval = (DBString)ObjDataSet.Tables[0].Rows[0]["vypracoval"].ToString();
            this.email = (DBString)ObjDataSet.Tables[0].Rows[0]["email"].ToString();
            this.telefon = (DBString)ObjDataSet.Tables[0].Rows[0]["telefon"].ToString();
            this.eKodyPoskytovatel_ID = (DBGuid)ObjDataSet.Tables[0].Rows[0]["eKodyPoskytovatel_ID"].ToString();
        }


        /// <summary>
        /// Ulozi vsechny polozky objektu na server
        /// </summary>
        /// <remarks>
        //////<para>Pouzijte v pipade, ze jste tridu vytvorili v konstruktoru</para>
        /// </remarks>
        public override void ServerSave()
        {
            // Relies on FillEmpty giving a first table with one row. The fields are copied without
            // the access checks the setters use.
            DataSetMain dataSet = FillEmpty();
            DataRow dr = dataSet.Tables[0].Rows[0];
            dr["utvar"] = utvar.Value;
            dr["schvalil"] = schvalil.Value;
            dr["funkce"] = funkce.Value;
            dr["vypracoval"] = vypracoval.Value;
            dr["email"] = email.Value;
            dr["telefon"] = telefon.Value;
            dr["eKodyPoskytovatel_ID"] = eKodyPoskytovatel_ID.Value;

            // The platnost column is neither read nor written by this class, so its value comes
            // only from the server side.
            base.SaveDataSet(dataSet);
        }

        /// <summary>
        /// Upraví dataset - nastaví sloupce pro readonly.
        /// <para>Uprava dataset je definovana pravy uzivatele</para>
        /// </summary>
        /// <param name="ObjDataSet"> datovy zdroj</param>		
        protected override void SetReadonlyColumns(DataSet ObjDataSet)
        {
            // The base rules run first and platnost is forced read-only afterwards, so the base
            // cannot leave that column editable.
            base.SetReadonlyColumns(ObjDataSet);

            // DataColumnCollection returns null for an unknown name, so a first table without a
            // platnost column makes this line throw NullReferenceException.
            ObjDataSet.Tables[0].Columns["platnost"].ReadOnly = true;	
        }

        /// <summary>
        /// Every property here follows one pattern. A reader without the right gets the AccessDeny
        /// marker instead of the value. A writer without the right is ignored without any error.
        /// </summary>
        public DBString Utvar
        {
            get
            {
                if (IsAccessRead("utvar"))
                    return utvar;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("utvar"))
                    utvar = value;
            }
        }

        public DBString Schvalil
        {
            get
            {
                if (IsAccessRead("schvalil"))
                    return schvalil;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("schvalil"))
                    schvalil = value;
            }
        }

        public DBString Funkce
        {
            get
            {
                if (IsAccessRead("funkce"))
                    return funkce;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("funkce"))
                    funkce = value;
            }
        }

        public DBString Vypracoval
        {
            get
            {
                if (IsAccessRead("vypracoval"))
                    return vypracoval;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("vypracoval"))
                    vypracoval = value;
            }
        }

        /// <summary>
        /// Email and Telefon are kept as plain strings; no format check is made on either.
        /// </summary>
        public DBString Email
        {
            get
            {
                if (IsAccessRead("email"))
                    return email;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("email"))
                    email = value;
            }
        }

        public DBString Telefon
        {
            get
            {
                if (IsAccessRead("telefon"))
                    return telefon;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("telefon"))
                    telefon = value;
            }
        }

        /// <summary>
        /// The link column is under the same per-column rights as the text fields.
        /// </summary>
        public DBGuid EKodyPoskytovatel_ID
        {
            get
            {
                if (IsAccessRead("eKodyPoskytovatel_ID"))
                    return eKodyPoskytovatel_ID;
                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("eKodyPoskytovatel_ID"))
                    eKodyPoskytovatel_ID = value;
            }
        }
    }
}
