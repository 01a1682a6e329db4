/*
 * Serves configuration values from the cParametr table, looked up by a key made of organisation,
 * module and key name. The table is cached in a static DataView sorted by id and shared by every
 * instance. It is reloaded when the current session's database server or name differs from the one
 * it was loaded for. Reads and reloads are serialized on a lock on typeof(cParametr).
 */
#region Using directives

using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;

#endregion
namespace CYVETO.CYVETOFramework
{
  [ServerSide(ServerMode.once)]
  internal class cParametrSingl : cBaseForSingl
  {
    internal static DataView seznamParametru;
    internal static string idDatabaze = "asdfghj";

    ///<summary>Blank constructor for serialization</summary>
    public cParametrSingl()
      : base()
    {
    }

    [MethodSingl]
    public string DejHodnotu(string organizace, string modul, string klic, DBGuid sId)
    {
      string hodnota = null;
      // nactiParametry takes this same lock again; Monitor locks are re-entrant for one thread, so
      // the nested lock does not block.
      lock (typeof(cParametr))
      {
        nactiParametry(sId);
        // The three parts are joined without a separator, so ("AB", "", "C") finds the same id as
        // ("A", "B", "C").
        DataRowView[] rows = seznamParametru.FindRows(organizace+modul+klic);
        if (rows.Length == 1)
        {
          if (rows[0]["hodnota"] == DBNull.Value)
            hodnota = null;
          else
          {
            hodnota = rows[0]["hodnota"].ToString();
          }
        }
        else
        {
          // Both no matching row and more than one matching row end here.
          throw new NeexistujiciParametrException() { NazevParametru = organizace + modul + klic };
        }
      }
      return hodnota;
    }

    //Nacitani a zviditelneni parametru z databaze
    private static void nactiParametry(DBGuid sId)
    {
      DBString dbServer = "", dbName = "";
      Enviroment.ServerInfo.GetUserDbInfo(sId, ref dbServer, ref dbName);

      //--- Vraci udaje o současně připojené databázi
      if (seznamParametru == null || idDatabaze != dbServer.ToString() + dbName.ToString())
      {
        DataTable tabulkaParametru;
        // The check above runs outside the lock, so two threads can both reach this point and
        // reload the table one after the other.
        lock (typeof(cParametr))
        {
          tabulkaParametru = cBaseDataCommunication.VratTabulkuZSQL("cParametr", sId);
          seznamParametru = new DataView(tabulkaParametru);
          seznamParametru.Sort = "id";
          idDatabaze = dbServer.ToString() + dbName.ToString();
        }
      }
    }
  }
}
