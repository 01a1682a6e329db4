/*
 * Represents one measured parameter of a project as a serializable record and moves it between a
 * database row and access-checked properties. ServerLoad copies the columns of a single row into
 * the private fields, and ServerSave writes the same fields back into a fresh row from FillEmpty
 * before calling SaveDataSet. Callers read and write the values through properties, each guarded
 * by a field-level read or write check against the column name.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Ciselniky;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Serializable means .NET formatters serialize the fields below with the instance.
    /// </summary>
    [Serializable]
    public class cParametr : cIsprofinPodAkceCommunication
    {
        /// <summary>
        /// Backing fields. ServerLoad and ServerSave use them directly and skip the access checks
        /// that the properties apply.
        /// </summary>
        DBString cislo;
        DBInt poradoveCislo;
        DBString parametr;
        DBString jednotka;
        DBDecimal hodnota;
        DBString zavaznost;
        DBDecimal minHodnota;
        DBDecimal maxHodnota;
        /// <summary>
        /// Stored in the lastVersion column and round-tripped unchanged by ServerLoad and
        /// ServerSave.
        /// </summary>
        DBInt lastVersion;

        /// <summary>
        /// Vytvoří novou instanci objektu třídy cParametr
        /// </summary>
        /// <param name="sId">Id parametru</param>
        /// <example>cParametr item = new cParametr(new DBGuid("Zde id vkládaného objektu"));</example>
        public cParametr(DBGuid sId) : base(sId) { }

        public override string SQLObjectName
        {
            get
            {
                // Name of the database object this class reports through the overridden
                // SQLObjectName member.
                return "_eParametr";
            }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // The fields are filled only when the lookup returns exactly one row. With zero or
            // several rows they keep their previous values.
            if (ds.Tables[0].Rows.Count == 1)
            {

                // Each column is turned into a string and assigned to a DB-typed field, so numeric
                // columns such as hodnota pass through their string form.
                cislo = ds.Tables[0].Rows[0]["cislo"].ToString();
                poradoveCislo = ds.Tables[0].Rows[0]["poradoveCislo"].ToString();
                parametr = ds.Tables[0].Rows[0]["parametr"].ToString();
                jednotka = ds.Tables[0].Rows[0]["jednotka"].ToString();
                hodnota = ds.Tables[0].Rows[0]["hodnota"].ToString();
                zavaznost = ds.Tables[0].Rows[0]["zavaznost"].ToString();
                minHodnota = ds.Tables[0].Rows[0]["minHodnota"].ToString();
                maxHodnota = ds.Tables[0].Rows[0]["maxHodnota"].ToString();
                ID = ds.Tables[0].Rows[0]["id"].ToString();
                EProjekt_ID = ds.Tables[0].Rows[0]["eProjekt_ID"].ToString();
                lastVersion = ds.Tables[0].Rows[0]["lastVersion"].ToString();
            }
            // Runs whether or not a row was found, so ID always ends up equal to the requested
            // Guid, even when the row's own id was assigned just above.
            ID = Guid;
        }

        public override void ServerSave()
        {
            // Only the first row of the dataset returned by FillEmpty is filled. The column names
            // match those read in ServerLoad.
            DataSetMain sms = FillEmpty();
            DataRow row = sms.Tables[0].Rows[0];
            row["cislo"] = cislo.Value;
            row["poradoveCislo"] = poradoveCislo.Value;
            row["parametr"] = parametr.Value;
            row["jednotka"] = jednotka.Value;
            row["hodnota"] = hodnota.Value;
            row["zavaznost"] = zavaznost.Value;
            row["minHodnota"] = minHodnota.Value;
            row["maxHodnota"] = maxHodnota.Value;
            // EProjekt_ID comes from the base class, not from this class's fields.
            row["eProjekt_ID"] = EProjekt_ID.Value;
            row["lastVersion"] = lastVersion.Value;
            SaveDataSet(sms);
        }

        public override void ServerDelete(string guid)
        {
            // Deletion adds no behaviour of its own and relies entirely on the base
            // implementation.
            base.ServerDelete(guid);
        }

        /// <summary>
        /// Číslo parametru
        /// </summary>
        public DBString Cislo
        {
            get
            {
                // When read access to the column is denied, the getter returns the type's
                // AccessDeny value instead of throwing. The other properties follow the same
                // pattern.
                if (IsAccessRead("cislo"))
                    return cislo;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                // Without write access the assignment is silently dropped and the old value stays,
                // so callers get no error.
                if (IsAccessWrite("cislo"))
                    cislo = value;
            }
        }

        /// <summary>
        /// Pořadové číslo měření parametru
        /// </summary>
        public DBInt PoradoveCislo
        {
            get
            {
                // Checked under the column name poradoveCislo, the same name ServerSave writes.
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

        /// <summary>
        /// Parametr
        /// </summary>
        public DBString Parametr
        {
            get
            {
                if (IsAccessRead("parametr"))
                    return parametr;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("parametr"))
                    parametr = value;
            }
        }

        /// <summary>
        /// Jednotka parametru
        /// </summary>
        public DBString Jednotka
        {
            get
            {
                // A denied read returns DBString.AccessDeny, not an empty or null unit.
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

        /// <summary>
        /// Hodnota parametru
        /// </summary>
        public DBDecimal Hodnota
        {
            get
            {
                // Numeric properties return DBDecimal.AccessDeny on a denied read, so callers can
                // tell a denied value apart from a stored one.
                if (IsAccessRead("hodnota"))
                    return hodnota;
                else
                    return DBDecimal.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("hodnota"))
                    hodnota = value;
            }
        }

        /// <summary>
        /// Závažnost parametru
        /// </summary>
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
                // The setter does no validation of the severity text. Whatever is assigned is
                // saved as is.
                if (IsAccessWrite("zavaznost"))
                    zavaznost = value;
            }
        }
        /// <summary>
        /// Minimální hodnota parametru
        /// </summary>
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
                // No check ties MinHodnota to MaxHodnota or Hodnota. For example, a minimum of 10
                // with a maximum of 5 is stored unchanged.
                if (IsAccessWrite("minHodnota"))
                    minHodnota = value;
            }
        }

        /// <summary>
        /// Maximální hodnota parametru
        /// </summary>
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
                // Like the minimum, the maximum is stored without any range check.
                if (IsAccessWrite("maxHodnota"))
                    maxHodnota = value;
            }
        }

        /// <summary>
        /// Poslední verze parametru
        /// </summary>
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
                // The version number is set only by callers with write access or by ServerLoad.
                // Nothing in this class increments it.
                if (IsAccessWrite("lastVersion"))
                    lastVersion = value;
            }
        }

    }
}
