/*
 * Deletes a hotline record and its attachments inside a transaction opened on the passed object.
 * Each attachment row linked to the record is removed from disk and from the database before the
 * record itself is hard-deleted. Any exception rolls the transaction back and is rethrown.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.CYVETODataProviders;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Enums;


namespace CYVETO.CYVETOFramework
{
  [ServerSide(ServerMode.Both)]
	internal class cHlUradovaHLSingl : cBaseForSingl
  {	    
      public cHlUradovaHLSingl()
		{
		}

    [MethodSingl]
    public void DeleteHotline(cHlUradovaHL _cHlUradovaHL, string uid)
    {
      _cHlUradovaHL.BeginTransaction();

      try
      {
        cHlPriloha hlPriloha = new cHlPriloha(_cHlUradovaHL.SessionId);

        // nejdřív musím smazat jednotlivé přílohy
        Hashtable hashwhere = new Hashtable();
        // Filter selects only the attachment rows whose cHlUradovaHL_id equals the uid being
        // deleted.
        hashwhere.Add("cHlUradovaHL_id", uid);

        DataTable hlPrilohyDt =
          cBaseDataCommunication.VratTabulkuZSQL("cHlPriloha", _cHlUradovaHL.SessionId, null, hashwhere);

        foreach (DataRow row in hlPrilohyDt.Rows)
        {
          string radek = row["nazevPrilohy"].ToString();

          cReadServerFile_Proxy.DeleteFromDisk(radek, "HotlineFiles");
          hlPriloha.ServerLoad(row["id"].ToString());
          hlPriloha.ServerDelete(hlPriloha.ID);
          // One hlPriloha instance serves every row, so it is reset after each delete before the
          // next row is loaded into it.
          hlPriloha.Reset();
        }

        _cHlUradovaHL.ServerHardDelete(uid);

        _cHlUradovaHL.CommitTransaction();
      }
      catch(Exception)
      {
        _cHlUradovaHL.RollbackTransaction();
        // A bare throw keeps the original stack trace once the rollback has run.
        throw;
      }
    }
	}
}
