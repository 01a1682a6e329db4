/*
 * Holds one address record, with its street, numbers, municipality, postal code and country, plus
 * the owner it belongs to through cObject_id and cObject_name. It also checks whether the address
 * is filled in. ServerLoad copies the first row from LoadDataset into the private fields, or
 * clears every field when no row comes back. ServerSave copies the fields into the single row from
 * FillEmpty and hands it to SaveDataSet. Both methods use the fields directly, so the access
 * checks in the public properties do not apply to them. The two validation methods read through
 * the properties, so those checks do apply there.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework.Exceptions;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework
{
    /// <summary>Implementuje BusinessObject pro konceptuální typ "cAdresa".</summary>
    [Serializable]
    public class cAdresa : SmallHistoricObject
    {
        #region Atributy

        #region Atributy typ
        /// <summary>
        /// Every attribute in this class follows the same pattern. A private field is reached
        /// through a property named after its column. The setter silently ignores the assignment
        /// when IsAccessWrite denies that column. The getter returns an AccessDeny marker instead
        /// of the stored value when IsAccessRead denies it.
        /// </summary>
        private DBString typ;
        /// <summary>Typ objektu (typ adresy).</summary>
        public DBString Typ
        {
            set
            {
                if (IsAccessWrite("typ"))
                    typ = value;
            }
            get
            {
                if (IsAccessRead("typ"))
                    return (DBString)typ;
                return (DBString)DBGuid.AccessDeny;
            }
        }
        #endregion

        #region Atributy zakladni
        /// <summary>
        /// This is the only attribute field declared protected, so derived classes can read and
        /// change it without going through the access checks in Zakladni.
        /// </summary>
        protected DBBool zakladni;
        /// <summary>Typ objektu (zakladní adresa).</summary>
        public DBBool Zakladni
        {
            set
            {
                if (IsAccessWrite("zakladni"))
                    zakladni = value;
            }
            get
            {
                if (IsAccessRead("zakladni"))
                    return (DBBool)zakladni;
                return (DBBool)DBBool.AccessDeny;
            }
        }
        #endregion

        #region Atributy ulice
        private DBString ulice;
        /// <summary>Ulice.</summary>
        public DBString Ulice
        {
            set
            {
                if (IsAccessWrite("ulice"))
                    ulice = value;
            }
            get
            {
                if (IsAccessRead("ulice"))
                    return (DBString)ulice;
                return (DBString)DBGuid.AccessDeny;
            }
        }
        #endregion

        #region Atributy cisloDomovni
        private DBString cisloDomovni;
        /// <summary>Číslo domovní.</summary>
        public DBString CisloDomovni
        {
            set
            {
                if (IsAccessWrite("cisloDomovni"))
                    cisloDomovni = value;
            }
            get
            {
                if (IsAccessRead("cisloDomovni"))
                    return (DBString)cisloDomovni;
                return (DBString)DBGuid.AccessDeny;
            }
        }
        #endregion

        #region Atributy cisloOrientacni
        private DBString cisloOrientacni;
        /// <summary>Číslo orientační.</summary>
        public DBString CisloOrientacni
        {
            set
            {
                if (IsAccessWrite("cisloOrientacni"))
                    cisloOrientacni = value;
            }
            get
            {
                if (IsAccessRead("cisloOrientacni"))
                    return (DBString)cisloOrientacni;
                return (DBString)DBGuid.AccessDeny;
            }
        }
        #endregion

        #region Atributy castObce
        private DBString castObce;
        /// <summary>Část obce.</summary>
        public DBString CastObce
        {
            set
            {
                if (IsAccessWrite("castObce"))
                    castObce = value;
            }
            get
            {
                if (IsAccessRead("castObce"))
                    return (DBString)castObce;
                return (DBString)DBGuid.AccessDeny;
            }
        }
        #endregion

        #region Atributy posta
        private DBString posta;
        /// <summary>Pošta.</summary>
        public DBString Posta
        {
            set
            {
                if (IsAccessWrite("posta"))
                    posta = value;
            }
            get
            {
                if (IsAccessRead("posta"))
                    return (DBString)posta;
                return (DBString)DBGuid.AccessDeny;
            }
        }
        #endregion

        #region Atributy okres
        private DBString okres;
        /// <summary>Okres.</summary>
        public DBString Okres
        {
            set
            {
                if (IsAccessWrite("okres"))
                    okres = value;
            }
            get
            {
                if (IsAccessRead("okres"))
                    return (DBString)okres;
                return (DBString)DBGuid.AccessDeny;
            }
        }
        #endregion

        #region Atributy obec
        private DBString obec;
        /// <summary>Obec.</summary>
        public DBString Obec
        {
            set
            {
                if (IsAccessWrite("obec"))
                    obec = value;
            }
            get
            {
                if (IsAccessRead("obec"))
                    return (DBString)obec;
                return (DBString)DBGuid.AccessDeny;
            }
        }
        #endregion

        #region Atributy psc
        private DBString psc;
        /// <summary>PSČ.</summary>
        public DBString Psc
        {
            set
            {
                if (IsAccessWrite("psc"))
                    psc = value;
            }
            get
            {
                if (IsAccessRead("psc"))
                    return (DBString)psc;
                return (DBString)DBGuid.AccessDeny;
            }
        }
        #endregion

        #region Atributy stat
        /// <summary>
        /// ServerLoad fills this field, but ServerSave never writes it back. SetReadonlyColumns
        /// also marks its dataset column read-only. A value assigned through Stat therefore does
        /// not reach the saved row.
        /// </summary>
        private DBString stat;
        /// <summary>Stát.</summary>
        public DBString Stat
        {
            set
            {
                if (IsAccessWrite("stat"))
                    stat = value;
            }
            get
            {
                if (IsAccessRead("stat"))
                    return (DBString)stat;
                return (DBString)DBGuid.AccessDeny;
            }
        }
        #endregion

        #region Atributy cStat_id
        private DBGuid cStat_id;
        /// <summary>Cizí klíč do seznamu statů.</summary>
        public DBGuid CStat_id
        {
            set
            {
                if (IsAccessWrite("cStat_id"))
                    cStat_id = value;
            }
            get
            {
                if (IsAccessRead("cStat_id"))
                    return cStat_id;
                return (DBGuid)DBGuid.AccessDeny;
            }
        }
        #endregion

        #region Atributy druhCislaDomovniho
        private DBString druhCislaDomovniho;
        /// <summary>Druh čísla domovního ze SPUIR.</summary>
        public DBString DruhCislaDomovniho
        {
            set
            {
                if (IsAccessWrite("druhCislaDomovniho"))
                    druhCislaDomovniho = value;
            }
            get
            {
                if (IsAccessRead("druhCislaDomovniho"))
                    return druhCislaDomovniho;
                return (DBString)DBString.AccessDeny;
            }
        }
        #endregion

        #region Atributy cisloEvidencni
        private DBString cisloEvidencni;
        /// <summary>Číslo evidenční ze SPUIR.</summary>
        public DBString CisloEvidencni
        {
            set
            {
                if (IsAccessWrite("cisloEvidencni"))
                    cisloEvidencni = value;
            }
            get
            {
                if (IsAccessRead("cisloEvidencni"))
                    return cisloEvidencni;
                return (DBString)DBString.AccessDeny;
            }
        }
        #endregion

        #region Atributy mestskaCast
        private DBString mestskaCast;
        /// <summary>Městská část ze SPUIR.</summary>
        public DBString MestskaCast
        {
            set
            {
                if (IsAccessWrite("mestskaCast"))
                    mestskaCast = value;
            }
            get
            {
                if (IsAccessRead("mestskaCast"))
                    return mestskaCast;
                return (DBString)DBString.AccessDeny;
            }
        }
        #endregion

        #region Atributy cObject_name
        /// <summary>
        /// ServerSave compares this value with "cExterSubj". On a match it changes the cached
        /// version number of that code list after saving.
        /// </summary>
        private DBString cObject_name;
        /// <summary>Název tabulky z headeru.</summary>
        public DBString CObject_name
        {
            set
            {
                if (IsAccessWrite("cObject_name"))
                    cObject_name = value;
            }
            get
            {
                if (IsAccessRead("cObject_name"))
                    return (DBString)cObject_name;
                return (DBString)DBGuid.AccessDeny;
            }
        }
        #endregion

        #region Atributy cObject_id
        private DBGuid cObject_id;
        /// <summary>ID vlastnika adresu.</summary>
        public DBGuid CObject_id
        {
            set
            {
                if (IsAccessWrite("cObject_id"))
                    cObject_id = value;
            }
            get
            {
                if (IsAccessRead("cObject_id"))
                    return (DBGuid)cObject_id;
                return (DBGuid)DBGuid.AccessDeny;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Defaults to "cAdresa". SQLObjectName returns this field, so assigning ProcName changes
        /// the SQL object name the object reports for loading and saving.
        /// </summary>
        string procName = "cAdresa";

        #region Construktor
        /// <summary>Konstruktor, kterým je objekt identifikován primárním klíčem.</summary>
        /// <param name="sId">Primární klíč objektu.</param>
        public cAdresa(DBGuid sId)
            : base(sId)
        {
        }
        #endregion

        #region Implementace abstraktní třídy

        /// <summary>
        /// A publicly writable name. Setting it at runtime changes what SQLObjectName returns.
        /// </summary>
        public string ProcName
        {
            get { return procName; }
            set { procName = value; }
        }

        /// <summary>
        /// Fixed at "cAdresaHistorie". It does not follow ProcName, so changing ProcName leaves the
        /// history object name as it was.
        /// </summary>
        public override string SQLObjectNameOfHistory
        {
            get { return "cAdresaHistorie"; }
        }

        public override string SQLObjectName
        {
            get { return procName; }
        }

        /// <summary>Implementace funkce pro načtení objektu ze serveru.</summary>
        /// <param name="Guid">Primární klíč načítaného objektu.</param>
        public override void ServerLoad(string Guid)
        {
            // Only table 0 is read. Every column is taken from its first row, and any further rows
            // are ignored.
            DataSet objDataset = LoadDataset(Guid);
            if (objDataset.Tables[0].Rows.Count > 0)
            {
                // Each value is turned into its string form first and then converted to the
                // field's DB type. The conversion into DBString, DBGuid or DBBool therefore
                // decides how an empty or DBNull column ends up.
                ID = objDataset.Tables[0].Rows[0]["id"].ToString();
                this.ulice = (DBString)objDataset.Tables[0].Rows[0]["ulice"].ToString();
                this.cisloDomovni = (DBString)objDataset.Tables[0].Rows[0]["cisloDomovni"].ToString();
                this.cisloOrientacni = (DBString)objDataset.Tables[0].Rows[0]["cisloOrientacni"].ToString();
                this.castObce = (DBString)objDataset.Tables[0].Rows[0]["castObce"].ToString();
                this.posta = (DBString)objDataset.Tables[0].Rows[0]["posta"].ToString();
                this.okres = (DBString)objDataset.Tables[0].Rows[0]["okres"].ToString();
                this.obec = (DBString)objDataset.Tables[0].Rows[0]["obec"].ToString();
                this.psc = (DBString)objDataset.Tables[0].Rows[0]["psc"].ToString();
                this.cObject_id = (DBGuid)objDataset.Tables[0].Rows[0]["cObject_id"].ToString();
                this.cObject_name = (DBString)objDataset.Tables[0].Rows[0]["cObject_name"].ToString();
                this.cStat_id = (DBGuid)objDataset.Tables[0].Rows[0]["cStat_id"].ToString();
                this.stat = (DBString)objDataset.Tables[0].Rows[0]["stat"].ToString();
                this.druhCislaDomovniho = (DBString)objDataset.Tables[0].Rows[0]["druhCislaDomovniho"].ToString();
                this.cisloEvidencni = (DBString)objDataset.Tables[0].Rows[0]["cisloEvidencni"].ToString();
                this.mestskaCast = (DBString)objDataset.Tables[0].Rows[0]["mestskaCast"].ToString();
                // The boolean arrives as the row value's string form, for example "True", and is
                // then converted to DBBool.
                this.zakladni = (DBBool)objDataset.Tables[0].Rows[0]["zakladni"].ToString();
                this.typ = (DBString)objDataset.Tables[0].Rows[0]["typ"].ToString();
            }
            else
            {
                // With no row for the key, ID and all attributes are reset to null. A reload with
                // an unknown key therefore leaves an empty object, not the values from an earlier
                // load.
                this.ID = null;
                this.ulice = (DBString)(string)null;
                this.cisloDomovni = (DBString)(string)null;
                this.cisloOrientacni = (DBString)(string)null;
                this.castObce = (DBString)(string)null;
                this.posta = (DBString)(string)null;
                this.okres = (DBString)(string)null;
                this.obec = (DBString)(string)null;
                this.psc = (DBString)(string)null;
                this.cStat_id = (DBGuid)(string)null;
                this.cObject_name = (DBString)(string)null;
                this.cObject_id = (DBGuid)(string)null;
                this.stat = (DBString)(string)null;
                this.druhCislaDomovniho = (DBString)(string)null;
                this.cisloEvidencni = (DBString)(string)null;
                this.mestskaCast = (DBString)(string)null;
                this.zakladni = (DBBool)(string)null;
                this.typ = (DBString)(string)null;
            }
        }

        /// <summary>Implementace funkce pro uložení objektu na server.</summary>
        public override void ServerSave()
        {
            // FillEmpty supplies a dataset whose table 0 has at least one row. Only that first row
            // is filled and saved.
            DataSetMain objDataset = FillEmpty();
            DataRow edRow = objDataset.Tables[0].Rows[0];
            // The fields are read directly rather than through the properties, so a column the
            // user may not read is still written. Every field's Value is accessed, so all fields
            // must have been assigned first, as ServerLoad does in both of its branches.
            edRow["ulice"] = ulice.Value;
            edRow["cisloDomovni"] = cisloDomovni.Value;
            edRow["cisloOrientacni"] = cisloOrientacni.Value;
            edRow["castObce"] = castObce.Value;
            edRow["posta"] = posta.Value;
            edRow["okres"] = okres.Value;
            edRow["obec"] = obec.Value;
            edRow["psc"] = psc.Value;
            edRow["cStat_id"] = cStat_id.Value;
            edRow["druhCislaDomovniho"] = druhCislaDomovniho.Value;
            edRow["cisloEvidencni"] = cisloEvidencni.Value;
            edRow["mestskaCast"] = mestskaCast.Value;
            edRow["cObject_id"] = cObject_id.Value;
            edRow["cObject_name"] = cObject_name.Value;
            edRow["zakladni"] = zakladni.Value;
            edRow["typ"] = typ.Value;
            // The cache version is changed only after SaveDataSet returns. If the save throws, the
            // cExterSubj version stays unchanged.
            base.SaveDataSet(objDataset);
            // IsNull is tested first so Value is not read for an unset owner name. Only the exact,
            // case-sensitive string "cExterSubj" triggers the version change.
            if (!cObject_name.IsNull && cObject_name.Value.ToString() == "cExterSubj")
            {
                CiselnikCacheCislaVerziServer.Instance.ZmenVerzi("cExterSubj");
            }
        }
        #endregion

        #region Element access

        protected override void SetReadonlyColumns(DataSet ObjDataSet)
        {
            // The base rules are applied first. Then the country name column is locked, which
            // matches ServerSave never writing "stat".
            base.SetReadonlyColumns(ObjDataSet);
            ObjDataSet.Tables[0].Columns["stat"].ReadOnly = true;
        }

        #endregion
        #region Metody

        /// <summary>
        /// zda je zakladni adresa s nejakou hodnotou
        /// </summary>
        public bool JeZakladAdresyVyplneny()
        {
            bool vysledek;

            // True as soon as any one of PSČ, obec, ulice or číslo domovní is not null. For
            // example, an address with only Obec set gives true, and one with all four null gives
            // false. The other parts, such as CisloOrientacni or Posta, are not considered.
            vysledek = (!this.Psc.IsNull || !this.Obec.IsNull || !this.Ulice.IsNull || !this.CisloDomovni.IsNull);

            return vysledek;
        }

        /// <summary>
        /// vrazne kontroluje vyplnenost adresy - jestli neni doslo ke ztrate dat
        /// </summary>
        public bool ZkontrolujAdresu()
        {
            bool ok = true;

            // PSČ, obec and číslo domovní are required, but ulice is not. Because they are read
            // through the properties, a denied read yields the AccessDeny marker, and its IsNull
            // value decides the outcome.
            if ((this.Psc.IsNull || this.Obec.IsNull || this.CisloDomovni.IsNull))
            {
                throw new OnlyMessageBoxException("Adresa je neúplná.");
            }

            // The length is counted on the string form. "12345" has 5 characters and passes, while
            // "123 45" has 6 and throws because the space counts too.
            if (this.Psc.ToString().Length > 5)
            {
                throw new OnlyMessageBoxException("Nepovolená délka PSČ v adrese.");
            }

            // Up to four characters are allowed. For example, "1234" passes and "12345" throws.
            if (this.CisloDomovni.ToString().Length > 4)
            {
                throw new OnlyMessageBoxException("Nepovolená délka č.p. v adrese.");
            }

            // The method never returns false. It returns true or throws OnlyMessageBoxException at
            // the first failed check, so callers must catch the exception rather than test the
            // result.
            return ok;
        }
        #endregion
    }
}
