/*
 * Translates an abbreviation into its long name. The cPrevodniTabulkaZkratky data store is read,
 * filtered by objekt and polozka, and the nazev of the row whose zkratka equals hodnota is
 * returned.
 */
using System;
using System.Data;

namespace CYVETO.CYVETOFramework
{
  [Serializable()]
  public class cPrevodniTabulka
  {

        


        public static string VratDlouhyNazev(string objekt, string polozka, string hodnota, DBGuid sID)
        {
            string retVal = "";

            CYVETODataCommunication.CYVETODataProviderParameters param1 = new CYVETODataCommunication.CYVETODataProviderParameters();
            param1.Add("objekt", objekt);
            param1.Add("polozka", polozka);


            DataTable _dt = CYVETODataCommunication.GetDataTableFromDataStore("cPrevodniTabulkaZkratky", sID, null, null, param1, null);

            
            if ( _dt.Rows.Count > 0 ) 
            { 
                // The loop does not stop at the first match, so among duplicate zkratka values the
                // last matching row wins. With no match, the empty string is returned.
                foreach (DataRow rw in _dt.Rows) 
                { 
                    if (hodnota == rw["zkratka"].ToString())
                    {
                        retVal = rw["nazev"].ToString();

                    }
                } 
            } 

            return retVal;

        }
    }
}
