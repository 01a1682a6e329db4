/*
 * Records user actions (agenda, action, detail and user id) as cUserActivity rows, but only while
 * a logging parameter is switched on. ZalogujAkci checks Logovat, which re-reads the parameter at
 * most every ten minutes and caches it in static fields shared by all callers. It then saves the
 * record through ClientSave. ServerLoad and ServerSave map the five fields to the first row of the
 * object's DataSet.
 */
namespace CYVETO.Servis
{
    using CYVETO.CYVETOFramework;
    using System;
    using System.Data;

    [Serializable]
    public class cUserActivity : SmallBaseObject
    {
        /// <summary>
        /// Starts at DateTime.MinValue, so the first Logovat check always reads the parameter
        /// unless TestujuAppleDatabazi is set.
        /// </summary>
        private static DateTime posledniAktualizaceParametruLogovat;
        private DBDateTime datumZapisu;
        private DBGuid cUzivatel_id;
        private DBString agenda;
        private DBString akce;
        private DBString detail;
        private static bool logovat = false;

        public cUserActivity(DBGuid sId) : base(sId)
        {
        }

        /// <summary>
        /// The user id comes from Session.Current, not from sId. Save failures are swallowed, so a
        /// logging failure never interrupts the caller's action.
        /// </summary>
        public static void ZalogujAkci(DBGuid sId, string akce, string agenda, string detail)
        {
            if (Logovat)
            {
                cUserActivity activity = new cUserActivity(sId)
                {
                    Akce = akce,
                    Agenda = agenda,
                    Detail = detail,
                    CUzivatel_id = Session.Current.CUzivatel_id
                };
                try
                {
                    activity.ClientSave();
                }
                catch (Exception)
                {
                }
            }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet set = this.LoadDataset(Guid);
            // Requires at least one row, and DBNull columns become empty strings through ToString.
            this.ID = set.Tables[0].Rows[0]["id"].ToString();
            this.datumZapisu = set.Tables[0].Rows[0]["datumZapisu"].ToString();
            this.cUzivatel_id = set.Tables[0].Rows[0]["cUzivatel_id"].ToString();
            this.agenda = set.Tables[0].Rows[0]["agenda"].ToString();
            this.akce = set.Tables[0].Rows[0]["akce"].ToString();
            this.detail = set.Tables[0].Rows[0]["detail"].ToString();
        }

        public override void ServerSave()
        {
            CYVETO.Sys.Data.DataSetMain main = this.FillEmpty();
            DataRow row = ((DataSet)main).Tables[0].Rows[0];
            row["datumZapisu"] = this.datumZapisu.Value;
            row["cUzivatel_id"] = this.cUzivatel_id.Value;
            row["agenda"] = this.agenda.Value;
            row["akce"] = this.akce.Value;
            row["detail"] = this.detail.Value;
            base.SaveDataSet(main);
        }

        public DBDateTime DatumZapisu
        {
            get
            {
                return this.datumZapisu;
            }
            set
            {
                this.datumZapisu = value;
            }
        }

        public DBGuid CUzivatel_id
        {
            get
            {
                return this.cUzivatel_id;
            }
            set
            {
                this.cUzivatel_id = value;
            }
        }

        public DBString Agenda
        {
            get
            {
                return this.agenda;
            }
            set
            {
                this.agenda = value;
            }
        }

        public DBString Akce
        {
            get
            {
                return this.akce;
            }
            set
            {
                this.akce = value;
            }
        }

        public DBString Detail
        {
            get
            {
                return this.detail;
            }
            set
            {
                this.detail = value;
            }
        }

        /// <summary>
        /// The timestamp is updated before the read, so a failed read is not retried for ten
        /// minutes and logovat keeps its previous value, which is false at start. Any casing of
        /// "true" enables logging and any other string disables it. A null result throws inside the
        /// try and leaves the previous value in place.
        /// </summary>
        private static bool Logovat
        {
            get
            {
                try
                {
                    if (!CYVETO.Sys.AvTrace.TestujuAppleDatabazi && ((DateTime.Now - posledniAktualizaceParametruLogovat).TotalMinutes > 10.0))
                    {
                        posledniAktualizaceParametruLogovat = DateTime.Now;
                        string str = cParametr.DejHodnotu("OO", "GC", "LogovatUserActivity", Session.Current.ID);
                        logovat = str.ToLower() == "true";
                    }
                }
                catch (Exception)
                {
                }
                return logovat;
            }
        }

        public override string SQLObjectName
        {
            get
            {
                return "cUserActivity";
            }
        }
    }
}
