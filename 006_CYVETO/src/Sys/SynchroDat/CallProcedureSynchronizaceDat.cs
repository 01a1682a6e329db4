using CYVETO.CYVETOFramework;


namespace CYVETO.Sys.SynchroDat
{
    /// <summary>
    /// Třída volající externí funkce pro synchronizaci dat na serveru.
    /// </summary>
    public class CallProcedureSynchronizaceDat : CallProcedure
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CallProcedureSynchronizaceDat()
        {
        }

        /// <summary>
        /// Overrides the endpoint name so calls from this class go to "SynchroDat" instead of the
        /// default one.
        /// </summary>
        public override string DifferentEndpoint { get { return "SynchroDat"; } }
    }
}
