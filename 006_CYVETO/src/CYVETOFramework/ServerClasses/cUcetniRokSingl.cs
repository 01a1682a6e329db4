using System;
using System.Data;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework.ServerClasses
{
    /// <summary>
    /// Serverové operace s účetními roky: přepnutí session na jiný rok, založení dalšího roku
    /// a schválení roční uzávěrky.
    /// </summary>
    [ServerSide(ServerMode.Server)]
    public class cUcetniRokSingl : cBaseForSingl
    {
        public cUcetniRokSingl()
        {
        }

        /// <summary>
        /// Přepne session na účetní rok s daným id a vrátí jej načtený.
        /// </summary>
        [MethodSingl]
        public cUcetniRok PrepnoutNa(cUcetniRok rok, string NewUcRok_id)
        {
            rok.ServerLoad(NewUcRok_id);
            ServerSession.SetUcetniRok(rok.SessionId.ToString(),
                (DBString)rok.PlatiOd.ToDateTime().Year.ToString(), (DBGuid)rok.ID);
            return rok;
        }

        /// <summary>
        /// Schválí roční uzávěrku roku; s ulozitRok ji rovnou uloží.
        /// </summary>
        [MethodSingl]
        public cUcetniRok SchvalitUzaverku(cUcetniRok rok, bool ulozitRok)
        {
            rok.SchvalenaRocniUzaverka = DBBool.True;
            if (ulozitRok)
            {
                rok.ServerSave();
            }
            return rok;
        }

        /// <summary>
        /// Založí účetní rok novyRok (1.1. až 31.12.) a u roku ciselnikUcetniRokKey zaznamená převod
        /// (kdo, kdy, poznámka, zda byla přenesena účetní osnova). Vrátí id nového roku.
        /// </summary>
        [MethodSingl]
        public string KopirovatAgendu(string novyRok, bool kopirovatUcetniOsnovu, DataTable tabulkaSAkcema,
            string ciselnikUcetniRokKey, string cUzivatel_id, string poznamka, DBGuid sId)
        {
            int rokCislo = Convert.ToInt32(novyRok);

            cUcetniRok puvodniRok = new cUcetniRok(sId);
            puvodniRok.ServerLoad(ciselnikUcetniRokKey);

            cUcetniRok rok = new cUcetniRok(sId);
            rok.DataVychozi();
            rok.PlatiOd = new DateTime(rokCislo, 1, 1);
            rok.PlatiDo = new DateTime(rokCislo, 12, 31);

            puvodniRok.BeginTransaction();
            try
            {
                rok.ServerSave();
                puvodniRok.Prenesen = DBBool.True;
                puvodniRok.PrenesenaUcOsnova = kopirovatUcetniOsnovu ? DBBool.True : DBBool.False;
                puvodniRok.CUzivatel_id = (DBGuid)cUzivatel_id;
                puvodniRok.DatumPrenosu = DateTime.Now;
                puvodniRok.Poznamka = (DBString)poznamka;
                puvodniRok.ServerSave();
                puvodniRok.CommitTransaction();
            }
            catch
            {
                puvodniRok.RollbackTransaction();
                throw;
            }
            return rok.ID;
        }
    }
}
