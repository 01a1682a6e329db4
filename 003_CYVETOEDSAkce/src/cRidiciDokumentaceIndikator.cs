/*
 * Maps one row of the "_eRidiciDokumentaceIndikator" table to an object with access-checked
 * properties. ServerLoad reads the first row of the loaded dataset into the fields by column name.
 * ServerSave writes the fields back into a blank row from FillEmpty and saves it. Each public
 * property checks IsAccessRead or IsAccessWrite with its column name, so the column names in the
 * load code, the save code and the access checks have to stay in step.
 */
using System;
using System.Data;
using System.Timers;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Zuzie.Core;
using CYVETO.CYVETOFramework.CNI;
using CYVETO.Sys.Core;
using CYVETO.Sys.Data;

using CYVETO.EDS.Base;
using CYVETO.EDS.Base.Services;
using CYVETO.EDS.Base.Services.Base;
using CYVETO.EDS.Kody;
using CYVETO.EDS.Cards;
using CYVETO.EDS.Cards.Guide;
using CYVETO.EDS.Akce;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Serializable entity stored through the base class's dataset helpers under the name given by
    /// SQLObjectName.
    /// </summary>
    [Serializable]
    public class cRidiciDokumentaceIndikator : cIsprofinCommunication
    {
        /// <summary>
        /// Each field holds the table column of the same name; ServerLoad and ServerSave list all
        /// of them.
        /// </summary>
        private DBString kodRadku;
        private DBString indikatorNazev;
        private DBString indikatorTyp;
        private DBString mernaJednotka;
        private DBString zdroj;
        private DBDecimal vychoziHodnota;
        private DBDecimal cilovaHodnota;
        /// <summary>
        /// Loaded from the column's string form, so the value goes through DBDateTime's conversion
        /// from string.
        /// </summary>
        private DBDateTime datumCiloveHodnoty;
        #region navazane objekty
        /// <summary>
        /// Guid of the linked eRidiciDokumentace record.
        /// </summary>
        private DBGuid eRidiciDokumentace_id;
        #endregion

        public cRidiciDokumentaceIndikator(DBGuid sId)
            : base(sId)
        {
        }

        /// <summary>
        /// Name the base class's LoadDataset, FillEmpty and SaveDataSet work against.
        /// </summary>
        public override string SQLObjectName { get { return "_eRidiciDokumentaceIndikator"; } }

        /// <summary>
        /// Reads Rows[0] without checking the row count, so an empty result throws at the first
        /// indexer; any extra rows are ignored.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // ID is taken from the row's id column, not from the Guid argument.
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            kodRadku = ds.Tables[0].Rows[0]["kodRadku"].ToString();
            indikatorNazev = ds.Tables[0].Rows[0]["indikatorNazev"].ToString();
            indikatorTyp = ds.Tables[0].Rows[0]["indikatorTyp"].ToString();
            mernaJednotka = ds.Tables[0].Rows[0]["mernaJednotka"].ToString();
            zdroj = ds.Tables[0].Rows[0]["zdroj"].ToString();
            vychoziHodnota = ds.Tables[0].Rows[0]["vychoziHodnota"].ToString();
            cilovaHodnota = ds.Tables[0].Rows[0]["cilovaHodnota"].ToString();
            datumCiloveHodnoty = ds.Tables[0].Rows[0]["datumCiloveHodnoty"].ToString();
            eRidiciDokumentace_id = ds.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();

        }

        /// <summary>
        /// Copies every field's Value into the FillEmpty row and saves it. The id column is not set
        /// here, and no cache-version call follows.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ds = FillEmpty();
            DataRow dr = ds.Tables[0].Rows[0];
            dr["kodRadku"] = kodRadku.Value;
            dr["indikatorNazev"] = indikatorNazev.Value;
            dr["indikatorTyp"] = indikatorTyp.Value;
            dr["mernaJednotka"] = mernaJednotka.Value;
            dr["zdroj"] = zdroj.Value;
            dr["vychoziHodnota"] = vychoziHodnota.Value;
            dr["cilovaHodnota"] = cilovaHodnota.Value;
            dr["datumCiloveHodnoty"] = datumCiloveHodnoty.Value;
            dr["eRidiciDokumentace_id"] = eRidiciDokumentace_id.Value;

            SaveDataSet(ds);
        }

        #region properties
        /// <summary>
        /// If read access to "kodRadku" is denied, the getter returns DBString.AccessDeny instead
        /// of the field. A write without write access is silently ignored.
        /// </summary>
        public DBString KodRadku
        {
            get
            {
                if (IsAccessRead("kodRadku"))
                {
                    return kodRadku;
                }
                else
                {
                    return DBString.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("kodRadku"))
                {
                    kodRadku = value;
                }
            }
        }

        /// <summary>
        /// Same access pattern as KodRadku, keyed on "indikatorNazev".
        /// </summary>
        public DBString IndikatorNazev
        {
            get
            {
                if (IsAccessRead("indikatorNazev"))
                {
                    return indikatorNazev;
                }
                else
                {
                    return DBString.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("indikatorNazev"))
                {
                    indikatorNazev = value;
                }
            }
        }

        public DBString IndikatorTyp
        {
            get
            {
                if (IsAccessRead("indikatorTyp"))
                {
                    return indikatorTyp;
                }
                else
                {
                    return DBString.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("indikatorTyp"))
                {
                    indikatorTyp = value;
                }
            }
        }

        public DBString MernaJednotka
        {
            get
            {
                if (IsAccessRead("mernaJednotka"))
                {
                    return mernaJednotka;
                }
                else
                {
                    return DBString.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("mernaJednotka"))
                {
                    mernaJednotka = value;
                }
            }
        }

        public DBString Zdroj
        {
            get
            {
                if (IsAccessRead("zdroj"))
                {
                    return zdroj;
                }
                else
                {
                    return DBString.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("zdroj"))
                {
                    zdroj = value;
                }
            }
        }

        /// <summary>
        /// Decimal property with the same access checks, returning DBDecimal.AccessDeny when
        /// reading "vychoziHodnota" is denied.
        /// </summary>
        public DBDecimal VychoziHodnota
        {
            get
            {
                if (IsAccessRead("vychoziHodnota"))
                {
                    return vychoziHodnota;
                }
                else
                {
                    return DBDecimal.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("vychoziHodnota"))
                {
                    vychoziHodnota = value;
                }
            }
        }

        public DBDecimal CilovaHodnota
        {
            get
            {
                if (IsAccessRead("cilovaHodnota"))
                {
                    return cilovaHodnota;
                }
                else
                {
                    return DBDecimal.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("cilovaHodnota"))
                {
                    cilovaHodnota = value;
                }
            }
        }

        /// <summary>
        /// When reading is denied the getter returns DBDateTime.AccessDeny, so callers have to
        /// handle that value as well as real dates.
        /// </summary>
        public DBDateTime DatumCiloveHodnoty
        {
            get
            {
                if (IsAccessRead("datumCiloveHodnoty"))
                {
                    return datumCiloveHodnoty;
                }
                else
                {
                    return DBDateTime.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("datumCiloveHodnoty"))
                {
                    datumCiloveHodnoty = value;
                }
            }
        }
        #region navazane objekty
        /// <summary>
        /// When reading "eRidiciDokumentace_id" is denied the getter returns DBGuid.AccessDeny; a
        /// denied write leaves the link unchanged.
        /// </summary>
        public DBGuid ERidiciDokumentace_id
        {
            get
            {
                if (IsAccessRead("eRidiciDokumentace_id"))
                {
                    return eRidiciDokumentace_id;
                }
                else
                {
                    return DBGuid.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("eRidiciDokumentace_id"))
                {
                    eRidiciDokumentace_id = value;
                }
            }
        }
        #endregion
        #endregion

    }
}
