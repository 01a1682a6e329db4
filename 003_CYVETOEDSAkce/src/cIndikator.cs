/*
 * Converts one indicator record between a database row and typed fields. ServerLoad asks the base
 * class's LoadDataset for the record and copies the columns into fields only when exactly one row
 * comes back. ServerSave fills the empty row from FillEmpty with the fields and the inherited
 * EProjekt_ID, then passes it to SaveDataSet. Each public property checks column-level read or
 * write access before it touches its field. The same column-name strings appear in load, save and
 * the access checks, so renaming a column means changing all three places.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using System.Resources;
using CYVETO.CYVETOCommunication.XMLSerialization;
using CYVETO.CYVETOAccess;



namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Třída reprezentující objekt Indikátor
    /// </summary>
    [Serializable()]
    public class cIndikator : CYVETO.EDS.Base.cIsprofinPodAkceCommunication
    {
        //definice typovaných lokálních proměnných
        private DBString cislo;
        /// <summary>
        /// Loaded from the column's text form, so an integer such as 3 reaches the DBInt conversion
        /// as "3".
        /// </summary>
        private DBInt poradoveCislo;
        private DBString indikator;
        private DBString typIndikatoru;
        private DBString zdroj;
        private DBString jednotka;
        /// <summary>
        /// When a column holds a decimal, ToString formats it with the current thread culture, so a
        /// value of twelve and a half reaches the DBDecimal conversion as "12,5" under a
        /// comma-decimal culture and as "12.5" under the invariant culture. The same holds for the
        /// other decimal fields below.
        /// </summary>
        private DBDecimal vychoziHodnota;
        private DBDecimal cilovaHodnota;
        /// <summary>
        /// A DateTime column's ToString text also follows the current culture, including its
        /// day/month order, and DBDateTime has to read back whatever layout that produces.
        /// </summary>
        private DBDateTime datumCile;
        private DBString zavaznost;
        /// <summary>
        /// minHodnota and maxHodnota are stored independently; nothing here checks that the minimum
        /// is not above the maximum or that the start and target values fall between them.
        /// </summary>
        private DBDecimal minHodnota;
        private DBDecimal maxHodnota;
        private DBDecimal jednotkovaCena;
        /// <summary>
        /// Kept and saved exactly as held; no code in this class increments or compares it.
        /// </summary>
        private DBInt lastVersion;
        //konec definice lokálních proměnných
	
	
        /// <summary>
        /// konstruktor třídy Indikátor, naplní objekt konkrétním id
        /// </summary>
        /// <param name="sId">ID indikátoru</param>
        public cIndikator(DBGuid sId)
            : base(sId) { }
	
        public override string SQLObjectName
        {
            // The name is a constant, so every instance reports the same SQL object name through
            // this override.
            get { return "_eIndikator"; }
        }

        /// <summary>
        /// naplní hodnoty dataové třídy prostřednictvím SQL dotazu na hlavní DB
        /// </summary>
        /// <param name="Guid"></param>
        public override void ServerLoad(string Guid)
        {
            // The Guid string is passed on to LoadDataset unchanged.
            DataSet ds = LoadDataset(Guid);
            // Exactly one row is required. With zero rows (no such record) or with two or more
            // rows, nothing is copied, no exception is thrown, and every field keeps the value it
            // had before the call.
            if (ds.Tables[0].Rows.Count == 1)
            {
                //naplnění lokálních proměnných daty použ. v objektu
                cislo = ds.Tables[0].Rows[0]["cislo"].ToString();
                poradoveCislo = ds.Tables[0].Rows[0]["poradoveCislo"].ToString();
                indikator = ds.Tables[0].Rows[0]["indikator"].ToString();
                typIndikatoru = ds.Tables[0].Rows[0]["typIndikatoru"].ToString();
                zdroj = ds.Tables[0].Rows[0]["zdroj"].ToString();
                jednotka = ds.Tables[0].Rows[0]["jednotka"].ToString();
                vychoziHodnota = ds.Tables[0].Rows[0]["vychoziHodnota"].ToString();
                cilovaHodnota = ds.Tables[0].Rows[0]["cilovaHodnota"].ToString();
                zavaznost = ds.Tables[0].Rows[0]["zavaznost"].ToString();
                minHodnota = ds.Tables[0].Rows[0]["minHodnota"].ToString();
                maxHodnota = ds.Tables[0].Rows[0]["maxHodnota"].ToString();
                datumCile = ds.Tables[0].Rows[0]["datumCile"].ToString();
                this.ID = ds.Tables[0].Rows[0]["id"].ToString();
                // EProjekt_ID is an inherited property rather than a field of this class, so the
                // project link is stored through the base class.
                this.EProjekt_ID = ds.Tables[0].Rows[0]["eProjekt_ID"].ToString();
                jednotkovaCena = ds.Tables[0].Rows[0]["jednotkovaCena"].ToString();
                lastVersion = ds.Tables[0].Rows[0]["lastVersion"].ToString();
            }
            // Whatever the row count, ID ends up equal to the argument. For example,
            // ServerLoad("X") with zero rows still sets ID to "X" and leaves the data fields
            // untouched, and with one row the id read from the row is replaced by "X".
            this.ID = Guid;
        }
        /// <summary>
        /// Uložení objektu Indikátor
        /// </summary>
        public override void ServerSave()
        {
            //vyplní datasety prázdnými hodnotami z DB
            CYVETO.Sys.Data.DataSetMain erc = FillEmpty();

            //projde jednotlivé buňky tabulky v datasetu a naplní je hodnotami, které infikují na danou buňku v zadaném objektu
            DataRow row = erc.Tables[0].Rows[0];
            // Each field's Value is copied into the column of the same name; the id column is not
            // written in this method.
            row["cislo"] = this.cislo.Value;
            row["poradoveCislo"] = this.poradoveCislo.Value;
            row["indikator"] = this.indikator.Value;
            row["typIndikatoru"] = this.typIndikatoru.Value;
            row["zdroj"] = this.zdroj.Value;
            row["jednotka"] = this.jednotka.Value;
            row["vychoziHodnota"] = this.vychoziHodnota.Value;
            row["cilovaHodnota"] = this.cilovaHodnota.Value;
            row["datumCile"] = this.datumCile.Value;
            row["zavaznost"] = this.zavaznost.Value;
            row["minHodnota"] = this.minHodnota.Value;
            row["maxHodnota"] = this.maxHodnota.Value;
            // The project reference comes from the inherited EProjekt_ID, the same property
            // ServerLoad filled, so it round-trips even though this class has no field of its own
            // for it.
            row["eProjekt_ID"] = this.EProjekt_ID.Value;
            row["jednotkovaCena"] = this.jednotkovaCena.Value;
            row["lastVersion"] = this.lastVersion.Value;
            // The whole data set built by FillEmpty, now carrying the field values, is handed to
            // the base class to persist.
            SaveDataSet(erc);
        }

        //vlastnosti Objektu Indikátor
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {cislo}
        ///</summary>
        public DBString Cislo
        {
            get
            {
                // Reads go through IsAccessRead with the column name. On denial the caller
                // receives DBString.AccessDeny instead of an exception.
                if (IsAccessRead("cislo"))
                    return cislo;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                // A write without permission is ignored without notice. The field, and therefore
                // the next ServerSave, keeps the previous value.
                if (IsAccessWrite("cislo"))
                    cislo = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {poradoveCislo}
        ///</summary>
        public DBInt PoradoveCislo
        {
            get
            {
                // A denied read returns DBInt.AccessDeny, the marker of the same wrapper type, so
                // the property's type stays DBInt in both branches.
                if (IsAccessRead("poradoveCislo"))
                    return poradoveCislo;
                else
                    return DBInt.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("poradoveCislo"))
                    poradoveCislo = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {indikator}
        ///</summary>
        public DBString Indikator
        {
            get
            {
                if (IsAccessRead("indikator"))
                    return indikator;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("indikator"))
                    indikator = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {typIndikatoru}
        ///</summary>
        public DBString TypIndikatoru
        {
            get
            {
                if (IsAccessRead("typIndikatoru"))
                    return typIndikatoru;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("typIndikatoru"))
                    typIndikatoru = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {zdroj}
        ///</summary>
        public DBString Zdroj
        {
            get
            {
                if (IsAccessRead("zdroj"))
                    return zdroj;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("zdroj"))
                    zdroj = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {jednotka}
        ///</summary>
        public DBString Jednotka
        {
            get
            {
                if (IsAccessRead("jednotka"))
                    return jednotka;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("jednotka"))
                    jednotka = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {vychoziHodnota}
        ///</summary>
        public DBDecimal VychoziHodnota
        {
            get
            {
                // A denied read of a decimal column returns DBDecimal.AccessDeny instead of the
                // stored amount.
                if (IsAccessRead("vychoziHodnota"))
                    return vychoziHodnota;
                else
                    return DBDecimal.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("vychoziHodnota"))
                    vychoziHodnota = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {cilovaHodnota}
        ///</summary>
        public DBDecimal CilovaHodnota
        {
            get
            {
                if (IsAccessRead("cilovaHodnota"))
                    return cilovaHodnota;
                else
                    return DBDecimal.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("cilovaHodnota"))
                    cilovaHodnota = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {datumCile}
        ///</summary>
        public DBDateTime DatumCile
        {
            get
            {
                // A denied read returns DBDateTime.AccessDeny instead of the stored target date.
                if (IsAccessRead("datumCile"))
                    return datumCile;
                else
                    return DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("datumCile"))
                    datumCile = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {zavaznost}
        ///</summary>
        public DBString Zavaznost
        {
            get
            {
                if (IsAccessRead("zavaznost"))
                    return zavaznost;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("zavaznost"))
                    zavaznost = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {minHodnota}
        ///</summary>
        public DBDecimal MinHodnota
        {
            get
            {
                if (IsAccessRead("minHodnota"))
                    return minHodnota;
                else
                    return DBDecimal.AccessDeny;
            }
            set
            {
                // Each setter checks only its own column, so assigning MinHodnota and MaxHodnota
                // together can update one and silently skip the other, leaving a pair that was
                // never assigned together.
                if (IsAccessWrite("minHodnota"))
                    minHodnota = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {maxHodnota}
        ///</summary>
        public DBDecimal MaxHodnota
        {
            get
            {
                if (IsAccessRead("maxHodnota"))
                    return maxHodnota;
                else
                    return DBDecimal.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("maxHodnota"))
                    maxHodnota = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {jednotkovaCena}
        ///</summary>
        public DBDecimal JednotkovaCena
        {
            get
            {
                if (IsAccessRead("jednotkovaCena"))
                    return jednotkovaCena;
                else
                    return DBDecimal.AccessDeny;
            }
            set
            {
                // As with the other setters, a denied write leaves the previous unit price in
                // place for the next save.
                if (IsAccessWrite("jednotkovaCena"))
                    jednotkovaCena = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce {lastVersion}
        ///</summary>
        public DBInt LastVersion
        {
            get
            {
                if (IsAccessRead("lastVersion"))
                    return lastVersion;
                else
                    return DBInt.AccessDeny;
            }
            set
            {
                // A caller with write access can set lastVersion to any value, and ServerSave
                // stores it unchanged.
                if (IsAccessWrite("lastVersion"))
                    lastVersion = value;
            }
        }
    }
}
