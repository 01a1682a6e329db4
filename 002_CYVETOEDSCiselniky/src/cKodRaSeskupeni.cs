/*
 * Presents one record made of two stored rows, a cKodRaCleneni and a cKodRaCleneniRok, both
 * created in the constructor with the same sId. The Guid passed to ServerLoad and ServerHardDelete
 * is the id of the cKodRaCleneniRok record, which points to its cKodRaCleneni through
 * KodyRaCleneni_ID. ServerSave writes the cKodRaCleneni first, then links the year record to it
 * and writes that record. The properties forward to whichever inner object owns the value, so any
 * access checks are those of the inner objects.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;
using CYVETO.EDS;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{    
    [Serializable]
    public class cKodRaSeskupeni : cIsprofinCommunication
    {
        private cKodRaCleneni kodRaCleneni;
        private cKodRaCleneniRok kodRaCleneniRok;

        public cKodRaSeskupeni(DBGuid sId) : base(sId)
        {
            this.kodRaCleneni = new cKodRaCleneni(sId);
            this.kodRaCleneniRok = new cKodRaCleneniRok(sId);
        }

        public override string SQLObjectName
        {
            get { return "_KodyRaCleneni"; }
        }

        public override void ServerLoad(string Guid)
        {
            // The year record must load first because it supplies the id of the cKodRaCleneni
            // record loaded next.
            kodRaCleneniRok.ServerLoad(Guid);

            kodRaCleneni.ServerLoad(kodRaCleneniRok.KodyRaCleneni_ID.ToString());
        }

        public override void ServerSave()
        {
            // Saving kodRaCleneni first gives it the ID that the year record then stores as its
            // link. In the reverse order the link would take whatever ID the object held before
            // the save.
            kodRaCleneni.ServerSave();
            kodRaCleneniRok.KodyRaCleneni_ID = (DBGuid)kodRaCleneni.ID;
            kodRaCleneniRok.ServerSave();
            // The composite takes the year record's ID, which matches the Guid that ServerLoad
            // expects.
            base.ID = kodRaCleneniRok.ID;
        }

        public override void ServerHardDelete(string Guid)
        {
            // The load runs before the transaction begins, so a failed load exits before any
            // transaction is opened.
            kodRaCleneniRok.ServerLoad(Guid);            
            try
            {
                base.BeginTransaction();
                // The linked id is captured before the year record is deleted, and the year record
                // is removed before the record it points to.
                string IdRaCleneni = kodRaCleneniRok.KodyRaCleneni_ID.ToString();
                kodRaCleneniRok.ServerHardDelete(Guid);
                kodRaCleneni.ServerHardDelete(IdRaCleneni);
                base.CommitTransaction();
            }
            catch (Exception)
            {
                // On any failure the transaction is rolled back and the exception is rethrown
                // unchanged.
                base.RollbackTransaction();
                throw;
            }

        }

        public DBGuid KodyRaCleneni_ID
        {
            get
            {
                // This returns the kodyRaCleneni_ID column of the inner cKodRaCleneni, not the
                // link held by the year record; ServerSave overwrites that link with
                // kodRaCleneni.ID.
                return this.kodRaCleneni.KodyRaCleneni_ID;
            }
            set
            {
                this.kodRaCleneni.KodyRaCleneni_ID = value;
            }
        }
        public DBGuid CRozSeskupeni_id
        {
            get
            {
                return this.kodRaCleneniRok.CRozSeskupeni_id;
            }
            set
            {
                this.kodRaCleneniRok.CRozSeskupeni_id = value;
            }
        }
        public DBGuid CUcetniRok_id
        {
            get
            {
                return this.kodRaCleneniRok.CUcetniRok_id;
            }
            set
            {
                this.kodRaCleneniRok.CUcetniRok_id = value;
            }
        }
        public DBDateTime PlatnostOd
        {
            get
            {
                return this.kodRaCleneni.PlatnostOd;
            }
            set
            {
                this.kodRaCleneni.PlatnostOd = value;
            }
        }
        public DBDateTime PlatnostDo
        {
            get
            {
                return this.kodRaCleneni.PlatnostDo;
            }
            set
            {
                this.kodRaCleneni.PlatnostDo = value;
            }
        }
        public DBString Kod_raCleneni
        {
            get
            {
                return this.kodRaCleneni.Kod_raCleneni;
            }
            set 
            {
                this.kodRaCleneni.Kod_raCleneni = value;
            }
        }
        public DBString Popis
        {
            get
            {
                return this.kodRaCleneni.Popis;
            }
            set
            {
                this.kodRaCleneni.Popis = value;
            }
        }
        public DBString Charakter
        {
            get
            {
                return this.kodRaCleneni.Charakter;
            }
            set
            {
                this.kodRaCleneni.Charakter = value;
            }
        }
        public DBGuid KodyRa_ID
        {
            get
            {
                return this.kodRaCleneni.KodyRa_ID;
            }
            set
            {
                this.kodRaCleneni.KodyRa_ID = value;
            }
        }

    }


}
