/*
 * Abstract base for document-line objects built on SmallHistoricObject. It holds a reference to
 * its header and turns off writing deleted records to the database. Row filling and the
 * pre-transaction hook are left to subclasses.
 */
namespace CYVETO.CYVETOFramework{
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System;
using CYVETO;



    [Serializable]
    public abstract class cRadekDokladuSmall : SmallHistoricObject                                                   
    {
        protected cHlavickaDokladuSmall hlavicka;

        public abstract void FillRadekzdRow(DataRow dr, string hlavicka_id, int cisloRadku);

        int aktualniCyklVSaveAll = -1;
        
        public cRadekDokladuSmall(DBGuid sId) : base(sId) { WriteDeletedRecordToDB = false; }
        /// <summary>
        /// ReadOnly(true) makes these properties read-only to TypeDescriptor, so
        /// SmallBaseObjectUtils.Clone skips them.
        /// </summary>
        [ReadOnly(true)]
        public int AktualniCyklVSaveAll
        {
            get { return aktualniCyklVSaveAll; }
            set { aktualniCyklVSaveAll = value; }
        }
        public virtual void BeforeTransactionSave()
        {
        }
        [ReadOnly(true)]
        public virtual cHlavickaDokladuSmall Hlavicka {
            get { return hlavicka; }
            set { hlavicka = value; }
        }
    }
}
