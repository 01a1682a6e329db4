/*
 * Holds one configuration value in the cParametr table, identified by Organizace, Modul and Key,
 * with change history through cParametrHistoricItem. ServerLoad reads the row and keeps the loaded
 * value in staraHodnota. ServerSave writes only when Hodnota differs from that value, then resets
 * the shared cParametrSingl.seznamParametru. DejHodnotu reads through cParametrSingl_Proxy.
 */
using System;
using System.Data;
using CYVETO.Sys;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.CYVETODataProviders;
using System.DirectoryServices;

namespace CYVETO.CYVETOFramework
{
  [Serializable()]
  public class cParametr : SmallHistoricObject
  {
    #region private members
    DBString organizace;
    DBString modul;
    DBString key;
    private DBString hodnota;
    private DBString staraHodnota;
    #endregion

    #region constructors
    public cParametr(DBGuid sId)
      : base(sId)
    {
    }

    #region SQLObjectName
    public override string SQLObjectName
    {
      get
      {
        return ("cParametr");
      }
    }

    #endregion

    #region CreateNewHistoricItem
    public override SmallHistoricItem CreateNewHistoricItem()
    {
      // Each call builds a new cParametrHistoricItem for "cHistoryGeneral" and sets its table name
      // to this object's SQLObjectNameForHistory.
      cParametrHistoricItem hItem = new cParametrHistoricItem(SessionId, "cHistoryGeneral");
      hItem.TableName = SQLObjectNameForHistory;
      return hItem;
    }
    #endregion
    #endregion


    #region ServerLoad
    public override void ServerLoad(string key)
    {
      DataSet ds = null;
      // With a key, the ID is Organizace + Modul + key joined as strings (e.g. "A" + "B" + "C"
      // gives "ABC"), so Organizace and Modul must be set first; if ID is already set, the key
      // argument is not used.
      if (key != null)
      {
        if (ID == null)
          ID = Organizace.ToString() + Modul.ToString() + key;
        ds = LoadDataset(ID);
      }
      else
      {
        // With a null key, LoadDataset receives null.
        ds = LoadDataset(key);
      }

      // When no row comes back, the call throws NeexistujiciParametrException carrying the ID.
      if (ds.Tables[0].Rows.Count == 0)
        throw new CYVETOFramework.Exceptions.NeexistujiciParametrException() { NazevParametru = ID };

      hodnota = ds.Tables[0].Rows[0]["hodnota"].ToString();
      // The same column also goes into staraHodnota, the baseline that ServerSave compares
      // against.
      staraHodnota = ds.Tables[0].Rows[0]["hodnota"].ToString();
      this.key = ds.Tables[0].Rows[0]["key"].ToString();
      modul = ds.Tables[0].Rows[0]["modul"].ToString();
      organizace = ds.Tables[0].Rows[0]["organizace"].ToString();
    }
    #endregion


    #region ServerSave
    public override void ServerSave()
    {
      DataSetMain ds;
      DataRow row;

      // Saves only when the value differs from the loaded one; an unchanged value never reaches
      // the database. A new parameter has no loaded value (null).
      if (Hodnota.ToString() != StaraHodnota.ToString())
      {
        ds = FillEmpty();
        row = ds.Tables[0].Rows[0];
        // ID is rebuilt from the current properties before saving, so changing Organizace, Modul
        // or Key changes which ID is written.
        ID = Organizace.ToString() + Modul.ToString() + Key.ToString();
        row["hodnota"] = hodnota.Value;
        row["key"] = key.Value;
        row["modul"] = modul.Value;
        row["organizace"] = organizace.Value;
        SaveDataSet(ds);

        // After each saved change, cParametrSingl.seznamParametru is set to null under a lock on
        // the cParametr type.
        lock (typeof(cParametr))
        {
          cParametrSingl.seznamParametru = null;
        }
      }
    }
    #endregion

    #region DejHodnotu
    public static string DejHodnotu(string organizace, string modul, string klic, DBGuid sId)
    {
      return cParametrSingl_Proxy.DejHodnotu(organizace, modul, klic, sId);
    }
    #endregion

    #region Properties
    public DBString Organizace
    {
      get { return organizace; }
      set { organizace = value; }
    }

    public DBString Modul
    {
      get { return modul; }
      set { modul = value; }
    }

    public DBString Key
    {
      get { return key; }
      set { key = value; }
    }

    public DBString Hodnota
    {
      get { return hodnota; }
      set { hodnota = value; }
    }


    /// <summary>
    /// Read-only; only ServerLoad sets it.
    /// </summary>
    public DBString StaraHodnota
    {
      get { return staraHodnota; }
    }
    #endregion
  }
}
