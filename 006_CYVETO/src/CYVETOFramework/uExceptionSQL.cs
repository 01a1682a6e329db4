/*
 * Adds SQL details to the general error tab. The base constructor writes its eight lines first, so
 * these five lines follow below them.
 */
using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Záložka okna chyby (frmShowError) s údaji o chybě SQL serveru.
    /// </summary>
    public class uExceptionSQL : uExceptionGeneral
    {
        public uExceptionSQL(string file, string line, string method, string exceptionHeader,
            string procName, string sqlMessageNumber, string message, string sqlServerName, string exceptionType,
            string session, int spid, DBString sqlCommand, string serverWithPort)
            : base(file, line, method, exceptionHeader, message, exceptionType, session, serverWithPort)
        {
            PridejUdaj("Procedura", procName);
            PridejUdaj("Číslo chyby SQL", sqlMessageNumber);
            PridejUdaj("SQL server", sqlServerName);
            // The numeric SPID is turned into text to fit the string-only line format.
            PridejUdaj("SPID", spid.ToString());
            PridejUdaj("SQL příkaz", sqlCommand.ToString());
        }
    }
}
