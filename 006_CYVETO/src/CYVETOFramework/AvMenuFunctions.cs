/*
 * Deletes, through a business object, each record whose "id" appears in a DataTable, walking the
 * rows from last to first. For every row it reloads the object by that id and then deletes it.
 * Historic objects go through their own ClientDelete. A failure is traced; when its message
 * contains "deleted" it is retried as a hard delete, and otherwise it is rethrown.
 */
using System;
using System.Data;

namespace CYVETO.CYVETOFramework
{
    public class AvMenuFunctions
    {
        public AvMenuFunctions()
        {
            
        }

        public static void DeleteDataTable(DataTable dt, SmallBaseObject bdc)
        {
            int pocet = dt.Rows.Count;
            // The loop counts down. With 3 rows, i takes 2, 1, 0, and an empty table runs no pass.
            for (int i = pocet - 1; i > -1; --i)
            {
                // The parameter is replaced by the object that ClientLoad returns, so each later
                // row is loaded through the object loaded for the row before it.
                bdc = bdc.ClientLoad(dt.Rows[i]["id"].ToString());
                bdc.ID = dt.Rows[i]["id"].ToString();
                try
                {
                    if (bdc is SmallHistoricObject)
                    {
                        ((SmallHistoricObject)bdc).ClientDelete(dt.Rows[i]["id"].ToString());
                    }
                    else {
                        bdc.ClientDelete(dt.Rows[i]["id"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    Sys.AvTrace.WriteToTrace("ETACU:" + ex.ToString().Replace(Environment.NewLine, "|") + "-" + ex.Message.Replace(Environment.NewLine, "|"), "AvMenuFunctions.cs", Sys.AvTrace.TraceType.EXCEPTION, "ffebdf0d-5234-43d7-b3ce-dcfb91ab9035");
                    if (ex.Message.IndexOf("deleted") > -1)
                    {
                        // The retry casts to SmallHistoricObject. Any exception from that cast or
                        // from the hard delete is traced and rethrown, which leaves the remaining
                        // lower rows unprocessed.
                        try
                        {
                            //pokus o HardDelete
                            ((SmallHistoricObject)bdc).ClientHardDelete(dt.Rows[i]["id"].ToString());
                        }
                        catch (Exception ex2)
                        {
                            Sys.AvTrace.WriteToTrace("ETACU:" + ex2.ToString().Replace(Environment.NewLine, "|") + "-" + ex2.Message.Replace(Environment.NewLine, "|"), "AvMenuFunctions.cs", Sys.AvTrace.TraceType.EXCEPTION, "df41238a-d8a1-4702-8b14-d2c23c41d68a");
                            throw ex2;
                        }
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }
    }
}
