using System;
using System.Collections;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.GeneratorSestav
{
    /// <summary>
    /// Spousti casovane sablony generatoru sestav (vola CasovanaSablona na serveru)
    /// </summary>
    public class cCasovac
    {
        #region ExecSablonaGS(string cGsSablona_id, DateTime launchTime, DBGuid sid)
        /// <summary>
        /// Spusti sablonu generatoru sestav na SQL serveru pro dany cas spusteni
        /// </summary>
        /// <param name="cGsSablona_id">ID sablony (cGsSablona)</param>
        /// <param name="launchTime">Zaokrouhleny cas spusteni</param>
        /// <param name="sid">SessionId</param>
        public static void ExecSablonaGS(string cGsSablona_id, DateTime launchTime, DBGuid sid)
        {
            Hashtable pars = new Hashtable();
            pars.Add("cas", launchTime);
            cBaseDataCommunication.SpustSQLProceduru(cGsSablona_id, "dsp_cGsSablonaExec", sid, null, pars);
        }
        #endregion
    }
}
