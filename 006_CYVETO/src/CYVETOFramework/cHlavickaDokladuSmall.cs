using System;
using System.Data;
using System.Data.SqlClient;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Hlavička dokladu, která se ukládá najednou i se svými řádky (cHlavickaDokladuSingle.SaveAll).
    /// </summary>
    [Serializable]
    public abstract class cHlavickaDokladuSmall : SmallHistoricObject
    {
        public cHlavickaDokladuSmall(DBGuid sId)
            : base(sId)
        {
        }

        #region Řádky
        /// <summary>
        /// Vytvoří nový (prázdný) řádek dokladu.
        /// </summary>
        public abstract void VratRadek(out cRadekDokladuSmall radek);

        /// <summary>
        /// Vrátí id řádků dokladu uložených v databázi (malými písmeny).
        /// </summary>
        public abstract string[] VratPoleIDRadkuzDB();

        /// <summary>
        /// Krok číslování řádků.
        /// </summary>
        public virtual int IncCisloRadku
        {
            get { return 1; }
        }

        /// <summary>
        /// Kolikrát se v SaveAll uloží každý řádek.
        /// </summary>
        public virtual int PocetCykluVSaveAll
        {
            get { return 1; }
        }
        #endregion

        #region Ukládání
        /// <summary>
        /// Volá se před transakcí uložení.
        /// </summary>
        public virtual void BeforeTransactionSave()
        {
        }

        /// <summary>
        /// Volá se v transakci uložení před jejím potvrzením.
        /// </summary>
        public virtual void BeforeTransactionCommit()
        {
        }

        /// <summary>
        /// True, když chyba SQL znamená duplicitní kód hlavičky (porušení unikátního klíče).
        /// </summary>
        public virtual bool JeDuplicitaHlavicky(SqlException ex)
        {
            return ex.Number == 2601 || ex.Number == 2627;
        }

        /// <summary>
        /// Uloží hlavičku i řádky z tabulky najednou; vrátí id hlavičky.
        /// </summary>
        public string SaveAll(DataTable dt)
        {
            return cHlavickaDokladuSingle_Proxy.SaveAll(this, dt);
        }

        /// <summary>
        /// Smaže všechny uložené řádky dokladu.
        /// </summary>
        public void HardDeleteRadky()
        {
            cHlavickaDokladuSingle_Proxy.HardDeleteRadky(this, ID);
        }
        #endregion
    }
}
